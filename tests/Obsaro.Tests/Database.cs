/*
 * Gives each test its own SQLite file under the temp folder. The constructor builds the tables
 * from schema.sql and points the shared Gateway.Default at that file, and Dispose removes it. The
 * helpers run raw SQL, make fixed timestamps and post topics through the service.
 */
using System;
using System.IO;
using Microsoft.Data.Sqlite;
using NBear.Data;
using Obsaro.Entities;
using Obsaro.ServiceImpls;
using Xunit;

// MessageService uses the one Gateway.Default, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Obsaro.Tests
{
    /// <summary>
    /// Each test gets a new database made from schema.sql, as the example makes it.
    /// </summary>
    public abstract class Database : IDisposable
    {
        protected readonly MessageService service = new MessageService();
        /// <summary>
        /// A GUID name keeps each test's file separate, and field initializers run before the
        /// constructor body, so the path is ready when Sql first uses it.
        /// </summary>
        private readonly string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");

        protected Database()
        {
            // Opening the connection creates the file, so the schema is in place before the
            // gateway is pointed at it.
            Sql(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "schema.sql")));
            Gateway.Default = new Gateway("Data Source=" + file);
        }

        protected void Sql(string sql)
        {
            using (var connection = new SqliteConnection("Data Source=" + file))
            {
                connection.Open();
                var command = connection.CreateCommand();
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
        }

        protected static DateTime Day(int day)
        {
            // The month and time are fixed so that tests can compare timestamps exactly, which
            // means day must be a valid day of that month.
            return new DateTime(2026, 1, day, 10, 30, 0);
        }

        protected void Topic(int catalog, int cls, string title, string user = "ann", int hits = 0, int day = 1)
        {
            // The content is made from the title, so "a" gives "a text". The tests assume that
            // topics get ids 1, 2 and so on, in the order of these calls.
            service.insert_Content(new Lists { Catalog = catalog, Class = cls, _Title = title, _Content = title + " text", UserName = user, Hits = hits, _Date = Day(day) });
        }

        public void Dispose()
        {
            // Clearing the pooled connections releases the file so that File.Delete can remove it.
            SqliteConnection.ClearAllPools();
            File.Delete(file);
        }
    }
}
