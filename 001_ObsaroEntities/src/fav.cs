/*
 * Maps a fav row, keyed by Listid, to an NBear entity with four stored columns and one query
 * property, Lists, which fetches the related Lists entity. Column values flow in and out through
 * GetPropertyValues and the index-based SetPropertyValues overloads in configuration order. Lists
 * is not a stored column: it is filled either by ReloadQueries or on first read of the Lists
 * getter, through QueryOne. Loading from the database calls ReloadQueries(false), which skips
 * Lists while the metadata marks it lazy, so the query runs only when the property is first read.
 */
namespace Obsaro.Entities
{
    using System;
    using System.Data;
    using System.Reflection;
    using NBear.Common;

    // Lists is declared read-only, lazy-loaded and of type CustomQuery, with the filter {ListId} =
    // @favID. That filter matches the related entity's ListId against this fav's favID value, not
    // against Listid.
    [EmbeddedEntityConfiguration(@"<?xml version=""1.0"" encoding=""utf-16""?>
<EntityConfiguration xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"" name=""Obsaro.Entities.fav"" isReadOnly=""false"" isAutoPreLoad=""false"" isBatchUpdate=""false"" isRelation=""false"" mappingName=""fav"" batchSize=""10"">
  <Properties>
    <Property name=""Listid"" type=""System.Int32"" isInherited=""false"" isReadOnly=""true"" isCompoundUnit=""false"" isContained=""false"" isQuery=""false"" isFriendKey=""false"" isLazyLoad=""false"" isRelationKey=""false"" isIndexProperty=""false"" isIndexPropertyDesc=""false"" isSerializationIgnore=""false"" mappingName=""Listid"" mappingColumnType=""System.Int32"" sqlType=""int"" isPrimaryKey=""true"" isNotNull=""true"" />
    <Property name=""UserName"" type=""System.String"" isInherited=""false"" isReadOnly=""false"" isCompoundUnit=""false"" isContained=""false"" isQuery=""false"" isFriendKey=""false"" isLazyLoad=""false"" isRelationKey=""false"" isIndexProperty=""false"" isIndexPropertyDesc=""false"" isSerializationIgnore=""false"" mappingName=""UserName"" mappingColumnType=""System.String"" sqlType=""nchar(10)"" isPrimaryKey=""false"" isNotNull=""false"" />
    <Property name=""Add_DateTime"" type=""System.DateTime"" isInherited=""false"" isReadOnly=""false"" isCompoundUnit=""false"" isContained=""false"" isQuery=""false"" isFriendKey=""false"" isLazyLoad=""false"" isRelationKey=""false"" isIndexProperty=""false"" isIndexPropertyDesc=""false"" isSerializationIgnore=""false"" mappingName=""Add_DateTime"" mappingColumnType=""System.DateTime"" sqlType=""datetime"" isPrimaryKey=""false"" isNotNull=""false"" />
    <Property name=""favID"" type=""System.Int32"" isInherited=""false"" isReadOnly=""false"" isCompoundUnit=""false"" isContained=""false"" isQuery=""false"" isFriendKey=""false"" isLazyLoad=""false"" isRelationKey=""false"" isIndexProperty=""false"" isIndexPropertyDesc=""false"" isSerializationIgnore=""false"" mappingName=""favID"" mappingColumnType=""System.Int32"" sqlType=""int"" isPrimaryKey=""false"" isNotNull=""false"" />
    <Property name=""Lists"" type=""Obsaro.Entities.Lists"" isInherited=""false"" isReadOnly=""true"" isCompoundUnit=""false"" isContained=""false"" isQuery=""true"" isFriendKey=""false"" isLazyLoad=""true"" queryWhere=""{ListId} = @favID"" queryType=""CustomQuery"" isRelationKey=""false"" relatedType=""Obsaro.Entities.Lists"" isIndexProperty=""false"" isIndexPropertyDesc=""false"" isSerializationIgnore=""false"" mappingName=""Lists"" mappingColumnType=""Obsaro.Entities.Lists"" sqlType=""nvarchar(127)"" isPrimaryKey=""false"" isNotNull=""false"" />
  </Properties>
</EntityConfiguration>")]
    [Serializable()]
    public class fav : Entity
    {
        public fav()
        {
        }

        #region private vars
        protected static EntityConfiguration _favEntityConfiguration;
        protected int _Listid;
        protected string _UserName;
        protected DateTime _Add_DateTime;
        protected int _favID;
        // Holds the loaded Lists entity; it is set only by the getter and by ReloadQueries, and
        // neither GetPropertyValues nor SetPropertyValues touches it.
        protected Lists _Lists;
        #endregion

        #region Helper Proeprties
        // Shared unaliased column set for fav queries. It has no Lists entry because Lists is a
        // query property, not a column.
        public static fav.__Columns _ = new fav.__Columns();
        #endregion //end of Helper Proeprties

        #region Equality Operators
        /// <Summary>
        /// override "==" 
        /// </Summary>
        public static bool operator ==(fav left, fav right)
        {
            // The object casts keep this comparison from calling the overloaded operator again.
            // Null equals only null; otherwise the decision is left to Equals.
            return (object)left == null ? (object)right == null : left.Equals(right);
        }
		
        /// <Summary>
        /// override "!="
        /// </Summary>
        public static bool operator !=(fav left, fav right)
        {
            return !(left == right);
        }
        #endregion //end of Equality Operator

        #region Get/Set field values



        public int Listid
        {
            get { return _Listid; }
            set
            {
                // The notification receives the previous _Listid before it is overwritten; the
                // other setters use the same order.
                OnPropertyChanged("Listid", _Listid, value);
                _Listid = value;
            }            
        }
        
        public string UserName
        {
            get { return _UserName; }
            set
            {
                OnPropertyChanged("UserName", _UserName, value);
                _UserName = value;
            }            
        }
        
        public DateTime Add_DateTime
        {
            get { return _Add_DateTime; }
            set
            {
                OnPropertyChanged("Add_DateTime", _Add_DateTime, value);
                _Add_DateTime = value;
            }            
        }
        
        public int favID
        {
            get { return _favID; }
            set
            {
                OnPropertyChanged("favID", _favID, value);
                _favID = value;
            }            
        }
        
		public Lists Lists
		{
			get
			{
			    // Once the base entity reports Lists as loaded, the cached value is returned
			    // without a database call, even when that cached value is null.
			    if (IsQueryPropertyLoaded("Lists"))
                    return _Lists; 

				// Runs the configured custom query with this entity supplying @favID. The result
				// is cast to Lists, which suits a single matching row.
				Lists newEntity = (Lists)QueryOne(typeof(Lists), "Lists", this);
				// Reports the change from the old _Lists to the result before storing it,
				// mirroring the order used by the column setters.
				OnQueryOnePropertyChanged("Lists", _Lists, newEntity);
                _Lists = newEntity;

				return _Lists; 
			}
		}
		
        #endregion //end of Get/Set field values

        #region Entity Overrides
        /// <summary>
        /// Get the related EntityConfiguration
        /// </summary>
        /// <returns>Related EntityConfiguration</returns>
        public override EntityConfiguration GetEntityConfiguration()
        {
            // The lookup by full type name happens on the first call; the static field then serves
            // every instance.
            if (_favEntityConfiguration == null)
            {
                _favEntityConfiguration = MetaDataManager.GetEntityConfiguration("Obsaro.Entities.fav");
            
            }

            return _favEntityConfiguration;
        }

        public override void ReloadQueries(bool includeLazyLoadQueries)
        {
            // On a plain load (false) with Lists marked lazy, as the embedded configuration
            // declares, nothing is queried and the getter fetches Lists later. Passing true forces
            // the query at once.
            if (!includeLazyLoadQueries && MetaDataManager.IsLazyLoad("Obsaro.Entities.fav", "Lists"))
            {
                return;
            }

            // Same query and notification sequence as the Lists getter, so both paths leave _Lists
            // in the same state.
            Lists queryLists = (Lists)QueryOne(typeof(Lists), "Lists", this);
            OnQueryOnePropertyChanged("Lists", _Lists, queryLists);
            _Lists = queryLists;
        }

        /// <summary>
        /// Get table columns values
        /// </summary>
        /// <returns>Object []</returns>
        public override object[] GetPropertyValues()
        {
            // Only the four stored columns, in order Listid, UserName, Add_DateTime, favID; Lists
            // is left out because it has no column of its own.
            return new object[]{
				_Listid,
_UserName,
_Add_DateTime,
_favID};
        }

        /// <summary>
        /// Populate one entity from a SQLDataReader object
        /// </summary>
        /// <param name="reader">SQLDataReader</param>
        public override void SetPropertyValues(IDataReader reader)
        {
            // Indexes 0 to 3 follow the configuration order. A NULL column leaves the field
            // unchanged, so for example a NULL favID stays 0 on a new instance, and the Lists
            // query then runs with @favID = 0.
            if (!reader.IsDBNull(0))
                _Listid = reader.GetInt32(0);
            if (!reader.IsDBNull(1))
                _UserName = reader.GetString(1);
            if (!reader.IsDBNull(2))
                _Add_DateTime = GetDateTime(reader, 2);
            if (!reader.IsDBNull(3))
                _favID = reader.GetInt32(3);

            // Called last so that favID is already set before any query that uses it; with lazy
            // loading this call returns without querying.
            ReloadQueries(false);
        }

        /// <summary>
        /// Populate one entity from a DataRow object
        /// </summary>
        /// <param name="row">DataRow</param>
        public override void SetPropertyValues(DataRow row)
        {
            // The casts unbox, so row[0] and row[3] must hold Int32 values and row[1] a string, or
            // an InvalidCastException is thrown.
            if (!row.IsNull(0))
                _Listid = (int) row[0];
            if (!row.IsNull(1))
                _UserName = (string) row[1];
            if (!row.IsNull(2))
                _Add_DateTime = GetDateTime(row, 2);
            if (!row.IsNull(3))
                _favID = (int) row[3];

            ReloadQueries(false);
        }
		
        public override Int32 GetHashCode()
        {
			return base.GetHashCode();
        }

        /// <summary>
        /// override "=="
        /// </summary>
        public override Boolean Equals(Object obj)
        {
            if (obj == null) return false;
            if (typeof(fav).IsAssignableFrom(obj.GetType()) == false) return false;
			if(object.ReferenceEquals(this, obj)) return true;
			// Separate instances are equal only when both are attached and share a Listid.
			// Identical but unattached favs compare unequal unless they are the same reference.
			return this.isAttached && (obj as fav).isAttached && Listid == (obj as fav).Listid;
		
        }
        #endregion //end of Entity Overrides

        #region Aliasing
        /// <summary>
        /// Create a new __Columns object with a specific table alias
        /// </summary>
        /// <param name="aliasName">alias name</param>
        /// <returns>__Columns object</returns>
        public static fav.__Columns __Alias(string aliasName) { return new fav.__Columns(aliasName);}
        
        /// <summary>
        /// Helper class
        /// </summary>
        public class __Columns
        {
            /// <summary>
            /// Null on the shared _ instance and set by __Alias; each getter below branches on it.
            /// </summary>
            protected string aliasName;

            #region Default constructor
            public __Columns(){}
			
            public __Columns(string aliasName)
            {
                this.aliasName = aliasName;
            }
            #endregion //end of Default constructor

			
			/// <summary>
			/// Created once for each __Columns instance. Aliased copies reuse its entity and
			/// property configuration rather than resolving them again.
			/// </summary>
			protected PropertyItem _Listid = new PropertyItem("Listid", "Obsaro.Entities.fav");
			public PropertyItem Listid
			{
				get{
                    // With no alias the cached item is returned as is. With an alias such as "f",
                    // a new PropertyItem tagged with "f" is built on every access.
                    return aliasName == null
                        ? _Listid
                        : new PropertyItem("Listid", _Listid.EntityConfiguration, _Listid.PropertyConfiguration, aliasName);
				}
			}
			
			protected PropertyItem _UserName = new PropertyItem("UserName", "Obsaro.Entities.fav");
			public PropertyItem UserName
			{
				get{
                    return aliasName == null
                        ? _UserName
                        : new PropertyItem("UserName", _UserName.EntityConfiguration, _UserName.PropertyConfiguration, aliasName);
				}
			}
			
			protected PropertyItem _Add_DateTime = new PropertyItem("Add_DateTime", "Obsaro.Entities.fav");
			public PropertyItem Add_DateTime
			{
				get{
                    return aliasName == null
                        ? _Add_DateTime
                        : new PropertyItem("Add_DateTime", _Add_DateTime.EntityConfiguration, _Add_DateTime.PropertyConfiguration, aliasName);
				}
			}
			
			protected PropertyItem _favID = new PropertyItem("favID", "Obsaro.Entities.fav");
			public PropertyItem favID
			{
				get{
                    return aliasName == null
                        ? _favID
                        : new PropertyItem("favID", _favID.EntityConfiguration, _favID.PropertyConfiguration, aliasName);
				}
			}
			
        }

        #endregion //end of Aliasing
    }
}
