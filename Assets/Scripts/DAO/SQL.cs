using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using System.Data;
using System.Globalization;
using UnityEngine;

namespace DAO
{
    public static class SQL
    {
        public static String DBPATH = String.Empty;

        /// <summary>
        /// The placeholders {0}, {1} and so on stand for the items of sqlParams by position.
        /// Strings and dates become named parameters, null becomes NULL, and all other values are
        /// written into the SQL text as invariant-culture text.
        /// </summary>
        public static int ExecuteNonQuery(string sql, params object[] sqlParams)
        {
            int i = 0;
            // String parameters are numbered from 1 in their own sequence. For the arguments ("a",
            // 5, "b"), {0} becomes @val1, {1} becomes 5 and {2} becomes @val2.
            int j = 1;
            Dictionary<string, object> strings = new Dictionary<string, object>();
            foreach (var param in sqlParams)
            {
                if (param is string || param is DateTime)
                {
                    // A quoted '{i}' is replaced first so its quotes are dropped, because a
                    // parameter must not sit inside a string literal.
                    sql = sql.Replace("'{" + i + "}'", "@val" + j);
                    sql = sql.Replace("{" + i + "}", "@val" + j);
                    strings.Add("@val" + j, param);
                    j++;
                }
                else
                {
                    // Non-string values such as numbers are inserted as invariant-culture text,
                    // so their text does not depend on the current culture.
                    sql = sql.Replace("{" + i + "}", param == null ? "NULL" : Convert.ToString(param, CultureInfo.InvariantCulture));
                }
                i++;
            }

            // The statement runs on the shared connection, which stays open after the command is
            // disposed.
            SqliteConnection connection0 = DAO.SingletonConnection.getConnection(DAOData.Universal.GetConnectionString());

            using (SqliteCommand com = new SqliteCommand())
            {
                com.Connection = connection0;
                com.CommandType = System.Data.CommandType.Text;
                com.CommandText = sql;
                foreach (var item in strings)
                {
                    com.Parameters.AddWithValue(item.Key, item.Value);
                }
                // The return value is the number of rows affected.
                return com.ExecuteNonQuery();
            }
        }
    }
}
