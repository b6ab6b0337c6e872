// A stand-in for NBear.Common, the entity side of the NBear ORM, written from this project's calls.
// It holds only the members that the entities and MessageService use; the SQL runs in Gateway.cs.
namespace NBear.Common
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Reflection;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Xml.Linq;
    using NBear.Data;

    /// <summary>
    /// The entity's mapping, as XML, on the entity class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class EmbeddedEntityConfigurationAttribute : Attribute
    {
        public EmbeddedEntityConfigurationAttribute(string content)
        {
            Content = content;
        }

        public string Content { get; }
    }

    public class PropertyConfiguration
    {
        public string Name;
        public string MappingName;
        public bool IsPrimaryKey;
        public bool IsReadOnly;
        public bool IsQuery;
        public bool IsLazyLoad;
        public string QueryWhere;
    }

    public class EntityConfiguration
    {
        public string MappingName;
        public PropertyConfiguration[] Properties;

        /// <summary>
        /// The properties that are columns, in configuration order: the order of GetPropertyValues
        /// and of the reader's ordinals in SetPropertyValues.
        /// </summary>
        public PropertyConfiguration[] Columns
        {
            get { return Properties.Where(p => !p.IsQuery).ToArray(); }
        }

        public PropertyConfiguration GetProperty(string name)
        {
            return Properties.First(p => p.Name == name);
        }
    }

    public static class MetaDataManager
    {
        private static readonly Dictionary<string, EntityConfiguration> configurations = new Dictionary<string, EntityConfiguration>();

        /// <summary>
        /// Finds the entity type by full name among the loaded assemblies and parses its embedded
        /// configuration once.
        /// </summary>
        public static EntityConfiguration GetEntityConfiguration(string typeName)
        {
            lock (configurations)
            {
                EntityConfiguration configuration;
                if (!configurations.TryGetValue(typeName, out configuration))
                {
                    Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(typeName)).First(t => t != null);
                    XElement root = XDocument.Parse(type.GetCustomAttribute<EmbeddedEntityConfigurationAttribute>().Content).Root;
                    configuration = new EntityConfiguration
                    {
                        MappingName = (string)root.Attribute("mappingName"),
                        Properties = root.Element("Properties").Elements("Property").Select(p => new PropertyConfiguration
                        {
                            Name = (string)p.Attribute("name"),
                            MappingName = (string)p.Attribute("mappingName"),
                            IsPrimaryKey = (bool)p.Attribute("isPrimaryKey"),
                            IsReadOnly = (bool)p.Attribute("isReadOnly"),
                            IsQuery = (bool)p.Attribute("isQuery"),
                            IsLazyLoad = (bool)p.Attribute("isLazyLoad"),
                            QueryWhere = (string)p.Attribute("queryWhere")
                        }).ToArray()
                    };
                    configurations[typeName] = configuration;
                }
                return configuration;
            }
        }

        public static bool IsLazyLoad(string typeName, string propertyName)
        {
            return GetEntityConfiguration(typeName).GetProperty(propertyName).IsLazyLoad;
        }
    }

    public class EntityArrayList<T> : List<T> where T : Entity
    {
    }

    public abstract class Entity
    {
        private readonly HashSet<string> changedProperties = new HashSet<string>();
        private readonly HashSet<string> loadedQueries = new HashSet<string>();

        public abstract EntityConfiguration GetEntityConfiguration();
        public abstract void ReloadQueries(bool includeLazyLoadQueries);
        public abstract object[] GetPropertyValues();
        public abstract void SetPropertyValues(IDataReader reader);
        public abstract void SetPropertyValues(DataRow row);

        /// <summary>
        /// True for a row that stands in the database; Save then updates it instead of inserting.
        /// </summary>
        public bool isAttached { get; private set; }

        /// <summary>
        /// Marks the entity as stored. From here on, Save writes only the properties set after
        /// this call.
        /// </summary>
        public void Attach()
        {
            isAttached = true;
            changedProperties.Clear();
        }

        internal bool IsChanged(string propertyName)
        {
            return changedProperties.Contains(propertyName);
        }

        internal object GetPropertyValue(string propertyName)
        {
            return GetPropertyValues()[Array.FindIndex(GetEntityConfiguration().Columns, c => c.Name == propertyName)];
        }

        protected void OnPropertyChanged(string propertyName, object oldValue, object newValue)
        {
            changedProperties.Add(propertyName);
        }

        protected DateTime GetDateTime(IDataReader reader, int index)
        {
            return reader.GetDateTime(index);
        }

        protected DateTime GetDateTime(DataRow row, int index)
        {
            return Convert.ToDateTime(row[index]);
        }

        protected bool IsQueryPropertyLoaded(string propertyName)
        {
            return loadedQueries.Contains(propertyName);
        }

        protected void OnQueryOnePropertyChanged(string propertyName, object oldValue, object newValue)
        {
            loadedQueries.Add(propertyName);
        }

        /// <summary>
        /// Runs a query property's queryWhere through Gateway.Default: {Name} is a column of the
        /// returned type, @Name the value of baseEntity's property Name.
        /// </summary>
        protected object QueryOne(Type returnEntityType, string propertyName, Entity baseEntity)
        {
            var parameters = new Dictionary<string, object>();
            string sql = Regex.Replace(baseEntity.GetEntityConfiguration().GetProperty(propertyName).QueryWhere, @"\{(\w+)\}",
                m => new PropertyItem(m.Groups[1].Value, returnEntityType.FullName).ColumnName);
            sql = Regex.Replace(sql, @"@(\w+)", m => ExpressionClip.Parameter(parameters, baseEntity.GetPropertyValue(m.Groups[1].Value)));
            return Gateway.Default.Find(returnEntityType, new WhereClip(sql, parameters));
        }
    }

    /// <summary>
    /// A column handle for building conditions, orders and updates.
    /// </summary>
    public class PropertyItem
    {
        public PropertyItem(string propertyName, string entityTypeName)
            : this(propertyName, MetaDataManager.GetEntityConfiguration(entityTypeName), null, null)
        {
        }

        public PropertyItem(string propertyName, EntityConfiguration entityConfiguration, PropertyConfiguration propertyConfiguration, string aliasName)
        {
            EntityConfiguration = entityConfiguration;
            PropertyConfiguration = propertyConfiguration ?? entityConfiguration.GetProperty(propertyName);
            ColumnName = (aliasName == null ? "" : "[" + aliasName + "].") + "[" + PropertyConfiguration.MappingName + "]";
        }

        public EntityConfiguration EntityConfiguration { get; }
        public PropertyConfiguration PropertyConfiguration { get; }
        internal string ColumnName { get; }

        public static WhereClip operator ==(PropertyItem left, object right)
        {
            return left.Compare("=", right);
        }

        public static WhereClip operator !=(PropertyItem left, object right)
        {
            return left.Compare("<>", right);
        }

        public WhereClip Like(string pattern)
        {
            return Compare("LIKE", pattern);
        }

        public OrderByClip Asc
        {
            get { return new OrderByClip(ColumnName + " ASC"); }
        }

        public OrderByClip Desc
        {
            get { return new OrderByClip(ColumnName + " DESC"); }
        }

        public static explicit operator ExpressionClip(PropertyItem item)
        {
            return new ExpressionClip(item.ColumnName, new Dictionary<string, object>());
        }

        private WhereClip Compare(string op, object value)
        {
            var parameters = new Dictionary<string, object>();
            return new WhereClip(ColumnName + " " + op + " " + ExpressionClip.Parameter(parameters, value), parameters);
        }
    }

    /// <summary>
    /// A piece of SQL with its parameters.
    /// </summary>
    public class ExpressionClip
    {
        private static int parameterCount;

        internal readonly string Sql;
        internal readonly Dictionary<string, object> Parameters;

        internal ExpressionClip(string sql, Dictionary<string, object> parameters)
        {
            Sql = sql;
            Parameters = parameters;
        }

        /// <summary>
        /// Adds the value under a name no other clip uses, so that clips can be joined, and gives
        /// the name.
        /// </summary>
        internal static string Parameter(Dictionary<string, object> parameters, object value)
        {
            string name = "@p" + Interlocked.Increment(ref parameterCount);
            parameters[name] = value ?? DBNull.Value;
            return name;
        }

        internal static Dictionary<string, object> Merge(Dictionary<string, object> left, Dictionary<string, object> right)
        {
            return left.Concat(right).ToDictionary(p => p.Key, p => p.Value);
        }

        public static ExpressionClip operator +(ExpressionClip left, object right)
        {
            return left.Append("+", right);
        }

        public static ExpressionClip operator -(ExpressionClip left, object right)
        {
            return left.Append("-", right);
        }

        public static ExpressionClip operator !(ExpressionClip operand)
        {
            return new ExpressionClip("(NOT " + operand.Sql + ")", operand.Parameters);
        }

        private ExpressionClip Append(string op, object right)
        {
            var parameters = new Dictionary<string, object>(Parameters);
            return new ExpressionClip("(" + Sql + " " + op + " " + Parameter(parameters, right) + ")", parameters);
        }
    }

    public class WhereClip : ExpressionClip
    {
        public static readonly WhereClip All = new WhereClip("1 = 1", new Dictionary<string, object>());

        internal WhereClip(string sql, Dictionary<string, object> parameters) : base(sql, parameters)
        {
        }

        public static WhereClip operator &(WhereClip left, WhereClip right)
        {
            return new WhereClip("(" + left.Sql + " AND " + right.Sql + ")", Merge(left.Parameters, right.Parameters));
        }

        // Neither is ever true, so && always joins both sides through the & above.
        public static bool operator true(WhereClip clip)
        {
            return false;
        }

        public static bool operator false(WhereClip clip)
        {
            return false;
        }
    }

    public class OrderByClip
    {
        public static readonly OrderByClip Default = new OrderByClip("");

        internal readonly string Sql;

        /// <summary>
        /// An ORDER BY text such as "Hits desc"; an empty one leaves the order to the database.
        /// </summary>
        public OrderByClip(string orderBy)
        {
            Sql = orderBy;
        }
    }
}
