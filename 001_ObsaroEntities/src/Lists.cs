/*
 * Holds one row of the Lists table as an NBear entity: each column has a backing field and a
 * property whose setter reports the change to the base Entity before storing the value. The
 * mapping XML in the attribute is fetched through MetaDataManager on first need and cached in a
 * static field. Rows move in and out by position: SetPropertyValues reads ordinals 0 to 9 and
 * GetPropertyValues returns the fields in that same order, so both must stay aligned with the XML.
 * Equality compares attached entities by ListId, and the nested __Columns class hands out
 * PropertyItem handles, optionally qualified by a table alias, for building conditions and orders
 * on these columns.
 */
namespace Obsaro.Entities
{
    using System;
    using System.Data;
    using System.Reflection;
    using NBear.Common;

    // A topic, mapped to table Lists. The Property order here sets the column ordinals read in
    // SetPropertyValues and the order of values in GetPropertyValues. ListId is the read-only
    // primary key.
    [EmbeddedEntityConfiguration(@"<?xml version=""1.0"" encoding=""utf-16""?>
<EntityConfiguration xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"" name=""Obsaro.Entities.Lists"" isReadOnly=""false"" isAutoPreLoad=""false"" isBatchUpdate=""false"" isRelation=""false"" mappingName=""Lists"" batchSize=""10"">
  <Properties>
    <Property name=""ListId"" type=""System.Int32"" isInherited=""false"" isReadOnly=""true"" isCompoundUnit=""false"" isContained=""false"" isQuery=""false"" isFriendKey=""false"" isLazyLoad=""false"" isRelationKey=""false"" isIndexProperty=""false"" isIndexPropertyDesc=""false"" isSerializationIgnore=""false"" mappingName=""ListId"" mappingColumnType=""System.Int32"" sqlType=""int"" isPrimaryKey=""true"" isNotNull=""true"" />
    <Property name=""Catalog"" type=""System.Int32"" isInherited=""false"" isReadOnly=""false"" isCompoundUnit=""false"" isContained=""false"" isQuery=""false"" isFriendKey=""false"" isLazyLoad=""false"" isRelationKey=""false"" isIndexProperty=""false"" isIndexPropertyDesc=""false"" isSerializationIgnore=""false"" mappingName=""Catalog"" mappingColumnType=""System.Int32"" sqlType=""int"" isPrimaryKey=""false"" isNotNull=""false"" />
    <Property name=""Class"" type=""System.Int32"" isInherited=""false"" isReadOnly=""false"" isCompoundUnit=""false"" isContained=""false"" isQuery=""false"" isFriendKey=""false"" isLazyLoad=""false"" isRelationKey=""false"" isIndexProperty=""false"" isIndexPropertyDesc=""false"" isSerializationIgnore=""false"" mappingName=""Class"" mappingColumnType=""System.Int32"" sqlType=""int"" isPrimaryKey=""false"" isNotNull=""false"" />
    <Property name=""_Title"" type=""System.String"" isInherited=""false"" isReadOnly=""false"" isCompoundUnit=""false"" isContained=""false"" isQuery=""false"" isFriendKey=""false"" isLazyLoad=""false"" isRelationKey=""false"" isIndexProperty=""false"" isIndexPropertyDesc=""false"" isSerializationIgnore=""false"" mappingName=""_Title"" mappingColumnType=""System.String"" sqlType=""nvarchar(100)"" isPrimaryKey=""false"" isNotNull=""false"" />
    <Property name=""_Content"" type=""System.String"" isInherited=""false"" isReadOnly=""false"" isCompoundUnit=""false"" isContained=""false"" isQuery=""false"" isFriendKey=""false"" isLazyLoad=""false"" isRelationKey=""false"" isIndexProperty=""false"" isIndexPropertyDesc=""false"" isSerializationIgnore=""false"" mappingName=""_Content"" mappingColumnType=""System.String"" sqlType=""ntext"" isPrimaryKey=""false"" isNotNull=""false"" />
    <Property name=""UserName"" type=""System.String"" isInherited=""false"" isReadOnly=""false"" isCompoundUnit=""false"" isContained=""false"" isQuery=""false"" isFriendKey=""false"" isLazyLoad=""false"" isRelationKey=""false"" isIndexProperty=""false"" isIndexPropertyDesc=""false"" isSerializationIgnore=""false"" mappingName=""UserName"" mappingColumnType=""System.String"" sqlType=""nvarchar(50)"" isPrimaryKey=""false"" isNotNull=""false"" />
    <Property name=""_Date"" type=""System.DateTime"" isInherited=""false"" isReadOnly=""false"" isCompoundUnit=""false"" isContained=""false"" isQuery=""false"" isFriendKey=""false"" isLazyLoad=""false"" isRelationKey=""false"" isIndexProperty=""false"" isIndexPropertyDesc=""false"" isSerializationIgnore=""false"" mappingName=""_Date"" mappingColumnType=""System.DateTime"" sqlType=""datetime"" isPrimaryKey=""false"" isNotNull=""false"" />
    <Property name=""Hits"" type=""System.Int32"" isInherited=""false"" isReadOnly=""false"" isCompoundUnit=""false"" isContained=""false"" isQuery=""false"" isFriendKey=""false"" isLazyLoad=""false"" isRelationKey=""false"" isIndexProperty=""false"" isIndexPropertyDesc=""false"" isSerializationIgnore=""false"" mappingName=""Hits"" mappingColumnType=""System.Int32"" sqlType=""int"" isPrimaryKey=""false"" isNotNull=""false"" />
    <Property name=""IsTop"" type=""System.Boolean"" isInherited=""false"" isReadOnly=""false"" isCompoundUnit=""false"" isContained=""false"" isQuery=""false"" isFriendKey=""false"" isLazyLoad=""false"" isRelationKey=""false"" isIndexProperty=""false"" isIndexPropertyDesc=""false"" isSerializationIgnore=""false"" mappingName=""IsTop"" mappingColumnType=""System.Boolean"" sqlType=""bit"" isPrimaryKey=""false"" isNotNull=""false"" />
    <Property name=""Reply"" type=""System.Int32"" isInherited=""false"" isReadOnly=""false"" isCompoundUnit=""false"" isContained=""false"" isQuery=""false"" isFriendKey=""false"" isLazyLoad=""false"" isRelationKey=""false"" isIndexProperty=""false"" isIndexPropertyDesc=""false"" isSerializationIgnore=""false"" mappingName=""Reply"" mappingColumnType=""System.Int32"" sqlType=""int"" isPrimaryKey=""false"" isNotNull=""false"" />
  </Properties>
</EntityConfiguration>")]
    [Serializable()]
    public class Lists : Entity
    {
        // A public parameterless constructor, so a Lists can be made empty and then filled either
        // by SetPropertyValues or by an object initializer such as new Lists { _Title = "Hello" }.
        public Lists()
        {
        }

        #region private vars
        // Shared by every instance; it stays null until the first GetEntityConfiguration call
        // fills it.
        protected static EntityConfiguration _ListsEntityConfiguration;
        // The backing fields start at their type defaults (0, null, DateTime.MinValue, false), and
        // those defaults remain whenever SetPropertyValues meets a NULL column.
        protected int _ListId;
        protected int _Catalog;
        protected int _Class;
        protected string __Title;
        protected string __Content;
        protected string _UserName;
        protected DateTime __Date;
        protected int _Hits;
        protected bool _IsTop;
        protected int _Reply;
        #endregion

        #region Helper Proeprties
        // One shared, alias-free set of column handles, so Lists._.Hits names the plain [Hits]
        // column; use __Alias for a qualified copy.
        public static Lists.__Columns _ = new Lists.__Columns();
        #endregion //end of Helper Proeprties

        #region Equality Operators
        /// <Summary>
        /// override "==" 
        /// </Summary>
        public static bool operator ==(Lists left, Lists right)
        {
            // Both sides are cast to object so that the null checks do not call this operator
            // again and recurse; null == null is true, null against a non-null entity is false,
            // and otherwise Equals decides.
            return (object)left == null ? (object)right == null : left.Equals(right);
        }
		
        /// <Summary>
        /// override "!="
        /// </Summary>
        public static bool operator !=(Lists left, Lists right)
        {
            // Defined through == so the two operators can never disagree.
            return !(left == right);
        }
        #endregion //end of Equality Operator

        #region Get/Set field values

        public int ListId
        {
            get { return _ListId; }
            set
            {
                // The setter calls OnPropertyChanged before assigning, so it receives the old
                // value from the field and the new one, and it calls it even when the value does
                // not change; ListId reports changes this way although the mapping marks it
                // read-only. Every other setter below follows the same order.
                OnPropertyChanged("ListId", _ListId, value);
                _ListId = value;
            }            
        }
        
        public int Catalog
        {
            get { return _Catalog; }
            set
            {
                OnPropertyChanged("Catalog", _Catalog, value);
                _Catalog = value;
            }            
        }
        
        public int Class
        {
            get { return _Class; }
            set
            {
                OnPropertyChanged("Class", _Class, value);
                _Class = value;
            }            
        }
        
        // The property is named _Title, so its field carries a double underscore; the mapped
        // column is also _Title.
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
        
        // Non-nullable, so a topic whose _Date column is NULL keeps DateTime.MinValue when it is
        // read from a fresh object.
        public DateTime _Date
        {
            get { return __Date; }
            set
            {
                OnPropertyChanged("_Date", __Date, value);
                __Date = value;
            }            
        }
        
        public int Hits
        {
            get { return _Hits; }
            set
            {
                OnPropertyChanged("Hits", _Hits, value);
                _Hits = value;
            }            
        }
        
        public bool IsTop
        {
            get { return _IsTop; }
            set
            {
                OnPropertyChanged("IsTop", _IsTop, value);
                _IsTop = value;
            }            
        }
        
        public int Reply
        {
            get { return _Reply; }
            set
            {
                OnPropertyChanged("Reply", _Reply, value);
                _Reply = value;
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
            // The configuration is looked up by the full type name on the first call only; every
            // later call, from any instance, returns the cached object.
            if (_ListsEntityConfiguration == null)
            {
                _ListsEntityConfiguration = MetaDataManager.GetEntityConfiguration("Obsaro.Entities.Lists");
            
            }

            return _ListsEntityConfiguration;
        }

        // Left empty because no property in this mapping is a query property (isQuery is false for
        // all ten), so there is nothing to reload.
        public override void ReloadQueries(bool includeLazyLoadQueries)
        {
            
        }

        /// <summary>
        /// Get table columns values
        /// </summary>
        /// <returns>Object []</returns>
        public override object[] GetPropertyValues()
        {
            // The order must match the Property order in the mapping XML and the ordinals in both
            // SetPropertyValues overloads; for example index 6 is __Date and index 8 is _IsTop.
            // Reordering one without the others would pair values with the wrong columns.
            return new object[]{
				_ListId,
_Catalog,
_Class,
__Title,
__Content,
_UserName,
__Date,
_Hits,
_IsTop,
_Reply};
        }

        /// <summary>
        /// Populate one entity from a SQLDataReader object
        /// </summary>
        /// <param name="reader">SQLDataReader</param>
        public override void SetPropertyValues(IDataReader reader)
        {
            // Each column is read by ordinal and only when it is not DBNull, so a NULL leaves the
            // field as it was; on a new entity with a NULL Hits column, _Hits stays 0. The
            // reader's columns must come in the configuration order.
            if (!reader.IsDBNull(0))
                _ListId = reader.GetInt32(0);
            if (!reader.IsDBNull(1))
                _Catalog = reader.GetInt32(1);
            if (!reader.IsDBNull(2))
                _Class = reader.GetInt32(2);
            if (!reader.IsDBNull(3))
                __Title = reader.GetString(3);
            if (!reader.IsDBNull(4))
                __Content = reader.GetString(4);
            if (!reader.IsDBNull(5))
                _UserName = reader.GetString(5);
            // The date goes through the base class's GetDateTime helper rather than
            // reader.GetDateTime directly.
            if (!reader.IsDBNull(6))
                __Date = GetDateTime(reader, 6);
            if (!reader.IsDBNull(7))
                _Hits = reader.GetInt32(7);
            if (!reader.IsDBNull(8))
                _IsTop = reader.GetBoolean(8);
            if (!reader.IsDBNull(9))
                _Reply = reader.GetInt32(9);

            // Called after every column is set, so the reload sees the filled fields; it does
            // nothing for this entity.
            ReloadQueries(false);
        }

        /// <summary>
        /// Populate one entity from a DataRow object
        /// </summary>
        /// <param name="row">DataRow</param>
        public override void SetPropertyValues(DataRow row)
        {
            // The casts unbox the row values directly, so each value must already be of the exact
            // type; a long in row[0], for example, throws InvalidCastException on the cast to int.
            if (!row.IsNull(0))
                _ListId = (int) row[0];
            if (!row.IsNull(1))
                _Catalog = (int) row[1];
            if (!row.IsNull(2))
                _Class = (int) row[2];
            if (!row.IsNull(3))
                __Title = (string) row[3];
            if (!row.IsNull(4))
                __Content = (string) row[4];
            if (!row.IsNull(5))
                _UserName = (string) row[5];
            if (!row.IsNull(6))
                __Date = GetDateTime(row, 6);
            if (!row.IsNull(7))
                _Hits = (int) row[7];
            if (!row.IsNull(8))
                _IsTop = (bool) row[8];
            if (!row.IsNull(9))
                _Reply = (int) row[9];

            // Same order as the reader overload: all fields first, then the reload.
            ReloadQueries(false);
        }
		
        // Left to the base class; ListId, which Equals compares, takes no part in the hash here.
        public override Int32 GetHashCode()
        {
			return base.GetHashCode();
        }

        /// <summary>
        /// override "=="
        /// </summary>
        public override Boolean Equals(Object obj)
        {
            // A null argument is never equal, even though == treats two nulls as equal before
            // reaching this method.
            if (obj == null) return false;
            // IsAssignableFrom also admits subclasses of Lists, so a derived entity can compare
            // equal to a plain Lists.
            if (typeof(Lists).IsAssignableFrom(obj.GetType()) == false) return false;
			// The same object is equal to itself even when it is not attached.
			if(object.ReferenceEquals(this, obj)) return true;
			// Different objects are equal only when both are attached and share a ListId. Two new
			// topics, both with ListId 0, are never equal because neither is attached, while two
			// entities loaded from row 5 are.
			return this.isAttached && (obj as Lists).isAttached && ListId == (obj as Lists).ListId;
		
        }
        #endregion //end of Entity Overrides

        #region Aliasing
        /// <summary>
        /// Create a new __Columns object with a specific table alias
        /// </summary>
        /// <param name="aliasName">alias name</param>
        /// <returns>__Columns object</returns>
        public static Lists.__Columns __Alias(string aliasName) { return new Lists.__Columns(aliasName);}
        
        /// <summary>
        /// Helper class
        /// </summary>
        public class __Columns
        {
            /// <summary>
            /// Null on the shared Lists._ instance and set only through the constructor that
            /// __Alias calls.
            /// </summary>
            protected string aliasName;

            #region Default constructor
            public __Columns(){}
			
            /// <summary>
            /// Gives every handle from this instance the table alias, so two aliases of Lists can
            /// appear in one query.
            /// </summary>
            public __Columns(string aliasName)
            {
                this.aliasName = aliasName;
            }
            #endregion //end of Default constructor

			
			/// <summary>
			/// Each handle is built once per __Columns instance from the entity's full type name,
			/// which resolves the mapping for column ListId.
			/// </summary>
			protected PropertyItem _ListId = new PropertyItem("ListId", "Obsaro.Entities.Lists");
			public PropertyItem ListId
			{
				get{
                    // Without an alias the stored handle is returned unchanged; with one, a new
                    // PropertyItem is made on every get, reusing the stored handle's entity and
                    // property configuration. For example Lists.__Alias("t").ListId gives a handle
                    // for ListId qualified by t, while Lists._.ListId returns the same object each
                    // time.
                    return aliasName == null
                        ? _ListId
                        : new PropertyItem("ListId", _ListId.EntityConfiguration, _ListId.PropertyConfiguration, aliasName);
				}
			}
			
			protected PropertyItem _Catalog = new PropertyItem("Catalog", "Obsaro.Entities.Lists");
			public PropertyItem Catalog
			{
				get{
                    return aliasName == null
                        ? _Catalog
                        : new PropertyItem("Catalog", _Catalog.EntityConfiguration, _Catalog.PropertyConfiguration, aliasName);
				}
			}
			
			protected PropertyItem _Class = new PropertyItem("Class", "Obsaro.Entities.Lists");
			public PropertyItem Class
			{
				get{
                    return aliasName == null
                        ? _Class
                        : new PropertyItem("Class", _Class.EntityConfiguration, _Class.PropertyConfiguration, aliasName);
				}
			}
			
			/// <summary>
			/// The handle is named _Title, matching both the property and the mapped column.
			/// </summary>
			protected PropertyItem __Title = new PropertyItem("_Title", "Obsaro.Entities.Lists");
			public PropertyItem _Title
			{
				get{
                    return aliasName == null
                        ? __Title
                        : new PropertyItem("_Title", __Title.EntityConfiguration, __Title.PropertyConfiguration, aliasName);
				}
			}
			
			protected PropertyItem __Content = new PropertyItem("_Content", "Obsaro.Entities.Lists");
			public PropertyItem _Content
			{
				get{
                    return aliasName == null
                        ? __Content
                        : new PropertyItem("_Content", __Content.EntityConfiguration, __Content.PropertyConfiguration, aliasName);
				}
			}
			
			protected PropertyItem _UserName = new PropertyItem("UserName", "Obsaro.Entities.Lists");
			public PropertyItem UserName
			{
				get{
                    return aliasName == null
                        ? _UserName
                        : new PropertyItem("UserName", _UserName.EntityConfiguration, _UserName.PropertyConfiguration, aliasName);
				}
			}
			
			protected PropertyItem __Date = new PropertyItem("_Date", "Obsaro.Entities.Lists");
			public PropertyItem _Date
			{
				get{
                    // Same pattern as ListId: a fresh aliased handle on each get when aliasName is
                    // set.
                    return aliasName == null
                        ? __Date
                        : new PropertyItem("_Date", __Date.EntityConfiguration, __Date.PropertyConfiguration, aliasName);
				}
			}
			
			protected PropertyItem _Hits = new PropertyItem("Hits", "Obsaro.Entities.Lists");
			public PropertyItem Hits
			{
				get{
                    return aliasName == null
                        ? _Hits
                        : new PropertyItem("Hits", _Hits.EntityConfiguration, _Hits.PropertyConfiguration, aliasName);
				}
			}
			
			protected PropertyItem _IsTop = new PropertyItem("IsTop", "Obsaro.Entities.Lists");
			public PropertyItem IsTop
			{
				get{
                    return aliasName == null
                        ? _IsTop
                        : new PropertyItem("IsTop", _IsTop.EntityConfiguration, _IsTop.PropertyConfiguration, aliasName);
				}
			}
			
			protected PropertyItem _Reply = new PropertyItem("Reply", "Obsaro.Entities.Lists");
			public PropertyItem Reply
			{
				get{
                    // The last of the ten handles, one per mapped column; a new column needs a
                    // matching field and getter here as well.
                    return aliasName == null
                        ? _Reply
                        : new PropertyItem("Reply", _Reply.EntityConfiguration, _Reply.PropertyConfiguration, aliasName);
				}
			}
			
        }

        #endregion //end of Aliasing
    }
}
