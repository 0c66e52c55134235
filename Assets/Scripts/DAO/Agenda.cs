/*
 * Record type over DAOData.Agenda. Every constructor has a twin that also takes
 * ConcurrencyOptions, and each passes its arguments straight to the matching base constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Agenda : DAOData.Agenda
	{
		public Agenda() : base() { }
		public Agenda(long id) : base(id) { }
		protected internal Agenda(DataRow dr) : base(dr) { }
		
		/// <summary>
		/// Without an id or row; the concurrency option is handed to the base unchanged.
		/// </summary>
		public Agenda(ConcurrencyOptions concurrency) : base(concurrency) { }
		public Agenda(long id, ConcurrencyOptions concurrency) : base(id, concurrency) { }
		protected internal Agenda(DataRow dr, ConcurrencyOptions concurrency) : base(dr, concurrency) { }

		/// <summary>
		/// Two explicit values, Ignore = 0 and Strict = 1, so a default-initialized value is
		/// Ignore.
		/// </summary>
		public enum ConcurrencyOptions
		{
			Ignore = 0,
			Strict = 1
		}

		/// <summary>
		/// Ordinals run from 0 to 7 in declaration order.
		/// </summary>
		public enum Fields
		{
			Id = 0,
			Appear_day = 1,
			Day = 2,
			Extra_data = 3,
			Id_savegame = 4,
			Literal = 5,
			Notificado = 6,
			Type = 7
		}
	}
}
