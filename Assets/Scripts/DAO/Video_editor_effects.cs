/*
 * Thin subclass of DAOData.Video_editor_effects with empty and row constructors and a Fields enum
 * of six indexed identifiers.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Video_editor_effects : DAOData.Video_editor_effects
	{
		public Video_editor_effects() : base() { }
		protected internal Video_editor_effects(DataRow dr) : base(dr) { }

		public enum Fields
		{
			Id = 0,
			Improvement = 1,
			Name = 2,
			Render_points = 3,
			Skill = 4,
			Software_version = 5
		}
	}
}
