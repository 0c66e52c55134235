/*
 * List of Video_editor_effects with two loaders: a caller-supplied SQL statement or the full
 * table, both fetched through DAOData.Video_editor_effects. Load clears the list and then adds one
 * entry per row, and a null table leaves the existing entries in place.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Video_editor_effectss : List<Video_editor_effects>
	{
		protected void Load(DataRowCollection dataRows)
		{
			Clear();
			foreach (DataRow dr in dataRows)
			{
				this.Add(new Video_editor_effects(dr));
			}
		}

		public void GetBySqlStatement(string sql, params object[] sqlParams)
		{
			DataTable dataTable = DAOData.Video_editor_effects.GetBySqlStatement(sql, sqlParams);
			if (dataTable != null)
				Load(dataTable.Rows);
		}

		public void GetAll()
		{
			DataTable dataTable = DAOData.Video_editor_effects.GetAll();
			if (dataTable != null)
				Load(dataTable.Rows);
		}
	}
}
