/*
 * Row of the event table: every constructor hands its arguments straight to DAOData.Event, and
 * this class adds only the two enums those constructors take.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Event : DAOData.Event
	{
		public Event() : base() { }
		public Event(long id) : base(id) { }
		public Event(long id, List<Fields> fields) : base(id, fields) { }
		protected internal Event(DataRow dr) : base(dr) { }
		
		public Event(ConcurrencyOptions concurrency) : base(concurrency) { }
		public Event(long id, ConcurrencyOptions concurrency) : base(id, concurrency) { }
		public Event(long id, List<Fields> fields, ConcurrencyOptions concurrency) : base(id, fields, concurrency) { }
		protected internal Event(DataRow dr, ConcurrencyOptions concurrency) : base(dr, concurrency) { }

		public enum ConcurrencyOptions
		{
			Ignore = 0,
			Strict = 1
		}

		/// <summary>
		/// Lists of these values pick which columns the partial-load constructors read.
		/// </summary>
		public enum Fields
		{
			Id = 0,
			Id_savegame = 1,
			Day = 2,
			Cost = 3,
			Payed = 4,
			Friends_ids = 5,
			Name = 6,
			Id_event = 7,
			Dresscode = 8,
			Assisted = 9,
			Dresscode_color = 10,
			Read = 11,
			/// <summary>
			/// Param1 carries the event's parameter, which Actes reads as a console or game id.
			/// </summary>
			Param1 = 12,
			Is_game = 13
		}
	}
}
