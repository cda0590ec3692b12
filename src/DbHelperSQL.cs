/*
 * Runs parameterized SQL against a SQLite database for the data layer. Each public call builds a
 * fresh connection from connectionString and runs the schema script on it. It then binds
 * positional @0, @1… parameters and either reads a DataTable, counts changed rows inside a
 * transaction, or tests for any row. No connection outlives a call, so a new connectionString
 * takes effect on the next call.
 */
using System;
using System.Data;
using System.IO;
using Microsoft.Data.Sqlite;

namespace ExchangeDAL
{
    /// <summary>
    /// SQLite 数据访问帮助类: each call opens its own connection and creates missing tables from schema.sql
    /// </summary>
    public static class DbHelperSQL
    {
        /// <summary>
        /// Read anew on every call, so assigning it redirects all later calls to another database
        /// file.
        /// </summary>
        public static string connectionString = "Data Source=exchange.db";

        private static readonly string schema = new StreamReader(typeof(DbHelperSQL).Assembly.GetManifestResourceStream("schema.sql")).ReadToEnd();

        private static SqliteCommand Command(string SQLString, object[] values)
        {
            var connection = new SqliteConnection(connectionString);
            connection.Open();
            // Runs before every statement, so a brand-new or empty file has its tables before the
            // caller's SQL touches them.
            new SqliteCommand(schema, connection).ExecuteNonQuery();
            var command = new SqliteCommand(SQLString, connection);
            for (int i = 0; i < values.Length; i++)
            {
                // Parameters are named by position, so the SQL refers to values[0] as @0; a null
                // value is bound as SQL NULL.
                command.Parameters.AddWithValue("@" + i, values[i] ?? DBNull.Value);
            }
            return command;
        }

        public static DataTable Query(string SQLString, params object[] values)
        {
            using (var command = Command(SQLString, values))
            using (command.Connection)
            using (var reader = command.ExecuteReader())
            {
                var table = new DataTable();
                // Load reads every row before the usings dispose the reader, connection and
                // command, so the table stays usable afterwards.
                table.Load(reader);
                return table;
            }
        }

        public static int ExecuteSql(string SQLString, params object[] values)
        {
            using (var command = Command(SQLString, values))
            using (command.Connection)
            using (command.Transaction = command.Connection.BeginTransaction())
            {
                // If this throws, the uncommitted transaction is disposed and rolled back, so a
                // multi-statement command leaves no partial change.
                int rows = command.ExecuteNonQuery();
                command.Transaction.Commit();
                return rows;
            }
        }

        public static bool Exists(string SQLString, params object[] values)
        {
            return Query(SQLString, values).Rows.Count > 0;
        }
    }
}
