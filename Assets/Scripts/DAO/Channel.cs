/*
 * Record type over DAOData.Channel. It adds a Data property that returns the object itself, so
 * callers that expect a Data member can read the record's columns directly. Channels builds
 * instances through the DataRow constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Channel : DAOData.Channel
	{
		public Channel() : base() { }
		public Channel(long id) : base(id) { }
		protected internal Channel(DataRow dr) : base(dr) { }

		/// <summary>
		/// UIVideoResult reads the record columns through channel.Data; the row is its own data.
		/// </summary>
		public Channel Data
		{
			// Returns this same instance, not a copy, so anything set through Data changes this
			// row.
			get { return this; }
		}

		/// <summary>
		/// Numbered from 0 in declaration order; the Age, Know, Seriuous and Sex groups each use
		/// suffixes 0 to 4. Inserting a member shifts every later value.
		/// </summary>
		public enum Fields
		{
			Id = 0,
			Age0 = 1,
			Age1 = 2,
			Age2 = 3,
			Age3 = 4,
			Age4 = 5,
			Creation_date = 6,
			Id_savegame = 7,
			Id_youtuber = 8,
			Know0 = 9,
			Know1 = 10,
			Know2 = 11,
			Know3 = 12,
			Know4 = 13,
			Language = 14,
			Last_video_date = 15,
			Last_video_views = 16,
			Name = 17,
			Num_videos = 18,
			Record_creativity = 19,
			Record_edition = 20,
			Record_recording = 21,
			Seriuous0 = 22,
			Seriuous1 = 23,
			Seriuous2 = 24,
			Seriuous3 = 25,
			Seriuous4 = 26,
			Sex0 = 27,
			Sex1 = 28,
			Sex2 = 29,
			Sex3 = 30,
			Sex4 = 31,
			Status = 32,
			Subscribers = 33,
			Type = 34,
			Video_needed = 35,
			Views = 36
		}
	}
}
