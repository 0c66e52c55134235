/*
 * Row of the exam table; only the empty and DataRow constructors exist, so it has no id lookups or
 * concurrency option.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Exam : DAOData.Exam
	{
		public Exam() : base() { }
		protected internal Exam(DataRow dr) : base(dr) { }

		public enum Fields
		{
			Id = 0,
			Day = 1,
			Done = 2,
			Hours_study_week = 3,
			Id_savegame = 4,
			Mark = 5,
			Mom_appeared = 6,
			Mom_appeared_after = 7,
			Times_study_month = 8,
			Times_study_week = 9
		}
	}
}
