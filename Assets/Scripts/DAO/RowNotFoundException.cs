using System;

namespace DAO
{
	/// <summary>
	/// Thrown by the DAOData classes when Get found no row with the id it was asked for.
	/// </summary>
	[Serializable]
	public class RowNotFoundException : Exception
	{
		public RowNotFoundException(string message) : base(message) { }
	}
}
