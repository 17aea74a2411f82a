namespace com.quavanex.alsavel.codegen.Infra.Interfaces
{
	/// <summary>
	/// Kinds of tokens found in a resource file
	/// </summary>
	public enum VSDResourceTokenType
	{
		LineBreak,
		Comment,
		Identifier,
		Equal,
		String,
		Semicolon
	}
}
