/*
 * Subclass of DAOData.Video_type that forwards empty, id, id-with-fields and row constructors,
 * each also in a form that takes ConcurrencyOptions. It declares the ConcurrencyOptions and Fields
 * enums used in those signatures.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Video_type : DAOData.Video_type
	{
		public Video_type() : base() { }
		public Video_type(long id) : base(id) { }
		public Video_type(long id, List<Fields> fields) : base(id, fields) { }
		protected internal Video_type(DataRow dr) : base(dr) { }
		
		public Video_type(ConcurrencyOptions concurrency) : base(concurrency) { }
		public Video_type(long id, ConcurrencyOptions concurrency) : base(id, concurrency) { }
		public Video_type(long id, List<Fields> fields, ConcurrencyOptions concurrency) : base(id, fields, concurrency) { }
		protected internal Video_type(DataRow dr, ConcurrencyOptions concurrency) : base(dr, concurrency) { }

		/// <summary>
		/// Ignore is 0 and Strict is 1; each constructor that takes this value hands it unchanged
		/// to the matching base constructor.
		/// </summary>
		public enum ConcurrencyOptions
		{
			Ignore = 0,
			Strict = 1
		}

		public enum Fields
		{
			Id = 0,
			Name = 1,
			Channel_type = 2,
			Max_videos_per_item = 3,
			Best_sound_set = 4,
			Best_background_music = 5,
			Chroma_required = 6,
			Requires_channel_item = 7
		}
	}
}
