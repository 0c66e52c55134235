/*
 * Subclass of DAOData.Video_comment that forwards every constructor shape (empty, id, id with a
 * field list, row) in two forms, with and without a ConcurrencyOptions value. It also declares the
 * ConcurrencyOptions and Fields enums that those signatures use.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Video_comment : DAOData.Video_comment
	{
		public Video_comment() : base() { }
		public Video_comment(long id) : base(id) { }
		public Video_comment(long id, List<Fields> fields) : base(id, fields) { }
		protected internal Video_comment(DataRow dr) : base(dr) { }
		
		public Video_comment(ConcurrencyOptions concurrency) : base(concurrency) { }
		public Video_comment(long id, ConcurrencyOptions concurrency) : base(id, concurrency) { }
		public Video_comment(long id, List<Fields> fields, ConcurrencyOptions concurrency) : base(id, fields, concurrency) { }
		protected internal Video_comment(DataRow dr, ConcurrencyOptions concurrency) : base(dr, concurrency) { }

		/// <summary>
		/// Declared here and passed through the constructors to the base class; Video_comments uses
		/// Ignore unless it is given another value.
		/// </summary>
		public enum ConcurrencyOptions
		{
			Ignore = 0,
			Strict = 1
		}

		public enum Fields
		{
			Id = 0,
			Comment = 1,
			Param1 = 2,
			Param2 = 3,
			Param3 = 4,
			Id_user = 5,
			Id_savegame = 6,
			Id_video = 7,
			Karma = 8,
			Is_interest = 9
		}
	}
}
