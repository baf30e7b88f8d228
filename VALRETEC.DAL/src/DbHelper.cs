/*
 * Runs SQL against PostgreSQL through Npgsql, and each public call without a connection opens its
 * own connection and transaction. Arguments bind in order to @p0, @p1 and so on, after Command
 * converts enums to integers and other objects to JSON. Read maps result rows onto objects by
 * column name. The connection extension methods let several statements share the connection and
 * transaction that Run provides.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Npgsql;

namespace VALRETEC.DAL
{
    /// <summary>
    /// 数据库访问。连接字符串取自 connectionStrings 中的 "VALRETEC"；SQL 里的 @p0、@p1… 依次对应参数 args。
    /// </summary>
    internal static class DbHelper
    {
        /// <summary>
        /// 在一个事务里执行，正常返回时提交。
        /// </summary>
        public static T Run<T>(Func<NpgsqlConnection, T> func)
        {
            // Each call opens a new connection, so separate Run calls never share a transaction.
            using (var conn = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["VALRETEC"].ConnectionString))
            {
                conn.Open();
                using (var tran = conn.BeginTransaction())
                {
                    var result = func(conn);
                    // Commit happens only if func returns; if it throws, the transaction is
                    // disposed uncommitted and its work is rolled back.
                    tran.Commit();
                    return result;
                }
            }
        }

        public static void Run(Action<NpgsqlConnection> action)
        {
            // The 0 only fits the generic overload and is discarded.
            Run(conn => { action(conn); return 0; });
        }

        /// <summary>
        /// Used inside Run, so the statement runs within the caller's open transaction.
        /// </summary>
        public static int Execute(this NpgsqlConnection conn, string sql, params object[] args)
        {
            using (var cmd = Command(conn, sql, args))
                return cmd.ExecuteNonQuery();
        }

        public static int Execute(string sql, params object[] args)
        {
            return Run(conn => conn.Execute(sql, args));
        }

        public static T Scalar<T>(string sql, params object[] args)
        {
            return Run(conn =>
            {
                using (var cmd = Command(conn, sql, args))
                    return (T)ToType(cmd.ExecuteScalar(), typeof(T));
            });
        }

        public static T[] Query<T>(this NpgsqlConnection conn, string sql, Func<IDataRecord, T> read, params object[] args)
        {
            var list = new List<T>();
            using (var cmd = Command(conn, sql, args))
            using (var reader = cmd.ExecuteReader())
                while (reader.Read())
                    list.Add(read(reader));
            // Rows are buffered, so the reader is closed before the array is returned.
            return list.ToArray();
        }

        public static T[] Query<T>(this NpgsqlConnection conn, string sql, params object[] args)
        {
            return conn.Query(sql, Read<T>, args);
        }

        public static T[] Query<T>(string sql, params object[] args)
        {
            return Run(conn => conn.Query<T>(sql, args));
        }

        /// <summary>
        /// 读取一行：简单类型取第一列；其它类型按列名（不分大小写）给同名属性赋值，空值不赋。
        /// 整数列赋给枚举；文本列赋给非文本属性时按 JSON 解析，只读属性则填充其现有对象。
        /// </summary>
        public static T Read<T>(IDataRecord record)
        {
            var type = typeof(T);
            // Strings, numbers and enums come from the first column only; other columns are
            // ignored.
            if (type == typeof(string) || type.IsValueType)
                return (T)ToType(record.GetValue(0), type);
            var item = Activator.CreateInstance<T>();
            for (int i = 0; i < record.FieldCount; i++)
            {
                // Matching ignores case because PostgreSQL folds unquoted identifiers to lower
                // case, so a column "customerid" still fills CustomerID. Columns with no matching
                // property are skipped.
                var property = type.GetProperty(record.GetName(i), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (property == null || record.IsDBNull(i))
                    continue;
                var value = record.GetValue(i);
                if (value is string && property.PropertyType != typeof(string))
                {
                    if (property.CanWrite)
                        property.SetValue(item, JsonConvert.DeserializeObject((string)value, property.PropertyType));
                    else
                        JsonConvert.PopulateObject((string)value, property.GetValue(item));
                }
                else if (property.CanWrite)
                {
                    // Here ToType converts the database value to the property type, including
                    // nullable and enum types.
                    property.SetValue(item, ToType(value, property.PropertyType));
                }
            }
            return item;
        }

        /// <summary>
        /// 参数名列表 "@p0, @p1, …"，共 <paramref name="count"/> 个。
        /// </summary>
        public static string Parameters(int count)
        {
            // Parameters(3) gives "@p0, @p1, @p2"; a count of 0 gives an empty string.
            return string.Join(", ", Enumerable.Range(0, count).Select(i => "@p" + i));
        }

        /// <summary>
        /// 对象中与各列同名的属性值，依次作为参数。
        /// </summary>
        public static IEnumerable<object> Values<T>(T item, string[] columns)
        {
            // GetProperty here matches public properties by exact, case-sensitive name, so each
            // column name must be spelled the same as its property.
            return columns.Select(c => typeof(T).GetProperty(c).GetValue(item));
        }

        static object ToType(object value, Type type)
        {
            if (value == null || value is DBNull)
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            // int? is unwrapped to int, so a long 5 from the database becomes an int 5 instead of
            // failing on Nullable.
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsEnum ? Enum.ToObject(type, value) : Convert.ChangeType(value, type);
        }

        /// <summary>
        /// 枚举存为整数；字典等对象存为 JSON 文本。
        /// </summary>
        static NpgsqlCommand Command(NpgsqlConnection conn, string sql, object[] args)
        {
            var cmd = new NpgsqlCommand(sql, conn);
            for (int i = 0; i < args.Length; i++)
            {
                var value = args[i];
                // Enums are stored as int, which matches how Read turns integer columns back into
                // enums.
                if (value is Enum)
                    value = Convert.ToInt32(value);
                else if (value != null && !(value is string || value is ValueType || value is Array))
                    value = JsonConvert.SerializeObject(value);
                // The name "p" + i matches @p0… in the SQL, and null is sent as DBNull.
                cmd.Parameters.AddWithValue("p" + i, value ?? DBNull.Value);
            }
            return cmd;
        }
    }
}
