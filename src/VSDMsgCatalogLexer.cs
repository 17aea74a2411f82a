using System;
using System.Collections.Generic;
using System.Text;

namespace com.quavanex.alsavel.codegen.Infra.Interfaces
{
	/// <summary>
	/// Splits the text of a message catalog or resource file into tokens, in file order
	/// </summary>
	public static class VSDMsgCatalogLexer
	{
		/// <summary>
		/// Each "\n" gives a line break token; other white space between tokens is skipped. A comment runs from "//"
		/// to the line end, a string from '"' to the next unescaped '"', and an identifier up to the next white space,
		/// '=', ';' or '"'.
		/// </summary>
		/// <param name="iContent">The text of the file</param>
		public static List<VSDResourceToken> ParseResourceFile(string iContent)
		{
			List<VSDResourceToken> lTokens = new List<VSDResourceToken>();
			int i = 0;
			while (i < iContent.Length)
			{
				char lChar = iContent[i];
				if (lChar == '\n')
				{
					lTokens.Add(new VSDResourceToken(VSDResourceTokenType.LineBreak, "\n"));
					i++;
				}
				else if (Char.IsWhiteSpace(lChar))
				{
					i++;
				}
				else if (lChar == '/' && i + 1 < iContent.Length && iContent[i + 1] == '/')
				{
					int lLineEnd = iContent.IndexOf('\n', i);
					if (lLineEnd < 0)
						lLineEnd = iContent.Length;
					string lComment = iContent.Substring(i + 2, lLineEnd - i - 2).TrimEnd('\r');
					lTokens.Add(new VSDResourceToken(VSDResourceTokenType.Comment, lComment));
					i = lLineEnd;
				}
				else if (lChar == '=')
				{
					lTokens.Add(new VSDResourceToken(VSDResourceTokenType.Equal, "="));
					i++;
				}
				else if (lChar == ';')
				{
					lTokens.Add(new VSDResourceToken(VSDResourceTokenType.Semicolon, ";"));
					i++;
				}
				else if (lChar == '\"')
				{
					StringBuilder lValue = new StringBuilder();
					i++;
					while (i < iContent.Length && iContent[i] != '\"')
					{
						// An escaped quote stands for a quote; any other backslash is kept with the character after it
						if (iContent[i] == '\\' && i + 1 < iContent.Length)
						{
							if (iContent[i + 1] != '\"')
								lValue.Append('\\');
							i++;
						}
						lValue.Append(iContent[i]);
						i++;
					}
					if (i >= iContent.Length)
						throw new VSDErrorException("IDDDesignerMsg", "InvalidResourceFile");
					lTokens.Add(new VSDResourceToken(VSDResourceTokenType.String, lValue.ToString()));
					i++;
				}
				else
				{
					int lStart = i;
					while (i < iContent.Length && !Char.IsWhiteSpace(iContent[i]) && "=;\"".IndexOf(iContent[i]) < 0)
						i++;
					lTokens.Add(new VSDResourceToken(VSDResourceTokenType.Identifier, iContent.Substring(lStart, i - lStart)));
				}
			}
			return lTokens;
		}
	}
}
