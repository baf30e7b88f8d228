/*
 * Every call opens a new Npgsql connection from the VALRETEC connection string, binds the
 * arguments in order and reads all result rows into object arrays. Sql returns only the first
 * column of the first row.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using Npgsql;

namespace VALRETEC.Tests
{
    /// <summary>
    /// Parameterised SQL on the test database (@p0, @p1 ... are the arguments), for seeding and checking rows.
    /// </summary>
    static class TestDb
    {
        public static object[][] Rows(string sql, params object[] args)
        {
            using (var conn = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["VALRETEC"].ConnectionString))
            using (var cmd = new NpgsqlCommand(sql, conn))
            {
                conn.Open();
                for (int i = 0; i < args.Length; i++)
                    cmd.Parameters.AddWithValue("p" + i, args[i] ?? DBNull.Value);
                var rows = new List<object[]>();
                using (var reader = cmd.ExecuteReader())
                    while (reader.Read())
                    {
                        var row = new object[reader.FieldCount];
                        reader.GetValues(row);
                        rows.Add(row);
                    }
                return rows.ToArray();
            }
        }

        public static object Sql(string sql, params object[] args)
        {
            // Null when the statement returns no rows, as for an INSERT without RETURNING.
            return Rows(sql, args).FirstOrDefault()?[0];
        }
    }
}
