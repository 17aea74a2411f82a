namespace com.quavanex.alsavel.codegen.Infra.Interfaces
{
	/// <summary>
	/// A token of a resource file: its kind, and its text for comments, identifiers and strings
	/// </summary>
	public class VSDResourceToken
	{
		VSDResourceTokenType _tokenType;
		string _data;

		public VSDResourceTokenType TokenType { get { return _tokenType; } }
		public string Data { get { return _data; } }

		public VSDResourceToken(VSDResourceTokenType iTokenType, string iData)
		{
			_tokenType = iTokenType;
			_data = iData;
		}
	}
}
