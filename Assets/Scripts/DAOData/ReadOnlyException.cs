using System;

namespace DAOData
{
	/// <summary>
	/// Food_data and Situation_card throw a plain ReadOnlyException while importing both System.Data
	/// and DAO; a type in their own namespace is found first, so the name means this one, which is
	/// the DAO exception.
	/// </summary>
	[Serializable]
	public class ReadOnlyException : DAO.ReadOnlyException
	{
		public ReadOnlyException(string message) : base(message) { }
	}
}
