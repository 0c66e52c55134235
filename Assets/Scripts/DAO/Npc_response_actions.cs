/*
 * List of Npc_response_action filled by GetAll. It fetches the whole table through
 * DAOData.Npc_response_action and rebuilds the list with one entry per row, doing nothing when the
 * result is null.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Npc_response_actions : List<Npc_response_action>
	{
		protected void Load(DataRowCollection dataRows)
		{
			Clear();
			foreach (DataRow dr in dataRows)
			{
				this.Add(new Npc_response_action(dr));
			}
		}

		public void GetAll()
		{
			DataTable dataTable = DAOData.Npc_response_action.GetAll();
			if (dataTable != null)
				Load(dataTable.Rows);
		}
	}
}
