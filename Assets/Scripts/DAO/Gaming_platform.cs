/*
 * Wraps DAOData.Gaming_platform as a public entity type: each of its eight constructors forwards
 * unchanged to the matching base constructor, and three static properties republish the base
 * class's table name, delimited table name and primary key name. It also declares the Fields enum
 * used to pick fields and the ConcurrencyOptions enum that the concurrency-taking constructors
 * pass down.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{	
	[Serializable]
	public class Gaming_platform : DAOData.Gaming_platform
	{
		public Gaming_platform() : base() { }
		public Gaming_platform(long id) : base(id) { }
		public Gaming_platform(long id, List<Fields> fields) : base(id, fields) { }
		protected internal Gaming_platform(DataRow dr) : base(dr) { }
		
		public Gaming_platform(ConcurrencyOptions concurrency) : base(concurrency) { }
		public Gaming_platform(long id, ConcurrencyOptions concurrency) : base(id, concurrency) { }
		public Gaming_platform(long id, List<Fields> fields, ConcurrencyOptions concurrency) : base(id, fields, concurrency) { }
		/// <summary>
		/// Used by Gaming_platforms.Load to wrap each fetched row with the list's concurrency
		/// option.
		/// </summary>
		protected internal Gaming_platform(DataRow dr, ConcurrencyOptions concurrency) : base(dr, concurrency) { }

		public static string LgTableName
		{
			get { return LayerGenTableName; }
		}
		
		public static string LgTableNameDelimited
		{
			get { return LayerGenTableNameDelimited; }
		}

		protected internal bool IsUpdate()
		{
			return _isUpdate;
		}
		
		public static string LgPrimaryKeyName
		{
			get { return LayerGenPrimaryKey; }
		}

		public enum ConcurrencyOptions
		{
			Ignore = 0,
			Strict = 1
		}

		public enum Fields
		{
			Id = 0,
			Anounce_date = 1,
			Launch_date = 2,
			Anounce_retire_date = 3,
			Retire_date = 4,
			Traction = 5,
			Price = 6,
			Name = 7,
			Image = 8,
			Is_mobile = 9,
			Digital_games = 10,
			Physical_games = 11
		}
	}
}
