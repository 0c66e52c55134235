/*
 * Mini story record; its constructors forward unchanged to DAOData.Mini_historia, and the two
 * enums supply the concurrency mode and the field names for partial loads.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Mini_historia : DAOData.Mini_historia
	{
		public Mini_historia() : base() { }
		public Mini_historia(long id) : base(id) { }
		/// <summary>
		/// Passing a Fields list loads only the named columns.
		/// </summary>
		public Mini_historia(long id, List<Fields> fields) : base(id, fields) { }
		protected internal Mini_historia(DataRow dr) : base(dr) { }
		
		public Mini_historia(ConcurrencyOptions concurrency) : base(concurrency) { }
		public Mini_historia(long id, ConcurrencyOptions concurrency) : base(id, concurrency) { }
		public Mini_historia(long id, List<Fields> fields, ConcurrencyOptions concurrency) : base(id, fields, concurrency) { }
		protected internal Mini_historia(DataRow dr, ConcurrencyOptions concurrency) : base(dr, concurrency) { }

		public enum ConcurrencyOptions
		{
			Ignore = 0,
			Strict = 1
		}

		/// <summary>
		/// These values are what a Fields list holds.
		/// </summary>
		public enum Fields
		{
			Id = 0,
			Escenario = 1,
			Keypoint = 2,
			Probabilidad = 3,
			Level_min = 4,
			Level_max = 5,
			Render_imagen = 6,
			Item = 7,
			/// <summary>
			/// Money_positivo through Item_positivo (8 to 17) and Money_negativo through
			/// Item_negativo (18 to 27) list the same ten stats in the same order, so each positive
			/// field sits ten places before its negative partner.
			/// </summary>
			Money_positivo = 8,
			Fama_positivo = 9,
			Cansancio_positivo = 10,
			Hambre_positivo = 11,
			Motivacion_positivo = 12,
			Vida_social_positivo = 13,
			Subscriptores_positivo = 14,
			Status_subscriptores_positivo = 15,
			Nivel_amigo_positivo = 16,
			Item_positivo = 17,
			Money_negativo = 18,
			Fama_negativo = 19,
			Cansancio_negativo = 20,
			Hambre_negativo = 21,
			Motivacion_negativo = 22,
			Vida_social_negativo = 23,
			Subscriptores_negativo = 24,
			Status_subscriptores_negativo = 25,
			Nivel_amigo_negativo = 26,
			Item_negativo = 27
		}
	}
}
