/*
 * Thin subclass of DAOData.Post_tutorial_state with empty and row constructors and a three-member
 * Fields enum.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Post_tutorial_state : DAOData.Post_tutorial_state
	{
		public Post_tutorial_state() : base() { }
		protected internal Post_tutorial_state(DataRow dr) : base(dr) { }

		public enum Fields
		{
			Id = 0,
			Id_savegame = 1,
			Step = 2
		}
	}
}
