/*
 * Record type over DAOData.Narrativa_pasos, built from rows by Narrativa_pasoss.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Narrativa_pasos : DAOData.Narrativa_pasos
	{
		public Narrativa_pasos() : base() { }
		protected internal Narrativa_pasos(DataRow dr) : base(dr) { }

		/// <summary>
		/// Ordinals run from 0 to 4.
		/// </summary>
		public enum Fields
		{
			Id = 0,
			Completado = 1,
			Id_savegame = 2,
			Paso = 3,
			Time = 4
		}
	}
}
