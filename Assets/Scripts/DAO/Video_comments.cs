/*
 * List of Video_comment loaded by an SQL statement or a full-table query through
 * DAOData.Video_comment. Every entry is built with the ConcurrencyOptions value fixed when the
 * list was constructed.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Video_comments : List<Video_comment>
	{
		/// <summary>
		/// Set once by a constructor, Ignore by default, and handed to each Video_comment that Load
		/// creates.
		/// </summary>
		private readonly Video_comment.ConcurrencyOptions _concurrency; 

		public Video_comments(Video_comment.ConcurrencyOptions concurrency)
		{
			_concurrency = concurrency; 
		}
		
		public Video_comments()
		{
			_concurrency = Video_comment.ConcurrencyOptions.Ignore; 
		}

		protected void Load(DataRowCollection dataRows)
		{
			Clear();
			foreach (DataRow dr in dataRows)
			{
				this.Add(new Video_comment(dr, _concurrency));
			}
		}

		public void GetBySqlStatement(string sql, params object[] sqlParams)
		{
			DataTable dataTable = DAOData.Video_comment.GetBySqlStatement(sql, sqlParams);
			if (dataTable != null)
				Load(dataTable.Rows);
		}

		public void GetAll()
		{
			DataTable dataTable = DAOData.Video_comment.GetAll();
			if (dataTable != null)
				Load(dataTable.Rows);
		}
	}
}
