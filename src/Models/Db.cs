using System;
using System.Collections.Generic;
using System.Configuration;
using Npgsql;

namespace HelpDesk.Models
{
    // The site's PostgreSQL database, named by the connection string "HelpDesk" in Web.config.
    public static class Db
    {
        /// <summary>
        /// The connection comes back open, and the caller must dispose it.
        /// </summary>
        public static NpgsqlConnection Open()
        {
            var connection = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["HelpDesk"].ConnectionString);
            connection.Open();
            return connection;
        }

        /// <summary>
        /// Opens its own connection and closes it when the query ends.
        /// </summary>
        public static List<List<Dictionary<string, object>>> Query(string sql, params object[] values)
        {
            using (var connection = Open())
                return Query(connection, sql, values);
        }

        // Runs sql with values as @p0, @p1, ...; each result set comes back as its rows, each row by column name.
        public static List<List<Dictionary<string, object>>> Query(NpgsqlConnection connection, string sql, params object[] values)
        {
            using (var command = new NpgsqlCommand(sql, connection))
            {
                for (var i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("p" + i, values[i] ?? DBNull.Value);
                var results = new List<List<Dictionary<string, object>>>();
                using (var reader = command.ExecuteReader())
                {
                    // The do-while adds a list for the first result even when it has no rows, so
                    // results[0] always exists.
                    do
                    {
                        var rows = new List<Dictionary<string, object>>();
                        while (reader.Read())
                        {
                            var row = new Dictionary<string, object>();
                            for (var i = 0; i < reader.FieldCount; i++)
                                row[reader.GetName(i)] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                            rows.Add(row);
                        }
                        results.Add(rows);
                    } while (reader.NextResult());
                }
                return results;
            }
        }
    }
}
