using System;

namespace com.quavanex.alsavel.codegen.Infra.Interfaces
{
	/// <summary>
	/// Error reported with a message key of a message catalog
	/// </summary>
	public class VSDErrorException : Exception
	{
		/// <summary>
		/// Constructor for the error
		/// </summary>
		/// <param name="iCatalog">The message catalog holding the message, e.g. "IDDDesignerMsg"</param>
		/// <param name="iMessageKey">The key of the message in that catalog</param>
		public VSDErrorException(string iCatalog, string iMessageKey)
			: base(iCatalog + "." + iMessageKey)
		{
		}
	}
}
