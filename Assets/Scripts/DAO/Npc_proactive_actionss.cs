/*
 * Collection of Npc_proactive_actions built from the table that
 * DAOData.Npc_proactive_actions.GetAll returns. Each load clears the list first, and a null table
 * leaves the current contents untouched.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Npc_proactive_actionss : List<Npc_proactive_actions>
	{
		protected void Load(DataRowCollection dataRows)
		{
			Clear();
			foreach (DataRow dr in dataRows)
			{
				this.Add(new Npc_proactive_actions(dr));
			}
		}

		public void GetAll()
		{
			DataTable dataTable = DAOData.Npc_proactive_actions.GetAll();
			if (dataTable != null)
				Load(dataTable.Rows);
		}
	}
}
