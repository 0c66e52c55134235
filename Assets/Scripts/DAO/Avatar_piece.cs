/*
 * Record type over DAOData.Avatar_piece. Avatar_pieces builds instances through the DataRow
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Avatar_piece : DAOData.Avatar_piece
	{
		public Avatar_piece() : base() { }
		protected internal Avatar_piece(DataRow dr) : base(dr) { }

		/// <summary>
		/// Numbered from 0, Id first, the rest in alphabetical order.
		/// </summary>
		public enum Fields
		{
			Id = 0,
			Color = 1,
			Default_color = 2,
			Default_type = 3,
			Default_variation = 4,
			Enum_type = 5,
			Id_savegame = 6,
			Id_youtuber = 7,
			Type = 8,
			Variation = 9
		}
	}
}
