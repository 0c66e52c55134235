/*
 * Record type over DAOData.Course_state, built from rows by Course_states.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Course_state : DAOData.Course_state
	{
		public Course_state() : base() { }
		protected internal Course_state(DataRow dr) : base(dr) { }

		/// <summary>
		/// Numbered from 0, Id first.
		/// </summary>
		public enum Fields
		{
			Id = 0,
			Course_type = 1,
			Done = 2,
			Id_savegame = 3,
			Id_youtuber = 4,
			Progress = 5
		}
	}
}
