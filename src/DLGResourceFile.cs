/*
 * Models a message-catalog resource file as an ordered list of items (blank lines, comments and
 * key/value entries) together with a dictionary that finds entries by key. DLGResourcePersistence
 * builds that model from the lexer's tokens and writes it back as text, keeping blank lines and
 * comments in their places. An entry whose last dotted key segment is a known Nls or Rsc resource
 * name becomes a DLGResourceDialogValue, split into widget path and property. Key changes go
 * through DLGResourceFile.RenameItemWithKey so the dictionary and the entry's key stay in step.
 */
using System;
using System.Collections.Generic;
using System.Text;
using com.quavanex.alsavel.codegen.Infra.Interfaces;

namespace com.quavanex.alsavel.codegen.Dialog.Interfaces
{
	public abstract class DLGResourceItem
	{
		bool _enabled = true;
		public bool Enabled { get { return _enabled; } set { _enabled = value; } }
	}

	public class DLGResourceComment : DLGResourceItem
	{
		string _comment;

		public string Comment { get { return _comment; } }

		public DLGResourceComment(string iComment)
		{
			_comment = iComment;
		}
	}

	/// <summary>
	/// A "key = value" entry; code outside this file changes its key through
	/// DLGResourceFile.RenameItemWithKey.
	/// </summary>
	public class DLGResourceKey : DLGResourceItem
	{
		string _key;
		string _value;

		public virtual string Key { get { return _key; } }
		/// <summary>
		/// The base version changes only the stored key; the owning file's lookup dictionary keeps
		/// the old key unless RenameItemWithKey drives the change.
		/// </summary>
		internal virtual void UpdateKeyName(string iNewKey)
		{
			_key = iNewKey;
		}
		public string Value { get { return _value; } set { _value = value; } }

		public DLGResourceKey(string iKey)
		{
			_key = iKey;
		}
	}

	public class DLGResourceDialogValue : DLGResourceKey
	{
		string _property;
		string _widgetPath;

		public string Property { get { return _property; } }
		public string WidgetPath { get { return _widgetPath; } }

		public override string Key
		{
			get
			{
				return base.Key;
			}
		}

		internal override void UpdateKeyName(string iNewKey)
		{
			base.UpdateKeyName(iNewKey);
			UpdateKeyData();
		}

		/// <summary>
		/// Splits at the last dot: "Frame.OK.Title" gives widget path "Frame.OK" and property
		/// "Title", while "Title" alone gives an empty widget path and property "Title".
		/// </summary>
		private void UpdateKeyData()
		{
			string lResourceName = this.Key;
			if (!lResourceName.Contains("."))
			{
				_widgetPath = "";
				_property = lResourceName;
			}
			else
			{
				int lIndex = lResourceName.LastIndexOf(".");
				_widgetPath = lResourceName.Substring(0, lIndex);
				_property = lResourceName.Substring(lIndex + 1);
			}
		}

		public DLGResourceDialogValue(string iKey)
			: base(iKey)
		{
			UpdateKeyData();
		}
	}

	public class DLGResourceFile
	{
		/// <summary>
		/// Points each key at the latest entry added or renamed under it; _items keeps duplicate
		/// keys while this map holds one entry per key.
		/// </summary>
		Dictionary<String, DLGResourceKey> _itemsWithKey;
		List<DLGResourceItem> _items;

		/// <summary>
		/// Hands out a fresh enumerator over the live list; adding or removing items while it is in
		/// use makes its next MoveNext throw.
		/// </summary>
		public List<DLGResourceItem>.Enumerator Items { get { return _items.GetEnumerator(); } }

		public void AddItem(DLGResourceItem iItem)
		{
			_items.Add(iItem);
			if (iItem is DLGResourceKey)
			{
				DLGResourceKey lKey = (DLGResourceKey)iItem;
				// The indexer overwrites, so a repeated key replaces the earlier lookup entry
				// instead of throwing as Add would.
				_itemsWithKey[lKey.Key] = lKey;
			}
		}
		public void RemoveItem(DLGResourceItem iItem)
		{
			_items.Remove(iItem);
			if (iItem is DLGResourceKey)
			{
				DLGResourceKey lKey = (DLGResourceKey)iItem;
				_itemsWithKey.Remove(lKey.Key);
			}
		}

		/// <summary>
		/// The old key is removed before UpdateKeyName because afterwards Key already returns the
		/// new name; an entry already stored under the new name loses its lookup slot. The item's
		/// position in _items is unchanged.
		/// </summary>
		public void RenameItemWithKey(DLGResourceKey iItem, string iNewKeyName)
		{
			_itemsWithKey.Remove(iItem.Key);
			iItem.UpdateKeyName(iNewKeyName);
			_itemsWithKey[iNewKeyName] = iItem;
		}

		public DLGResourceKey GetResourceItemWithKey(string iKey)
		{
			DLGResourceKey lResult;
			if (_itemsWithKey.TryGetValue(iKey, out lResult))
				return lResult;
			// An absent key yields null rather than throwing.
			return null;
		}

		public DLGResourceFile()
		{
			_items = new List<DLGResourceItem>();
			_itemsWithKey = new Dictionary<string, DLGResourceKey>();
		}

		/// <summary>
		/// The resource file may contain the same key several times.
		/// To allow a user to reset the value of a key to a new value, we rename the original key "<iKey>" to "<iKey>.Backup"
		/// </summary>
		/// <param name="iKey">The key for which to create a backup if it exists</param>
		public void SecureKey(string iKey)
		{
			// Renaming changes neither _items nor its order, so the foreach can keep going. Each
			// matching entry gets the same new key: "Dlg.Title" becomes "Dlg.Title.Backup", and a
			// DLGResourceDialogValue then has property "Backup" and widget path "Dlg.Title".
			foreach (DLGResourceItem lItem in _items)
			{
				if (lItem is DLGResourceKey)
				{
					DLGResourceKey lKey = (DLGResourceKey)lItem;
					if (lKey.Key == iKey)
					{
						RenameItemWithKey(lKey, iKey + ".Backup");
					}
				}
			}
		}
	}

	/// <summary>
	/// Stands for one empty output line.
	/// </summary>
	public class DLGResourceLineBreak : DLGResourceItem
	{

	}

	public enum DLGResourceFileType
	{
		CATNls,
		CATRsc
	}

	public class DLGResourcePersistence
	{
		/// <summary>
		/// Nls resource names and property names are identical, which is why the two Nls
		/// conversions below return their input unchanged.
		/// </summary>
		static string[] _NlsResources = { "Accelerator", "Help", "LongHelp", "ShortHelp", "Title" };
		static string[] _NlsProperties = { "Accelerator", "Help", "LongHelp", "ShortHelp", "Title" };
		/// <summary>
		/// The Rsc arrays are parallel: index i of one matches index i of the other, so "IconSel"
		/// pairs with "IconSelected".
		/// </summary>
		static string[] _RscResources = { "Icon", "IconSel", "IconFocus" };
		static string[] _RscProperties = { "IconNormal", "IconSelected", "IconFocussed" };

		/// <summary>
		/// These getters return the static arrays themselves, so writing into one changes every
		/// later lookup.
		/// </summary>
		public static string[] NlsResources
		{
			get { return _NlsResources; }
		}

		public static string[] NlsProperties
		{
			get { return _NlsProperties; }
		}

		public static string[] RscResources
		{
			get { return _RscResources; }
		}

		public static string[] RscProperties
		{
			get { return _RscProperties; }
		}

		public static string NlsResourceToProperty(string iResourceName)
		{
			return iResourceName;
		}

		public static string NlsPropertyToResource(string iPropertyName)
		{
			return iPropertyName;
		}

		public static string RscResourceToProperty(string iResourceName)
		{
			// Linear search by index; "IconSel" gives "IconSelected", and a name not in the table
			// gives null.
			for (int i = 0; i < _RscResources.Length; ++i)
			{
				if (_RscResources[i] == iResourceName)
					return _RscProperties[i];
			}
			return null;
		}

		public static string RscPropertyToResource(string iPropertyName)
		{
			for (int i = 0; i < _RscProperties.Length; ++i)
			{
				if (_RscProperties[i] == iPropertyName)
					return _RscResources[i];
			}
			return null;
		}

		/// <summary>
		/// Returns if a given resource name is a valid resource name for a property supported by the Dialog Design
		/// </summary>
		public static bool IsNlsProperties(string iPropertyName)
		{
			// Compares property names exactly and case-sensitively; for Nls these equal the
			// resource names.
			for (int i = 0; i < _NlsProperties.Length; ++i)
			{
				if (_NlsProperties[i] == iPropertyName)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Returns if a given resource name is a valid resource name for a property supported by the Dialog Design
		/// </summary>
		public static bool IsRscProperties(string iPropertyName)
		{
			// Checks property names such as "IconNormal", not resource names such as "Icon".
			for (int i = 0; i < _RscProperties.Length; ++i)
			{
				if (_RscProperties[i] == iPropertyName)
					return true;
			}
			return false;
		}

		public static DLGResourceFile LoadCATNlsFile(string iContent)
		{
			return LoadResourceFile(iContent, DLGResourceFileType.CATNls);
		}

		public static DLGResourceFile LoadCATRscFile(string iContent)
		{
			return LoadResourceFile(iContent, DLGResourceFileType.CATRsc);
		}

		/// <summary>
		/// Accepts comments, blank lines and declarations of the form identifier = "string"; with
		/// line breaks allowed between the parts. Any other token, or tokens running out inside a
		/// declaration, raises VSDErrorException. Line breaks are only counted here and become
		/// DLGResourceLineBreak items when a comment or declaration follows, so breaks after the
		/// last item are dropped.
		/// </summary>
		private static DLGResourceFile LoadResourceFile(string iContent, DLGResourceFileType iFileType)
		{
			List<VSDResourceToken> lTokens = VSDMsgCatalogLexer.ParseResourceFile(iContent);
			DLGResourceFile lResourceFile = new DLGResourceFile();

			List<VSDResourceToken>.Enumerator lEnumerator = lTokens.GetEnumerator();
			int lLineJumps = 0;
			while (lEnumerator.MoveNext())
			{
				VSDResourceToken lCurrentToken = lEnumerator.Current;
				if (lCurrentToken.TokenType == VSDResourceTokenType.LineBreak)
				{
					// Reached and end of line
					lLineJumps++;
				}
				else if (lCurrentToken.TokenType == VSDResourceTokenType.Comment)
				{
					// Reached a comment
					// 1 newline was already encountered in the last Token Type Linebreak !
					for (int i = 0; i < lLineJumps; ++i)
					{
						lResourceFile.AddItem(new DLGResourceLineBreak());
					}
					lLineJumps = 0;
					lResourceFile.AddItem(new DLGResourceComment(lCurrentToken.Data));
					// Skips the token after the comment without inspecting it, so the line break
					// ending the comment line is not counted; SaveResourceFile writes that break
					// itself after each comment.
					lEnumerator.MoveNext();
				}
				else if (lCurrentToken.TokenType == VSDResourceTokenType.Identifier)
				{
					// Reached a ResourceKey declaration
					for (int i = 0; i < lLineJumps; ++i)
					{
						lResourceFile.AddItem(new DLGResourceLineBreak());
					}
					lLineJumps = 0;
					string lFullResourceName = lCurrentToken.Data;
					// Afterwards the next MoveNext lands on the first token that is not a line
					// break, or returns false at the end.
					IgnoreLineBreaks(ref lEnumerator);
					if (!lEnumerator.MoveNext())
						throw new VSDErrorException("IDDDesignerMsg", "InvalidResourceFile");
					if (lEnumerator.Current.TokenType != VSDResourceTokenType.Equal)
						throw new VSDErrorException("IDDDesignerMsg", "InvalidResourceFile");
					IgnoreLineBreaks(ref lEnumerator);

					if (!lEnumerator.MoveNext())
						throw new VSDErrorException("IDDDesignerMsg", "InvalidResourceFile");
					if (lEnumerator.Current.TokenType != VSDResourceTokenType.String)
						throw new VSDErrorException("IDDDesignerMsg", "InvalidResourceFile");
					string lResourceValue = lEnumerator.Current.Data;

					IgnoreLineBreaks(ref lEnumerator);
					if (!lEnumerator.MoveNext())
						throw new VSDErrorException("IDDDesignerMsg", "InvalidResourceFile");
					if (lEnumerator.Current.TokenType != VSDResourceTokenType.Semicolon)
						throw new VSDErrorException("IDDDesignerMsg", "InvalidResourceFile");
					// Attempt to go past the line break after the last ; if there is one

					List<VSDResourceToken>.Enumerator lEnumeratorBackup = lEnumerator;
					// List enumerators are structs, so the copy above saves the position and
					// assigning it back rewinds one token. Only one line break after the semicolon
					// is consumed, since SaveResourceFile writes it again after each entry.
					if (lEnumerator.MoveNext())
					{
						if (lEnumerator.Current.TokenType != VSDResourceTokenType.LineBreak)
						{
							lEnumerator = lEnumeratorBackup;
						}
						// Otherwise the line break is consumed
					}

					string[] lResourceNames = lFullResourceName.Split('.');
					if (lResourceNames == null || lResourceNames.Length == 0)
						throw new VSDErrorException("IDDDesignerMsg", "InvalidResourceFile");
					// Only the last dotted segment decides the entry type: "Frame.OK.Title" is
					// checked as "Title".
					string lResourceName = lResourceNames[lResourceNames.Length - 1];
					string[] lValidResources = null;
					// Any file type other than CATNls is checked against the Rsc names.
					if (iFileType == DLGResourceFileType.CATNls)
					{
						lValidResources = NlsResources;
					}
					else
					{
						lValidResources = RscResources;
					}
					bool lValidResource = false;
					foreach (string lValidResourceName in lValidResources)
					{
						if (lValidResourceName == lResourceName)
						{
							lValidResource = true;
							break;
						}
					}
					DLGResourceKey lNewResourceKey = null;
					if (lValidResource)
					{
						lNewResourceKey = new DLGResourceDialogValue(lFullResourceName);
					}
					else
					{
						lNewResourceKey = new DLGResourceKey(lFullResourceName);
					}
					lNewResourceKey.Value = lResourceValue;
					lResourceFile.AddItem(lNewResourceKey);
				}
				else
				{
					// Neither comment, nor line break nor declaration
					throw new VSDErrorException("IDDDesignerMsg", "InvalidResourceFile");
				}
			}
			return lResourceFile;
		}

		private static void IgnoreLineBreaks(ref List<VSDResourceToken>.Enumerator iTokens)
		{
			// Moves past consecutive line-break tokens; on any other token it restores the saved
			// copy so the caller's next MoveNext returns that token again.
			while (true)
			{
				// find the next token previousely saved.
				List<VSDResourceToken>.Enumerator lTokensBackup = iTokens;
				if (iTokens.MoveNext())
				{
					if (iTokens.Current.TokenType != VSDResourceTokenType.LineBreak)
					{
						iTokens = lTokensBackup;
						break;
					}
				}
				else
				{
					// Unexpected EOF
					break;
				}
			}
		}

		public static string SaveResourceFile(DLGResourceFile iResourceFile)
		{
			StringBuilder lFileBuilder = new StringBuilder(10);
			List<DLGResourceItem>.Enumerator lItemsEnumerator = iResourceFile.Items;
			// A blank line becomes "\n", a comment becomes "//" plus its text and "\n", and a key
			// becomes Key = "value"; followed by "\n"; other item types add nothing.
			while (lItemsEnumerator.MoveNext())
			{
				DLGResourceItem lItem = lItemsEnumerator.Current;
				if (lItem is DLGResourceLineBreak)
				{
					lFileBuilder.Append("\n");
				}
				else if (lItem is DLGResourceComment)
				{
					DLGResourceComment lCommentItem = (DLGResourceComment)lItem;
					lFileBuilder.Append("//" + lCommentItem.Comment + "\n");
				}
				else if (lItem is DLGResourceKey)
				{
					DLGResourceKey lResourceItem = (DLGResourceKey)lItem;
					lFileBuilder.Append(lResourceItem.Key);
					lFileBuilder.Append(" = \"");
					lFileBuilder.Append(EscapeKeyValue(lResourceItem.Value));
					lFileBuilder.Append("\";\n");
				}
			}
			return lFileBuilder.ToString();
		}

		private static string EscapeKeyValue(string iValue)
		{
			// Only double quotes are escaped: a value He said "hi" is written as He said \"hi\".
			// The value must not be null, since its Length is read first.
			StringBuilder lStringBuilder = new StringBuilder(iValue.Length + 10);
			for (int i = 0; i < iValue.Length; ++i)
			{
				char lChar = iValue[i];
				if (lChar == '\"')
					lStringBuilder.Append("\\\"");
				else
					lStringBuilder.Append(lChar);
			}
			return lStringBuilder.ToString();
		}
	}
}
