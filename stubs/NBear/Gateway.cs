// A stand-in for NBear.Data, the database side of the NBear ORM, written from this project's calls.
// It runs the entities' SQL on SQLite through Microsoft.Data.Sqlite, every value as a parameter.
namespace NBear.Data
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.Data.Sqlite;
    using NBear.Common;

    public class Gateway
    {
        public static Gateway Default { get; set; }

        private readonly string connectionString;

        /// <param name="connectionString">An SQLite connection string, such as "Data Source=obsaro.db".</param>
        public Gateway(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public FromSection From<T>() where T : Entity
        {
            return new FromSection(this, typeof(T));
        }

        /// <summary>
        /// The first row that matches, or null.
        /// </summary>
        public T Find<T>(WhereClip where) where T : Entity
        {
            return (T)Find(typeof(T), where);
        }

        public T Find<T>(object primaryKey) where T : Entity
        {
            return Find<T>(PrimaryKey(typeof(T)) == primaryKey);
        }

        public T[] FindArray<T>(WhereClip where, OrderByClip orderBy) where T : Entity
        {
            return Select(typeof(T), where, orderBy, -1, 0).Cast<T>().ToArray();
        }

        public int Count<T>(WhereClip where) where T : Entity
        {
            return Convert.ToInt32(Execute("SELECT COUNT(*) FROM " + Table(typeof(T)) + " WHERE " + where.Sql, where.Parameters, command => command.ExecuteScalar()));
        }

        /// <summary>
        /// Inserts an entity that is not attached, with every column but the read-only ones (the
        /// auto-numbered keys). Updates an attached one by its primary key, writing only the
        /// properties set since Attach().
        /// </summary>
        public void Save<T>(T entity) where T : Entity
        {
            EntityConfiguration configuration = entity.GetEntityConfiguration();
            object[] values = entity.GetPropertyValues();
            var parameters = new Dictionary<string, object>();
            var columns = configuration.Columns.Select((column, index) => new { column, value = values[index] })
                .Where(c => !c.column.IsReadOnly && (!entity.isAttached || entity.IsChanged(c.column.Name))).ToArray();
            if (entity.isAttached && columns.Length == 0)
            {
                return;
            }
            string sql;
            if (!entity.isAttached)
            {
                sql = "INSERT INTO " + Table(entity.GetType()) + " (" + string.Join(", ", columns.Select(c => "[" + c.column.MappingName + "]"))
                    + ") VALUES (" + string.Join(", ", columns.Select(c => ExpressionClip.Parameter(parameters, c.value))) + ")";
            }
            else
            {
                PropertyItem primaryKey = PrimaryKey(entity.GetType());
                WhereClip where = primaryKey == entity.GetPropertyValue(primaryKey.PropertyConfiguration.Name);
                sql = "UPDATE " + Table(entity.GetType()) + " SET " + string.Join(", ", columns.Select(c => "[" + c.column.MappingName + "] = " + ExpressionClip.Parameter(parameters, c.value)))
                    + " WHERE " + where.Sql;
                parameters = ExpressionClip.Merge(parameters, where.Parameters);
            }
            Execute(sql, parameters, command => command.ExecuteNonQuery());
        }

        /// <summary>
        /// Sets each property to its value; a value may be an ExpressionClip such as Hits + 1.
        /// </summary>
        public void Update<T>(PropertyItem[] properties, object[] values, WhereClip where) where T : Entity
        {
            var parameters = new Dictionary<string, object>(where.Parameters);
            var sets = new List<string>();
            for (int i = 0; i < properties.Length; i++)
            {
                var expression = values[i] as ExpressionClip;
                sets.Add(properties[i].ColumnName + " = " + (expression == null ? ExpressionClip.Parameter(parameters, values[i]) : expression.Sql));
                if (expression != null)
                {
                    parameters = ExpressionClip.Merge(parameters, expression.Parameters);
                }
            }
            Execute("UPDATE " + Table(typeof(T)) + " SET " + string.Join(", ", sets) + " WHERE " + where.Sql, parameters, command => command.ExecuteNonQuery());
        }

        public void Delete<T>(object primaryKey) where T : Entity
        {
            Delete<T>(PrimaryKey(typeof(T)) == primaryKey);
        }

        public void Delete<T>(WhereClip where) where T : Entity
        {
            Execute("DELETE FROM " + Table(typeof(T)) + " WHERE " + where.Sql, where.Parameters, command => command.ExecuteNonQuery());
        }

        internal object Find(Type type, WhereClip where)
        {
            return Select(type, where, OrderByClip.Default, 1, 0).FirstOrDefault();
        }

        /// <summary>
        /// Reads the rows with their columns in configuration order, then attaches each entity. A
        /// negative top reads every row.
        /// </summary>
        internal Entity[] Select(Type type, WhereClip where, OrderByClip orderBy, int top, int skip)
        {
            var parameters = new Dictionary<string, object>(where.Parameters);
            string sql = "SELECT " + string.Join(", ", Configuration(type).Columns.Select(c => "[" + c.MappingName + "]")) + " FROM " + Table(type)
                + " WHERE " + where.Sql + (orderBy.Sql.Length > 0 ? " ORDER BY " + orderBy.Sql : "")
                + " LIMIT " + ExpressionClip.Parameter(parameters, top) + " OFFSET " + ExpressionClip.Parameter(parameters, skip);
            return Execute(sql, parameters, command =>
            {
                var entities = new List<Entity>();
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var entity = (Entity)Activator.CreateInstance(type);
                        entity.SetPropertyValues(reader);
                        entity.Attach();
                        entities.Add(entity);
                    }
                }
                return entities.ToArray();
            });
        }

        private TResult Execute<TResult>(string sql, Dictionary<string, object> parameters, Func<SqliteCommand, TResult> run)
        {
            using (var connection = new SqliteConnection(connectionString))
            {
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    foreach (var parameter in parameters)
                    {
                        command.Parameters.AddWithValue(parameter.Key, parameter.Value);
                    }
                    return run(command);
                }
            }
        }

        private static EntityConfiguration Configuration(Type type)
        {
            return MetaDataManager.GetEntityConfiguration(type.FullName);
        }

        private static string Table(Type type)
        {
            return "[" + Configuration(type).MappingName + "]";
        }

        private static PropertyItem PrimaryKey(Type type)
        {
            EntityConfiguration configuration = Configuration(type);
            return new PropertyItem(configuration.Properties.First(p => p.IsPrimaryKey).Name, configuration, null, null);
        }
    }

    /// <summary>
    /// A query on one entity's table: From&lt;T&gt;().Where(..).OrderBy(..).ToArray&lt;T&gt;(top, skip).
    /// </summary>
    public class FromSection
    {
        private readonly Gateway gateway;
        private readonly Type type;
        private WhereClip where = WhereClip.All;
        private OrderByClip orderBy = OrderByClip.Default;

        internal FromSection(Gateway gateway, Type type)
        {
            this.gateway = gateway;
            this.type = type;
        }

        public FromSection Where(WhereClip where)
        {
            this.where = where;
            return this;
        }

        public FromSection OrderBy(OrderByClip orderBy)
        {
            this.orderBy = orderBy;
            return this;
        }

        /// <summary>
        /// At most topItemCount rows, after the first skipItemCount.
        /// </summary>
        public T[] ToArray<T>(int topItemCount, int skipItemCount) where T : Entity
        {
            return gateway.Select(type, where, orderBy, topItemCount, skipItemCount).Cast<T>().ToArray();
        }
    }
}
