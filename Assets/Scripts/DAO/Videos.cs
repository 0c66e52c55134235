/*
 * Holds a list of Video objects filled from DataTables returned by DAOData.Video queries. The
 * concurrency option chosen at construction is handed to every Video created, and each load
 * replaces the list's contents.
 */
using System;
using System.Collections.Generic;

namespace DAO
{
    [Serializable]
    public class Videos : List<Video>
    {
        private readonly Video.ConcurrencyOptions _concurrency;

        public Videos(Video.ConcurrencyOptions concurrency)
        {
            _concurrency = concurrency;
        }

        public Videos()
        {
            _concurrency = Video.ConcurrencyOptions.Ignore;
        }

        protected void Load(System.Data.DataRowCollection dataRows)
        {
            // Clearing first means a reload replaces earlier results instead of appending to them.
            this.Clear();
            foreach (System.Data.DataRow dr in dataRows)
            {
                this.Add(new DAO.Video(dr, _concurrency));
            }
        }

        public void GetBySqlStatement(string sql, params object[] sqlParams)
        {
            System.Data.DataTable dt = DAOData.Video.GetBySqlStatement(sql, sqlParams);
            // A null table leaves the current contents untouched instead of emptying the list.
            if (dt != null) Load(dt.Rows);
        }

        public void GetAll()
        {
            System.Data.DataTable dt = DAOData.Video.GetAll();
            if (dt != null) Load(dt.Rows);
        }
    }
}
