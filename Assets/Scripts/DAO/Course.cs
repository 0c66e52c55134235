/*
 * Record type over DAOData.Course. Its only constructor takes a DataRow and is reachable only
 * within the assembly or from subclasses.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Course : DAOData.Course
	{
		protected internal Course(DataRow dr) : base(dr) { }

		/// <summary>
		/// Ordinals run from 0 to 11 in declaration order.
		/// </summary>
		public enum Fields
		{
			Id = 0,
			Audio = 1,
			Days = 2,
			Edition = 3,
			Effects = 4,
			Interpret = 5,
			Level_stars = 6,
			Prerequisite = 7,
			Price = 8,
			RequiredLevel = 9,
			Script = 10,
			Type = 11
		}
	}
}
