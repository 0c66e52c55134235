using System;

namespace DAO
{
	/// <summary>
	/// Thrown by the DAOData classes when Save found the row changed in the database since it was read (Strict concurrency).
	/// </summary>
	[Serializable]
	public class OutOfSyncException : Exception
	{
		public OutOfSyncException(string message) : base(message) { }
	}
}
