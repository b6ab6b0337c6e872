/*
 * Maps three database tables (Msg, Catalog and Class) to entity classes for the NBear ORM. Each
 * entity carries its column layout in an embedded XML configuration attribute and keeps one
 * protected field per column. Its setters report changes through the base Entity's
 * OnPropertyChanged before storing the new value. The framework fills an instance from an
 * IDataReader or a DataRow by column position, in the same order that GetPropertyValues returns,
 * and then calls ReloadQueries. Two instances are equal when they are the same reference, or when
 * both have isAttached set and share a primary key. A nested __Columns class hands out
 * PropertyItem objects for building queries, optionally tagged with a table alias, and two list
 * classes wrap EntityArrayList for Catalog and Class.
 */
namespace Obsaro.Entities
{
    using System;
    using System.Data;
    using System.Data.Common;
    using System.Reflection;
    using System.Text;
    using NBear.Common;

    // The embedded configuration declares nine properties in the same order as the protected
    // fields, the GetPropertyValues array and the reader ordinals below. ID is the primary key and
    // is marked read-only and not null; every other column allows null. Adding or reordering a
    // column means changing the XML, the field list, GetPropertyValues and both SetPropertyValues
    // overloads together, because all of them depend on the same positional order.
    [Serializable]
	[NBear.Common.EmbeddedEntityConfiguration(
			  "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<EntityConfiguration xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" name=\"Obsaro.Entities.Msg\" isReadOnly=\"false\" isAutoPreLoad=\"false\" isBatchUpdate=\"false\" isRelation=\"false\" mappingName=\"Msg\" batchSize=\"10\">\r\n  <Properties>\r\n    <Property name=\"ID\" type=\"System.Int32\" isInherited=\"false\" isReadOnly=\"true\" isCompoundUnit=\"false\" isContained=\"false\" isQuery=\"false\" isFriendKey=\"false\" isLazyLoad=\"false\" isRelationKey=\"false\" isIndexProperty=\"false\" isIndexPropertyDesc=\"false\" isSerializationIgnore=\"false\" mappingName=\"ID\" mappingColumnType=\"System.Int32\" sqlType=\"int\" isPrimaryKey=\"true\" isNotNull=\"true\" />\r\n    <Property name=\"Msg_Title\" type=\"System.String\" isInherited=\"false\" isReadOnly=\"false\" isCompoundUnit=\"false\" isContained=\"false\" isQuery=\"false\" isFriendKey=\"false\" isLazyLoad=\"false\" isRelationKey=\"false\" isIndexProperty=\"false\" isIndexPropertyDesc=\"false\" isSerializationIgnore=\"false\" mappingName=\"Msg_Title\" mappingColumnType=\"System.String\" sqlType=\"nvarchar(100)\" isPrimaryKey=\"false\" isNotNull=\"false\" />\r\n    <Property name=\"Msg_Content\" type=\"System.String\" isInherited=\"false\" isReadOnly=\"false\" isCompoundUnit=\"false\" isContained=\"false\" isQuery=\"false\" isFriendKey=\"false\" isLazyLoad=\"false\" isRelationKey=\"false\" isIndexProperty=\"false\" isIndexPropertyDesc=\"false\" isSerializationIgnore=\"false\" mappingName=\"Msg_Content\" mappingColumnType=\"System.String\" sqlType=\"nvarchar(300)\" isPrimaryKey=\"false\" isNotNull=\"false\" />\r\n    <Property name=\"From_userName\" type=\"System.String\" isInherited=\"false\" isReadOnly=\"false\" isCompoundUnit=\"false\" isContained=\"false\" isQuery=\"false\" isFriendKey=\"false\" isLazyLoad=\"false\" isRelationKey=\"false\" isIndexProperty=\"false\" isIndexPropertyDesc=\"false\" isSerializationIgnore=\"false\" mappingName=\"From_userName\" mappingColumnType=\"System.String\" sqlType=\"nvarchar(50)\" isPrimaryKey=\"false\" isNotNull=\"false\" />\r\n    <Property name=\"To_userName\" type=\"System.String\" isInherited=\"false\" isReadOnly=\"false\" isCompoundUnit=\"false\" isContained=\"false\" isQuery=\"false\" isFriendKey=\"false\" isLazyLoad=\"false\" isRelationKey=\"false\" isIndexProperty=\"false\" isIndexPropertyDesc=\"false\" isSerializationIgnore=\"false\" mappingName=\"To_userName\" mappingColumnType=\"System.String\" sqlType=\"nvarchar(50)\" isPrimaryKey=\"false\" isNotNull=\"false\" />\r\n    <Property name=\"Msg_DateTime\" type=\"System.DateTime\" isInherited=\"false\" isReadOnly=\"false\" isCompoundUnit=\"false\" isContained=\"false\" isQuery=\"false\" isFriendKey=\"false\" isLazyLoad=\"false\" isRelationKey=\"false\" isIndexProperty=\"false\" isIndexPropertyDesc=\"false\" isSerializationIgnore=\"false\" mappingName=\"Msg_DateTime\" mappingColumnType=\"System.DateTime\" sqlType=\"datetime\" isPrimaryKey=\"false\" isNotNull=\"false\" />\r\n    <Property name=\"IsRead\" type=\"System.Boolean\" isInherited=\"false\" isReadOnly=\"false\" isCompoundUnit=\"false\" isContained=\"false\" isQuery=\"false\" isFriendKey=\"false\" isLazyLoad=\"false\" isRelationKey=\"false\" isIndexProperty=\"false\" isIndexPropertyDesc=\"false\" isSerializationIgnore=\"false\" mappingName=\"IsRead\" mappingColumnType=\"System.Boolean\" sqlType=\"bit\" isPrimaryKey=\"false\" isNotNull=\"false\" />\r\n    <Property name=\"FromIsDel\" type=\"System.Boolean\" isInherited=\"false\" isReadOnly=\"false\" isCompoundUnit=\"false\" isContained=\"false\" isQuery=\"false\" isFriendKey=\"false\" isLazyLoad=\"false\" isRelationKey=\"false\" isIndexProperty=\"false\" isIndexPropertyDesc=\"false\" isSerializationIgnore=\"false\" mappingName=\"FromIsDel\" mappingColumnType=\"System.Boolean\" sqlType=\"bit\" isPrimaryKey=\"false\" isNotNull=\"false\" />\r\n    <Property name=\"ToIsDel\" type=\"System.Boolean\" isInherited=\"false\" isReadOnly=\"false\" isCompoundUnit=\"false\" isContained=\"false\" isQuery=\"false\" isFriendKey=\"false\" isLazyLoad=\"false\" isRelationKey=\"false\" isIndexProperty=\"false\" isIndexPropertyDesc=\"false\" isSerializationIgnore=\"false\" mappingName=\"ToIsDel\" mappingColumnType=\"System.Boolean\" sqlType=\"bit\" isPrimaryKey=\"false\" isNotNull=\"false\" />\r\n  </Properties>\r\n</EntityConfiguration>")]
    public class Msg : Entity
    {

		// Configuration shared by every Msg instance, filled on the first call to
		// GetEntityConfiguration and reused afterwards.
		protected static NBear.Common.EntityConfiguration _MsgEntityConfiguration;
         
        // Backing fields, one per column, at positions 0 to 8. When a column is null, the loaders
        // skip it rather than clear the field, so the field keeps its prior value: 0, null, false
        // or DateTime.MinValue on a fresh instance.
        protected Int32 _ID;
        protected String _Msg_Title;
        protected String _Msg_Content;
        protected String _From_userName;
        protected String _To_userName;
        protected DateTime _Msg_DateTime;
        protected Boolean _IsRead;
        protected Boolean _FromIsDel;
        protected Boolean _ToIsDel;
        // Null-safe equality. A null left side is equal only to a null right side; otherwise the
        // result comes from Equals, so two distinct instances match only under the key rule there.
        // The casts to object keep these null checks from calling this operator again.
        public static bool operator ==(Msg left, Msg right)
        {
            bool b = (object)left == null ? (object)right == null : left.Equals(right);
            return b;
        }

        // Exact negation of ==, so a null left side is unequal to any non-null right side.
        public static bool operator !=(Msg left, Msg right)
        {
            bool b = (object)left == null ? (object)right != null : !left.Equals(right);
            return b;
        }  
        public Int32 ID
        {
            get
            {
                return _ID;
            }
            set
            {
				// The base class receives the property name, the old value still held in _ID, and
				// the new value. Assigning the field first would hand OnPropertyChanged the new
				// value as the old one. The same order is kept in every setter below.
				base.OnPropertyChanged("ID", _ID, value);   
                _ID = value;
            }
        }
        public String Msg_Title
        {
            get
            {
                return _Msg_Title;
            }
            set
            {
				base.OnPropertyChanged("Msg_Title", _Msg_Title, value);   
                _Msg_Title = value;
            }
        }
        public String Msg_Content
        {
            get
            {
                return _Msg_Content;
            }
            set
            {
				base.OnPropertyChanged("Msg_Content", _Msg_Content, value);   
                _Msg_Content = value;
            }
        }
        public String From_userName
        {
            get
            {
                return _From_userName;
            }
            set
            {
				base.OnPropertyChanged("From_userName", _From_userName, value);   
                _From_userName = value;
            }
        }
        public String To_userName
        {
            get
            {
                return _To_userName;
            }
            set
            {
				base.OnPropertyChanged("To_userName", _To_userName, value);   
                _To_userName = value;
            }
        }
        public DateTime Msg_DateTime
        {
            get
            {
                return _Msg_DateTime;
            }
            set
            {
				// The DateTime and Boolean values are boxed when passed to OnPropertyChanged, as
				// are the Int32 values in the ID setter.
				base.OnPropertyChanged("Msg_DateTime", _Msg_DateTime, value);   
                _Msg_DateTime = value;
            }
        }
        public Boolean IsRead
        {
            get
            {
                return _IsRead;
            }
            set
            {
				base.OnPropertyChanged("IsRead", _IsRead, value);   
                _IsRead = value;
            }
        }
        public Boolean FromIsDel
        {
            get
            {
                return _FromIsDel;
            }
            set
            {
				base.OnPropertyChanged("FromIsDel", _FromIsDel, value);   
                _FromIsDel = value;
            }
        }
        public Boolean ToIsDel
        {
            get
            {
                return _ToIsDel;
            }
            set
            {
				base.OnPropertyChanged("ToIsDel", _ToIsDel, value);   
                _ToIsDel = value;
            }
        }
        // Looks up the configuration by the full type name in MetaDataManager on first use and
        // caches it in the static field. If the lookup returns null, the next call tries again.
        public override NBear.Common.EntityConfiguration GetEntityConfiguration()
        {
			if (_MsgEntityConfiguration == null)
			{
				_MsgEntityConfiguration = NBear.Common.MetaDataManager.GetEntityConfiguration("Obsaro.Entities.Msg");
			}

			return _MsgEntityConfiguration;
        }


		// Does nothing; no property in the configuration is marked isQuery or isLazyLoad. Both
		// SetPropertyValues overloads still call it as their last step.
		public override void ReloadQueries(bool includeLazyLoadQueries)
        {
        }

        // Returns a new array of the boxed field values in configuration order, so element i
        // matches reader column i. For example, element 0 is _ID and element 5 is _Msg_DateTime.
        public override object[] GetPropertyValues()
        {
            return new object[]{ 
                 _ID,
                 _Msg_Title,
                 _Msg_Content,
                 _From_userName,
                 _To_userName,
                 _Msg_DateTime,
                 _IsRead,
                 _FromIsDel,
                 _ToIsDel
            };
        }
        // Copies the current reader row into the fields by ordinal and bypasses the setters, so
        // loading raises no OnPropertyChanged calls. The reader's columns must arrive as ID,
        // Msg_Title, Msg_Content, From_userName, To_userName, Msg_DateTime, IsRead, FromIsDel,
        // ToIsDel. A typed getter such as GetInt32 or GetBoolean fails if the column at that
        // position holds another type.
        public override void SetPropertyValues(IDataReader reader)
        {
            // Each column is checked for DBNull before it is read. For example, a null IsRead
            // column leaves _IsRead false on a new instance.
            if (!reader.IsDBNull(0))
            {
                _ID = reader.GetInt32(0);
            }
            if (!reader.IsDBNull(1))
            {
                _Msg_Title = reader.GetString(1);
            }
            if (!reader.IsDBNull(2))
            {
                _Msg_Content = reader.GetString(2);
            }
            if (!reader.IsDBNull(3))
            {
                _From_userName = reader.GetString(3);
            }
            if (!reader.IsDBNull(4))
            {
                _To_userName = reader.GetString(4);
            }
            if (!reader.IsDBNull(5))
            {
                // The date is read through the base GetDateTime helper rather than through
                // reader.GetDateTime directly.
                _Msg_DateTime = GetDateTime(reader, 5);
            }
            if (!reader.IsDBNull(6))
            {
                _IsRead = reader.GetBoolean(6);
            }
            if (!reader.IsDBNull(7))
            {
                _FromIsDel = reader.GetBoolean(7);
            }
            if (!reader.IsDBNull(8))
            {
                _ToIsDel = reader.GetBoolean(8);
            }
			
			// Runs only after every field has been assigned.
			ReloadQueries(false); 
        }
        // Same mapping as the reader overload, but from a DataRow by column index. Values are
        // unboxed with direct casts, so (Int32)row[0] throws InvalidCastException if the column
        // holds, say, an Int64 rather than an Int32.
        public override void SetPropertyValues(DataRow row)
        {
            if (!row.IsNull(0))
            {
                _ID = (Int32)row[0];
            }
            if (!row.IsNull(1))
            {
                _Msg_Title = (String)row[1];
            }
            if (!row.IsNull(2))
            {
                _Msg_Content = (String)row[2];
            }
            if (!row.IsNull(3))
            {
                _From_userName = (String)row[3];
            }
            if (!row.IsNull(4))
            {
                _To_userName = (String)row[4];
            }
            if (!row.IsNull(5))
            {
                // As in the reader overload, the date goes through the base GetDateTime helper.
                _Msg_DateTime = GetDateTime(row, 5);
            }
            if (!row.IsNull(6))
            {
                _IsRead = (Boolean)row[6];
            }
            if (!row.IsNull(7))
            {
                _FromIsDel = (Boolean)row[7];
            }
            if (!row.IsNull(8))
            {
                _ToIsDel = (Boolean)row[8];
            }
			
			ReloadQueries(false); 
        }
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		// Checks run in order: null and unrelated types are rejected first, then reference
		// identity, then the primary key. The key only counts when both sides have isAttached set.
		// Two attached instances with ID 5 are equal, while two instances with ID 5 where either
		// lacks isAttached are not. A subclass of Msg passes the type check.
		public override bool Equals(object obj)
		{
		    if (obj == null)
		    {
		        // if obj is not valid.
		        return false;
		    }
		    else if (!typeof (Msg).IsAssignableFrom(obj.GetType()))
		    {
		        // this obj is not the same type or subType of this type,so they are not equals.
		        return false;
		    }
		    else if (Object.ReferenceEquals(this, obj))
		    {
		        // if this obj is reprensent the same object reference of this instance,they are equals.
		        return true;
		    }
		    else if (isAttached && ((Msg)obj).isAttached && this.ID == ((Msg)obj).ID)
		    {
		        // the attached instance of the same primary key is equals.
		        return true;
		    }

		    return false;
		}
		
		
        // Returns a new __Columns bound to the given alias, so every PropertyItem it hands out
        // carries that alias. The static field _ serves unaliased columns.
        public static __Columns __Alias(string aliasName)
        {
            return new __Columns(aliasName);
        }

        /// <summary>
        /// Defined database fields to unit type
        /// </summary>
        public class __Columns
        {
			/// <summary>
			/// Null for the shared unaliased instance; set only through the alias constructor and
			/// never changed afterwards.
			/// </summary>
			protected string aliasName;

			public __Columns()
			{
			}

			public __Columns(string aliasName)
			{
				this.aliasName = aliasName;
			}

			/// <summary>
			/// Unaliased item for the column, built once per __Columns instance from the property
			/// name and the entity's full type name.
			/// </summary>
			protected NBear.Common.PropertyItem _ID = new NBear.Common.PropertyItem("ID", "Obsaro.Entities.Msg");
			public NBear.Common.PropertyItem ID
			{
				get
				{
					// With no alias, the same stored item is returned on every call. With an
					// alias, a new PropertyItem is built on each call, reusing the entity and
					// property configuration of _ID and adding the alias. For example,
					// Msg.__Alias("m").ID yields a fresh item for ID tagged "m".
					if(this.aliasName == null) 
					{
						return _ID;
					}
					else
					{
						return new NBear.Common.PropertyItem("ID", _ID.EntityConfiguration, _ID.PropertyConfiguration, this.aliasName);
					}
				}	
			}
			protected NBear.Common.PropertyItem _Msg_Title = new NBear.Common.PropertyItem("Msg_Title", "Obsaro.Entities.Msg");
			public NBear.Common.PropertyItem Msg_Title
			{
				get
				{
					if(this.aliasName == null) 
					{
						return _Msg_Title;
					}
					else
					{
						return new NBear.Common.PropertyItem("Msg_Title", _Msg_Title.EntityConfiguration, _Msg_Title.PropertyConfiguration, this.aliasName);
					}
				}	
			}
			protected NBear.Common.PropertyItem _Msg_Content = new NBear.Common.PropertyItem("Msg_Content", "Obsaro.Entities.Msg");
			public NBear.Common.PropertyItem Msg_Content
			{
				get
				{
					if(this.aliasName == null) 
					{
						return _Msg_Content;
					}
					else
					{
						return new NBear.Common.PropertyItem("Msg_Content", _Msg_Content.EntityConfiguration, _Msg_Content.PropertyConfiguration, this.aliasName);
					}
				}	
			}
			protected NBear.Common.PropertyItem _From_userName = new NBear.Common.PropertyItem("From_userName", "Obsaro.Entities.Msg");
			public NBear.Common.PropertyItem From_userName
			{
				get
				{
					if(this.aliasName == null) 
					{
						return _From_userName;
					}
					else
					{
						return new NBear.Common.PropertyItem("From_userName", _From_userName.EntityConfiguration, _From_userName.PropertyConfiguration, this.aliasName);
					}
				}	
			}
			protected NBear.Common.PropertyItem _To_userName = new NBear.Common.PropertyItem("To_userName", "Obsaro.Entities.Msg");
			public NBear.Common.PropertyItem To_userName
			{
				get
				{
					if(this.aliasName == null) 
					{
						return _To_userName;
					}
					else
					{
						return new NBear.Common.PropertyItem("To_userName", _To_userName.EntityConfiguration, _To_userName.PropertyConfiguration, this.aliasName);
					}
				}	
			}
			protected NBear.Common.PropertyItem _Msg_DateTime = new NBear.Common.PropertyItem("Msg_DateTime", "Obsaro.Entities.Msg");
			public NBear.Common.PropertyItem Msg_DateTime
			{
				get
				{
					// Same alias rule as ID: the shared item when aliasName is null, otherwise a
					// new aliased copy on each access.
					if(this.aliasName == null) 
					{
						return _Msg_DateTime;
					}
					else
					{
						return new NBear.Common.PropertyItem("Msg_DateTime", _Msg_DateTime.EntityConfiguration, _Msg_DateTime.PropertyConfiguration, this.aliasName);
					}
				}	
			}
			protected NBear.Common.PropertyItem _IsRead = new NBear.Common.PropertyItem("IsRead", "Obsaro.Entities.Msg");
			public NBear.Common.PropertyItem IsRead
			{
				get
				{
					if(this.aliasName == null) 
					{
						return _IsRead;
					}
					else
					{
						return new NBear.Common.PropertyItem("IsRead", _IsRead.EntityConfiguration, _IsRead.PropertyConfiguration, this.aliasName);
					}
				}	
			}
			protected NBear.Common.PropertyItem _FromIsDel = new NBear.Common.PropertyItem("FromIsDel", "Obsaro.Entities.Msg");
			public NBear.Common.PropertyItem FromIsDel
			{
				get
				{
					if(this.aliasName == null) 
					{
						return _FromIsDel;
					}
					else
					{
						return new NBear.Common.PropertyItem("FromIsDel", _FromIsDel.EntityConfiguration, _FromIsDel.PropertyConfiguration, this.aliasName);
					}
				}	
			}
			protected NBear.Common.PropertyItem _ToIsDel = new NBear.Common.PropertyItem("ToIsDel", "Obsaro.Entities.Msg");
			public NBear.Common.PropertyItem ToIsDel
			{
				get
				{
					if(this.aliasName == null) 
					{
						return _ToIsDel;
					}
					else
					{
						return new NBear.Common.PropertyItem("ToIsDel", _ToIsDel.EntityConfiguration, _ToIsDel.PropertyConfiguration, this.aliasName);
					}
				}	
			}
        }
        // Static unaliased column set for Msg. It is named _ here, whereas Catalog and Class
        // expose theirs as Columns, so query code must use the matching name for each entity.
        public static __Columns _ = new __Columns();
        // Leaves every field at its default; values arrive later through the setters or
        // SetPropertyValues.
        public Msg() {}
    }

    /// <summary>
    /// Typed list of Catalog entities; it adds nothing to EntityArrayList except a public
    /// parameterless constructor.
    /// </summary>
    [Serializable]
    public class CatalogArrayList : EntityArrayList<Catalog>
    {
        public CatalogArrayList()
        {
        }
    }
	/// <summary>
	/// Catalog's configuration has two properties, id as the read-only, not-null primary key and
	/// Name as nvarchar(20), in that order. The same order governs the fields, GetPropertyValues
	/// and both loaders.
	/// </summary>
	[Serializable]
	[NBear.Common.EmbeddedEntityConfiguration(
			  "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<EntityConfiguration xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" name=\"Obsaro.Entities.Catalog\" isReadOnly=\"false\" isAutoPreLoad=\"false\" isBatchUpdate=\"false\" isRelation=\"false\" mappingName=\"Catalog\" batchSize=\"10\">\r\n  <Properties>\r\n    <Property name=\"id\" type=\"System.Int32\" isInherited=\"false\" isReadOnly=\"true\" isCompoundUnit=\"false\" isContained=\"false\" isQuery=\"false\" isFriendKey=\"false\" isLazyLoad=\"false\" isRelationKey=\"false\" isIndexProperty=\"false\" isIndexPropertyDesc=\"false\" isSerializationIgnore=\"false\" mappingName=\"id\" mappingColumnType=\"System.Int32\" sqlType=\"int\" isPrimaryKey=\"true\" isNotNull=\"true\" />\r\n    <Property name=\"Name\" type=\"System.String\" isInherited=\"false\" isReadOnly=\"false\" isCompoundUnit=\"false\" isContained=\"false\" isQuery=\"false\" isFriendKey=\"false\" isLazyLoad=\"false\" isRelationKey=\"false\" isIndexProperty=\"false\" isIndexPropertyDesc=\"false\" isSerializationIgnore=\"false\" mappingName=\"Name\" mappingColumnType=\"System.String\" sqlType=\"nvarchar(20)\" isPrimaryKey=\"false\" isNotNull=\"false\" />\r\n  </Properties>\r\n</EntityConfiguration>")]
    public class Catalog : Entity
    {

		/// <summary>
		/// Catalog's own static configuration cache, separate from the caches in Msg and Class.
		/// </summary>
		protected static NBear.Common.EntityConfiguration _CatalogEntityConfiguration;

        protected Int32 _id;
        protected String _Name;
        /// <summary>
        /// Same null handling as in Msg: null equals only null, and otherwise Equals decides.
        /// </summary>
        public static bool operator ==(Catalog left, Catalog right)
        {
            bool b = (object)left == null ? (object)right == null : left.Equals(right);
            return b;
        }

        public static bool operator !=(Catalog left, Catalog right)
        {
            bool b = (object)left == null ? (object)right != null : !left.Equals(right);
            return b;
        }  
        public Int32 id
        {
            get
            {
                return _id;
            }
            set
            {
				// The old _id value is passed to the base class before it is overwritten, keeping
				// the order used by every setter.
				base.OnPropertyChanged("id", _id, value);   
                _id = value;
            }
        }
        public String Name
        {
            get
            {
                return _Name;
            }
            set
            {
				base.OnPropertyChanged("Name", _Name, value);   
                _Name = value;
            }
        }
        /// <summary>
        /// Looks up the configuration once by the name "Obsaro.Entities.Catalog" and then returns
        /// the cached value.
        /// </summary>
        public override NBear.Common.EntityConfiguration GetEntityConfiguration()
        {
			if (_CatalogEntityConfiguration == null)
			{
				_CatalogEntityConfiguration = NBear.Common.MetaDataManager.GetEntityConfiguration("Obsaro.Entities.Catalog");
			}

			return _CatalogEntityConfiguration;
        }


		/// <summary>
		/// Empty, since neither property is a query or lazy-load property; the loaders still call
		/// it last.
		/// </summary>
		public override void ReloadQueries(bool includeLazyLoadQueries)
        {
        }

        /// <summary>
        /// Element 0 is _id and element 1 is _Name, matching the reader and row positions.
        /// </summary>
        public override object[] GetPropertyValues()
        {
            return new object[]{ 
                 _id,
                 _Name
            };
        }
        /// <summary>
        /// Column 0 must be the int id and column 1 the Name string. A null column leaves its field
        /// unchanged.
        /// </summary>
        public override void SetPropertyValues(IDataReader reader)
        {
            if (!reader.IsDBNull(0))
            {
                _id = reader.GetInt32(0);
            }
            if (!reader.IsDBNull(1))
            {
                _Name = reader.GetString(1);
            }
			
			ReloadQueries(false); 
        }
        /// <summary>
        /// DataRow counterpart of the reader overload. The direct casts need column 0 to hold an
        /// Int32 and column 1 a String.
        /// </summary>
        public override void SetPropertyValues(DataRow row)
        {
            if (!row.IsNull(0))
            {
                _id = (Int32)row[0];
            }
            if (!row.IsNull(1))
            {
                _Name = (String)row[1];
            }
			
			ReloadQueries(false); 
        }
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Same decision chain as Msg.Equals, keyed on id. A Class with the same id is never equal
		/// to a Catalog, because Class does not derive from Catalog and fails the type check.
		/// </summary>
		public override bool Equals(object obj)
		{
		    if (obj == null)
		    {
		        // if obj is not valid.
		        return false;
		    }
		    else if (!typeof (Catalog).IsAssignableFrom(obj.GetType()))
		    {
		        // this obj is not the same type or subType of this type,so they are not equals.
		        return false;
		    }
		    else if (Object.ReferenceEquals(this, obj))
		    {
		        // if this obj is reprensent the same object reference of this instance,they are equals.
		        return true;
		    }
		    else if (isAttached && ((Catalog)obj).isAttached && this.id == ((Catalog)obj).id)
		    {
		        // the attached instance of the same primary key is equals.
		        return true;
		    }

		    return false;
		}
		
		
        /// <summary>
        /// Gives an aliased column set for Catalog; use the static Columns for unaliased access.
        /// </summary>
        public static __Columns __Alias(string aliasName)
        {
            return new __Columns(aliasName);
        }

        /// <summary>
        /// Defined database fields to unit type
        /// </summary>
        public class __Columns
        {
			protected string aliasName;

			public __Columns()
			{
			}

			public __Columns(string aliasName)
			{
				this.aliasName = aliasName;
			}

			/// <summary>
			/// Shared unaliased item for id, tied to the Catalog type name.
			/// </summary>
			protected NBear.Common.PropertyItem _id = new NBear.Common.PropertyItem("id", "Obsaro.Entities.Catalog");
			public NBear.Common.PropertyItem id
			{
				get
				{
					// Returns the stored item when no alias was given; otherwise builds a new
					// aliased copy from the stored configuration.
					if(this.aliasName == null) 
					{
						return _id;
					}
					else
					{
						return new NBear.Common.PropertyItem("id", _id.EntityConfiguration, _id.PropertyConfiguration, this.aliasName);
					}
				}	
			}
			protected NBear.Common.PropertyItem _Name = new NBear.Common.PropertyItem("Name", "Obsaro.Entities.Catalog");
			public NBear.Common.PropertyItem Name
			{
				get
				{
					// Same alias rule as id, applied to Name.
					if(this.aliasName == null) 
					{
						return _Name;
					}
					else
					{
						return new NBear.Common.PropertyItem("Name", _Name.EntityConfiguration, _Name.PropertyConfiguration, this.aliasName);
					}
				}	
			}
        }
        /// <summary>
        /// Unaliased column set for Catalog, exposed as Columns rather than _ as in Msg.
        /// </summary>
        public static __Columns Columns = new __Columns();
        public Catalog() {}
    }

    /// <summary>
    /// Typed list of Class entities; like CatalogArrayList, it only adds a public parameterless
    /// constructor.
    /// </summary>
    [Serializable]
    public class ClassArrayList : EntityArrayList<Class>
    {
        public ClassArrayList()
        {
        }
    }
	/// <summary>
	/// Same layout as Catalog, with id as the primary key and Name as nvarchar(20), but mapped to
	/// the Class table under its own configuration name.
	/// </summary>
	[Serializable]
	[NBear.Common.EmbeddedEntityConfiguration(
			  "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<EntityConfiguration xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" name=\"Obsaro.Entities.Class\" isReadOnly=\"false\" isAutoPreLoad=\"false\" isBatchUpdate=\"false\" isRelation=\"false\" mappingName=\"Class\" batchSize=\"10\">\r\n  <Properties>\r\n    <Property name=\"id\" type=\"System.Int32\" isInherited=\"false\" isReadOnly=\"true\" isCompoundUnit=\"false\" isContained=\"false\" isQuery=\"false\" isFriendKey=\"false\" isLazyLoad=\"false\" isRelationKey=\"false\" isIndexProperty=\"false\" isIndexPropertyDesc=\"false\" isSerializationIgnore=\"false\" mappingName=\"id\" mappingColumnType=\"System.Int32\" sqlType=\"int\" isPrimaryKey=\"true\" isNotNull=\"true\" />\r\n    <Property name=\"Name\" type=\"System.String\" isInherited=\"false\" isReadOnly=\"false\" isCompoundUnit=\"false\" isContained=\"false\" isQuery=\"false\" isFriendKey=\"false\" isLazyLoad=\"false\" isRelationKey=\"false\" isIndexProperty=\"false\" isIndexPropertyDesc=\"false\" isSerializationIgnore=\"false\" mappingName=\"Name\" mappingColumnType=\"System.String\" sqlType=\"nvarchar(20)\" isPrimaryKey=\"false\" isNotNull=\"false\" />\r\n  </Properties>\r\n</EntityConfiguration>")]
    public class Class : Entity
    {

		/// <summary>
		/// Class's own static configuration cache, filled on first use by GetEntityConfiguration.
		/// </summary>
		protected static NBear.Common.EntityConfiguration _ClassEntityConfiguration;

        protected Int32 _id;
        protected String _Name;
        /// <summary>
        /// Null-safe equality that defers to Class.Equals for non-null operands.
        /// </summary>
        public static bool operator ==(Class left, Class right)
        {
            bool b = (object)left == null ? (object)right == null : left.Equals(right);
            return b;
        }

        public static bool operator !=(Class left, Class right)
        {
            bool b = (object)left == null ? (object)right != null : !left.Equals(right);
            return b;
        }  
        public Int32 id
        {
            get
            {
                return _id;
            }
            set
            {
				// The old _id value is passed to the base class before the assignment, as in the
				// other entities.
				base.OnPropertyChanged("id", _id, value);   
                _id = value;
            }
        }
        public String Name
        {
            get
            {
                return _Name;
            }
            set
            {
				base.OnPropertyChanged("Name", _Name, value);   
                _Name = value;
            }
        }
        /// <summary>
        /// Looks up the configuration once by the name "Obsaro.Entities.Class" and caches it.
        /// </summary>
        public override NBear.Common.EntityConfiguration GetEntityConfiguration()
        {
			if (_ClassEntityConfiguration == null)
			{
				_ClassEntityConfiguration = NBear.Common.MetaDataManager.GetEntityConfiguration("Obsaro.Entities.Class");
			}

			return _ClassEntityConfiguration;
        }


		/// <summary>
		/// Empty, since Class has no query or lazy-load properties; both loaders still call it at
		/// the end.
		/// </summary>
		public override void ReloadQueries(bool includeLazyLoadQueries)
        {
        }

        /// <summary>
        /// Returns _id then _Name, the same positions the loaders read.
        /// </summary>
        public override object[] GetPropertyValues()
        {
            return new object[]{ 
                 _id,
                 _Name
            };
        }
        /// <summary>
        /// Reads column 0 as an int into _id and column 1 as a string into _Name, skipping any
        /// DBNull column so its field keeps its previous value.
        /// </summary>
        public override void SetPropertyValues(IDataReader reader)
        {
            if (!reader.IsDBNull(0))
            {
                _id = reader.GetInt32(0);
            }
            if (!reader.IsDBNull(1))
            {
                _Name = reader.GetString(1);
            }
			
			ReloadQueries(false); 
        }
        /// <summary>
        /// Row-based load with direct casts; a column holding a different boxed type throws
        /// InvalidCastException.
        /// </summary>
        public override void SetPropertyValues(DataRow row)
        {
            if (!row.IsNull(0))
            {
                _id = (Int32)row[0];
            }
            if (!row.IsNull(1))
            {
                _Name = (String)row[1];
            }
			
			ReloadQueries(false); 
        }
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Equal on reference identity, or when both instances have isAttached set and their id
		/// values match. Other entity types and null are rejected first.
		/// </summary>
		public override bool Equals(object obj)
		{
		    if (obj == null)
		    {
		        // if obj is not valid.
		        return false;
		    }
		    else if (!typeof (Class).IsAssignableFrom(obj.GetType()))
		    {
		        // this obj is not the same type or subType of this type,so they are not equals.
		        return false;
		    }
		    else if (Object.ReferenceEquals(this, obj))
		    {
		        // if this obj is reprensent the same object reference of this instance,they are equals.
		        return true;
		    }
		    else if (isAttached && ((Class)obj).isAttached && this.id == ((Class)obj).id)
		    {
		        // the attached instance of the same primary key is equals.
		        return true;
		    }

		    return false;
		}
		
		
        /// <summary>
        /// Gives an aliased column set for Class queries.
        /// </summary>
        public static __Columns __Alias(string aliasName)
        {
            return new __Columns(aliasName);
        }

        /// <summary>
        /// Defined database fields to unit type
        /// </summary>
        public class __Columns
        {
			protected string aliasName;

			public __Columns()
			{
			}

			public __Columns(string aliasName)
			{
				this.aliasName = aliasName;
			}

			protected NBear.Common.PropertyItem _id = new NBear.Common.PropertyItem("id", "Obsaro.Entities.Class");
			public NBear.Common.PropertyItem id
			{
				get
				{
					// Returns the shared item when there is no alias; otherwise creates a new
					// aliased copy on each access.
					if(this.aliasName == null) 
					{
						return _id;
					}
					else
					{
						return new NBear.Common.PropertyItem("id", _id.EntityConfiguration, _id.PropertyConfiguration, this.aliasName);
					}
				}	
			}
			protected NBear.Common.PropertyItem _Name = new NBear.Common.PropertyItem("Name", "Obsaro.Entities.Class");
			public NBear.Common.PropertyItem Name
			{
				get
				{
					if(this.aliasName == null) 
					{
						return _Name;
					}
					else
					{
						return new NBear.Common.PropertyItem("Name", _Name.EntityConfiguration, _Name.PropertyConfiguration, this.aliasName);
					}
				}	
			}
        }
        /// <summary>
        /// Unaliased column set for Class, exposed as Columns.
        /// </summary>
        public static __Columns Columns = new __Columns();
        public Class() {}
    }
}
