using System;

namespace DAO
{
	/// <summary>
	/// Thrown by the DAOData classes when Save was called on an object loaded with only some of its columns.
	/// </summary>
	[Serializable]
	public class ReadOnlyException : Exception
	{
		public ReadOnlyException(string message) : base(message) { }
	}
}
