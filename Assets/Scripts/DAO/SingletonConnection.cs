/*
 * Lazily opens one shared SQLite connection on the first request and returns it after that, so
 * later calls ignore their connection string even if it differs.
 */
using Mono.Data.Sqlite;
using UnityEngine;

namespace DAO
{
    public static class SingletonConnection
    {
        public static SqliteConnection connection = null;

        public static SqliteConnection getConnection(string connect_string)
        {
            if (connection == null)
            {
                Debug.Log("Open connection " + connect_string);
                connection = new Mono.Data.Sqlite.SqliteConnection(connect_string);
                connection.Open();
            }
            return connection;
        }
    }
}
