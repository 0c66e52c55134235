/*
 * Builds the SQLite connection string from DBPATH, read at each call.
 */
using System;

namespace DAOData
{
    public static class Universal
    {
        public static string GetConnectionString()
        {
            return "data source=" + DAO.SQL.DBPATH + ";journal mode=Memory";
        }
    }
}
