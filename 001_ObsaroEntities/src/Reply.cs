/*
 * Maps a Reply table row to an NBear entity with eight columns, keyed by id. The embedded XML
 * configuration lists the properties in the same order that GetPropertyValues returns them and
 * that both SetPropertyValues overloads read them by column index, so those three must change
 * together. Each setter reports the old and new value through OnPropertyChanged before storing it.
 * Equality compares ids, but only when both instances are attached. The nested __Columns class
 * supplies PropertyItem objects for building queries on this table, through the static _ field or,
 * under a table alias, through __Alias.
 */
namespace Obsaro.Entities
{
    using System;
    using System.Data;
    using System.Reflection;
    using NBear.Common;

    // The configuration marks id as the read-only, non-null primary key and TopIc_ID as an indexed
    // non-null column; each mappingName equals its property name. The order of the Property
    // elements is the order the index-based members below rely on.
    [EmbeddedEntityConfiguration(@"<?xml version=""1.0"" encoding=""utf-16""?>
<EntityConfiguration xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"" name=""Obsaro.Entities.Reply"" isReadOnly=""false"" isAutoPreLoad=""false"" isBatchUpdate=""false"" isRelation=""false"" mappingName=""Reply"" batchSize=""10"">
  <Properties>
    <Property name=""id"" type=""System.Int32"" isInherited=""false"" isReadOnly=""true"" isCompoundUnit=""false"" isContained=""false"" isQuery=""false"" isFriendKey=""false"" isLazyLoad=""false"" isRelationKey=""false"" isIndexProperty=""false"" isIndexPropertyDesc=""false"" isSerializationIgnore=""false"" mappingName=""id"" mappingColumnType=""System.Int32"" sqlType=""int"" isPrimaryKey=""true"" isNotNull=""true"" />
    <Property name=""TopIc_ID"" type=""System.Int32"" isInherited=""false"" isReadOnly=""false"" isCompoundUnit=""false"" isContained=""false"" isQuery=""false"" isFriendKey=""false"" isLazyLoad=""false"" isRelationKey=""false"" isIndexProperty=""true"" isIndexPropertyDesc=""false"" isSerializationIgnore=""false"" mappingName=""TopIc_ID"" mappingColumnType=""System.Int32"" sqlType=""int"" isPrimaryKey=""false"" isNotNull=""true"" />
    <Property name=""_Title"" type=""System.String"" isInherited=""false"" isReadOnly=""false"" isCompoundUnit=""false"" isContained=""false"" isQuery=""false"" isFriendKey=""false"" isLazyLoad=""false"" isRelationKey=""false"" isIndexProperty=""false"" isIndexPropertyDesc=""false"" isSerializationIgnore=""false"" mappingName=""_Title"" mappingColumnType=""System.String"" sqlType=""nvarchar(100)"" isPrimaryKey=""false"" isNotNull=""false"" />
    <Property name=""_Content"" type=""System.String"" isInherited=""false"" isReadOnly=""false"" isCompoundUnit=""false"" isContained=""false"" isQuery=""false"" isFriendKey=""false"" isLazyLoad=""false"" isRelationKey=""false"" isIndexProperty=""false"" isIndexPropertyDesc=""false"" isSerializationIgnore=""false"" mappingName=""_Content"" mappingColumnType=""System.String"" sqlType=""ntext"" isPrimaryKey=""false"" isNotNull=""false"" />
    <Property name=""UserName"" type=""System.String"" isInherited=""false"" isReadOnly=""false"" isCompoundUnit=""false"" isContained=""false"" isQuery=""false"" isFriendKey=""false"" isLazyLoad=""false"" isRelationKey=""false"" isIndexProperty=""false"" isIndexPropertyDesc=""false"" isSerializationIgnore=""false"" mappingName=""UserName"" mappingColumnType=""System.String"" sqlType=""nvarchar(50)"" isPrimaryKey=""false"" isNotNull=""false"" />
    <Property name=""Email"" type=""System.String"" isInherited=""false"" isReadOnly=""false"" isCompoundUnit=""false"" isContained=""false"" isQuery=""false"" isFriendKey=""false"" isLazyLoad=""false"" isRelationKey=""false"" isIndexProperty=""false"" isIndexPropertyDesc=""false"" isSerializationIgnore=""false"" mappingName=""Email"" mappingColumnType=""System.String"" sqlType=""nvarchar(50)"" isPrimaryKey=""false"" isNotNull=""false"" />
    <Property name=""IP"" type=""System.String"" isInherited=""false"" isReadOnly=""false"" isCompoundUnit=""false"" isContained=""false"" isQuery=""false"" isFriendKey=""false"" isLazyLoad=""false"" isRelationKey=""false"" isIndexProperty=""false"" isIndexPropertyDesc=""false"" isSerializationIgnore=""false"" mappingName=""IP"" mappingColumnType=""System.String"" sqlType=""nchar(20)"" isPrimaryKey=""false"" isNotNull=""false"" />
    <Property name=""_DateTime"" type=""System.DateTime"" isInherited=""false"" isReadOnly=""false"" isCompoundUnit=""false"" isContained=""false"" isQuery=""false"" isFriendKey=""false"" isLazyLoad=""false"" isRelationKey=""false"" isIndexProperty=""false"" isIndexPropertyDesc=""false"" isSerializationIgnore=""false"" mappingName=""_DateTime"" mappingColumnType=""System.DateTime"" sqlType=""datetime"" isPrimaryKey=""false"" isNotNull=""false"" />
  </Properties>
</EntityConfiguration>")]
    [Serializable()]
    public class Reply : Entity
    {
        public Reply()
        {
        }

        #region private vars
        // Cache for the configuration looked up by GetEntityConfiguration; it is static, so every
        // Reply instance shares one lookup.
        protected static EntityConfiguration _ReplyEntityConfiguration;
        // Backing fields that GetPropertyValues and SetPropertyValues read and write directly, so
        // loading from the database raises no property-change notifications.
        protected int _id;
        protected int _TopIc_ID;
        protected string __Title;
        protected string __Content;
        protected string _UserName;
        protected string _Email;
        protected string _IP;
        protected DateTime __DateTime;
        #endregion

        #region Helper Proeprties
        // Shared unaliased column set, for example Reply._.TopIc_ID, used to name this table's
        // columns in query expressions.
        public static Reply.__Columns _ = new Reply.__Columns();
        #endregion //end of Helper Proeprties

        #region Equality Operators
        /// <Summary>
        /// override "==" 
        /// </Summary>
        public static bool operator ==(Reply left, Reply right)
        {
            // The casts to object force reference comparison, so the check does not call this
            // operator again. Two nulls are equal, a null and an instance are not, and otherwise
            // Equals decides.
            return (object)left == null ? (object)right == null : left.Equals(right);
        }
		
        /// <Summary>
        /// override "!="
        /// </Summary>
        public static bool operator !=(Reply left, Reply right)
        {
            // Defined through == so that null handling and Equals stay identical for both
            // operators.
            return !(left == right);
        }
        #endregion //end of Equality Operator

        #region Get/Set field values



        public int id
        {
            get { return _id; }
            set
            {
                // The old value is still in _id here, which is why the notification comes before
                // the assignment; every setter below follows the same order.
                OnPropertyChanged("id", _id, value);
                _id = value;
            }            
        }
        
        public int TopIc_ID
        {
            get { return _TopIc_ID; }
            set
            {
                OnPropertyChanged("TopIc_ID", _TopIc_ID, value);
                _TopIc_ID = value;
            }            
        }
        
        public string _Title
        {
            get { return __Title; }
            set
            {
                OnPropertyChanged("_Title", __Title, value);
                __Title = value;
            }            
        }
        
        public string _Content
        {
            get { return __Content; }
            set
            {
                OnPropertyChanged("_Content", __Content, value);
                __Content = value;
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
        
        public string Email
        {
            get { return _Email; }
            set
            {
                OnPropertyChanged("Email", _Email, value);
                _Email = value;
            }            
        }
        
        public string IP
        {
            get { return _IP; }
            set
            {
                OnPropertyChanged("IP", _IP, value);
                _IP = value;
            }            
        }
        
        public DateTime _DateTime
        {
            get { return __DateTime; }
            set
            {
                OnPropertyChanged("_DateTime", __DateTime, value);
                __DateTime = value;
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
            // The first call fetches the configuration by the entity's full type name and later
            // calls reuse the cached object.
            if (_ReplyEntityConfiguration == null)
            {
                _ReplyEntityConfiguration = MetaDataManager.GetEntityConfiguration("Obsaro.Entities.Reply");
            
            }

            return _ReplyEntityConfiguration;
        }

        // Left empty because the configuration declares no query properties for Reply, so there is
        // nothing to load after the columns are filled.
        public override void ReloadQueries(bool includeLazyLoadQueries)
        {
            
        }

        /// <summary>
        /// Get table columns values
        /// </summary>
        /// <returns>Object []</returns>
        public override object[] GetPropertyValues()
        {
            // Values come out in configuration order: id, TopIc_ID, _Title, _Content, UserName,
            // Email, IP, _DateTime. Array index 2 is therefore the title.
            return new object[]{
				_id,
_TopIc_ID,
__Title,
__Content,
_UserName,
_Email,
_IP,
__DateTime};
        }

        /// <summary>
        /// Populate one entity from a SQLDataReader object
        /// </summary>
        /// <param name="reader">SQLDataReader</param>
        public override void SetPropertyValues(IDataReader reader)
        {
            // Column i is taken to be the i-th configured property. A database NULL skips the
            // assignment, so the field keeps its previous value: 0 for an int or null for a string
            // on a new instance.
            if (!reader.IsDBNull(0))
                _id = reader.GetInt32(0);
            if (!reader.IsDBNull(1))
                _TopIc_ID = reader.GetInt32(1);
            if (!reader.IsDBNull(2))
                __Title = reader.GetString(2);
            if (!reader.IsDBNull(3))
                __Content = reader.GetString(3);
            if (!reader.IsDBNull(4))
                _UserName = reader.GetString(4);
            if (!reader.IsDBNull(5))
                _Email = reader.GetString(5);
            if (!reader.IsDBNull(6))
                _IP = reader.GetString(6);
            if (!reader.IsDBNull(7))
                __DateTime = GetDateTime(reader, 7);

            // Called after every column is set so that any query properties could see the loaded
            // keys; for Reply it does nothing.
            ReloadQueries(false);
        }

        /// <summary>
        /// Populate one entity from a DataRow object
        /// </summary>
        /// <param name="row">DataRow</param>
        public override void SetPropertyValues(DataRow row)
        {
            // The casts unbox, so each cell must already hold the exact type. An Int32 in row[0]
            // works, while a long or decimal there throws InvalidCastException. NULL cells are
            // skipped as in the reader overload.
            if (!row.IsNull(0))
                _id = (int) row[0];
            if (!row.IsNull(1))
                _TopIc_ID = (int) row[1];
            if (!row.IsNull(2))
                __Title = (string) row[2];
            if (!row.IsNull(3))
                __Content = (string) row[3];
            if (!row.IsNull(4))
                _UserName = (string) row[4];
            if (!row.IsNull(5))
                _Email = (string) row[5];
            if (!row.IsNull(6))
                _IP = (string) row[6];
            if (!row.IsNull(7))
                __DateTime = GetDateTime(row, 7);

            ReloadQueries(false);
        }
		
        // Delegates to the base entity, so the hash does not come from id even though Equals
        // compares ids.
        public override Int32 GetHashCode()
        {
			return base.GetHashCode();
        }

        /// <summary>
        /// override "=="
        /// </summary>
        public override Boolean Equals(Object obj)
        {
            // Null or a value of an unrelated type is never equal. Subclasses of Reply pass the
            // type check.
            if (obj == null) return false;
            if (typeof(Reply).IsAssignableFrom(obj.GetType()) == false) return false;
			// The same instance is equal even when it is not attached.
			if(object.ReferenceEquals(this, obj)) return true;
			// Separate instances match only if both are attached and their ids agree. Two new,
			// unattached replies that both have id 0 compare unequal, while two attached copies
			// with id 42 compare equal.
			return this.isAttached && (obj as Reply).isAttached && id == (obj as Reply).id;
		
        }
        #endregion //end of Entity Overrides

        #region Aliasing
        /// <summary>
        /// Create a new __Columns object with a specific table alias
        /// </summary>
        /// <param name="aliasName">alias name</param>
        /// <returns>__Columns object</returns>
        public static Reply.__Columns __Alias(string aliasName) { return new Reply.__Columns(aliasName);}
        
        /// <summary>
        /// Helper class
        /// </summary>
        public class __Columns
        {
            /// <summary>
            /// Null for the shared _ instance and set only through the one-argument constructor; it
            /// decides which branch every column getter takes.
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
			/// Built once for each __Columns instance, from the property name and the full entity
			/// type name. Aliased getters copy its configurations instead of resolving them again.
			/// </summary>
			protected PropertyItem _id = new PropertyItem("id", "Obsaro.Entities.Reply");
			public PropertyItem id
			{
				get{
                    // Without an alias the cached item is returned. With one, for example
                    // __Alias("r"), each access creates a new PropertyItem carrying "r" but the
                    // same entity and property configuration.
                    return aliasName == null
                        ? _id
                        : new PropertyItem("id", _id.EntityConfiguration, _id.PropertyConfiguration, aliasName);
				}
			}
			
			protected PropertyItem _TopIc_ID = new PropertyItem("TopIc_ID", "Obsaro.Entities.Reply");
			public PropertyItem TopIc_ID
			{
				get{
                    return aliasName == null
                        ? _TopIc_ID
                        : new PropertyItem("TopIc_ID", _TopIc_ID.EntityConfiguration, _TopIc_ID.PropertyConfiguration, aliasName);
				}
			}
			
			protected PropertyItem __Title = new PropertyItem("_Title", "Obsaro.Entities.Reply");
			public PropertyItem _Title
			{
				get{
                    return aliasName == null
                        ? __Title
                        : new PropertyItem("_Title", __Title.EntityConfiguration, __Title.PropertyConfiguration, aliasName);
				}
			}
			
			protected PropertyItem __Content = new PropertyItem("_Content", "Obsaro.Entities.Reply");
			public PropertyItem _Content
			{
				get{
                    return aliasName == null
                        ? __Content
                        : new PropertyItem("_Content", __Content.EntityConfiguration, __Content.PropertyConfiguration, aliasName);
				}
			}
			
			protected PropertyItem _UserName = new PropertyItem("UserName", "Obsaro.Entities.Reply");
			public PropertyItem UserName
			{
				get{
                    return aliasName == null
                        ? _UserName
                        : new PropertyItem("UserName", _UserName.EntityConfiguration, _UserName.PropertyConfiguration, aliasName);
				}
			}
			
			protected PropertyItem _Email = new PropertyItem("Email", "Obsaro.Entities.Reply");
			public PropertyItem Email
			{
				get{
                    return aliasName == null
                        ? _Email
                        : new PropertyItem("Email", _Email.EntityConfiguration, _Email.PropertyConfiguration, aliasName);
				}
			}
			
			protected PropertyItem _IP = new PropertyItem("IP", "Obsaro.Entities.Reply");
			public PropertyItem IP
			{
				get{
                    return aliasName == null
                        ? _IP
                        : new PropertyItem("IP", _IP.EntityConfiguration, _IP.PropertyConfiguration, aliasName);
				}
			}
			
			protected PropertyItem __DateTime = new PropertyItem("_DateTime", "Obsaro.Entities.Reply");
			public PropertyItem _DateTime
			{
				get{
                    return aliasName == null
                        ? __DateTime
                        : new PropertyItem("_DateTime", __DateTime.EntityConfiguration, __DateTime.PropertyConfiguration, aliasName);
				}
			}
			
        }

        #endregion //end of Aliasing
    }
}
