/*
 * Checks resource file persistence through its public calls. The tests cover loading CATNls and
 * CATRsc text into items and lookups, rejecting malformed text, saving back the same text, and
 * mapping resource names to property names. Tests in this file and in DLGResourceFileTests read
 * the loaded items through ItemsOf.
 */
using System.Collections.Generic;
using com.quavanex.alsavel.codegen.Infra.Interfaces;
using Xunit;

namespace com.quavanex.alsavel.codegen.Dialog.Interfaces.Tests
{
	public class DLGResourcePersistenceTests
	{
		/// <summary>
		/// Holds a comment, a blank line, a dialog value with a widget path, one without, and a
		/// plain key. Every line ends in "\n", so saving can give the same text back.
		/// </summary>
		const string NlsText =
			"//Dialog resources\n" +
			"\n" +
			"Frame1.Label1.Title = \"Hello\";\n" +
			"Title = \"Say \\\"hi\\\"\";\n" +
			"Frame1.Counter = \"3\";\n";

		/// <summary>
		/// Walks the Items enumerator once into a list so tests can pick items by position.
		/// </summary>
		internal static List<DLGResourceItem> ItemsOf(DLGResourceFile iFile)
		{
			List<DLGResourceItem> lItems = new List<DLGResourceItem>();
			List<DLGResourceItem>.Enumerator lEnumerator = iFile.Items;
			while (lEnumerator.MoveNext())
				lItems.Add(lEnumerator.Current);
			return lItems;
		}

		[Fact]
		public void LoadCATNlsFileGivesItemsInFileOrder()
		{
			DLGResourceFile lFile = DLGResourcePersistence.LoadCATNlsFile(NlsText);
			List<DLGResourceItem> lItems = ItemsOf(lFile);

			// Five items: only the blank line gives a line-break item, and the line ends after the
			// comment and the keys give none.
			Assert.Equal(5, lItems.Count);
			Assert.Equal("Dialog resources", Assert.IsType<DLGResourceComment>(lItems[0]).Comment);
			Assert.IsType<DLGResourceLineBreak>(lItems[1]);
			DLGResourceDialogValue lLabelTitle = Assert.IsType<DLGResourceDialogValue>(lItems[2]);
			Assert.Equal("Frame1.Label1", lLabelTitle.WidgetPath);
			Assert.Equal("Title", lLabelTitle.Property);
			Assert.Equal("Hello", lLabelTitle.Value);
			DLGResourceDialogValue lTitle = Assert.IsType<DLGResourceDialogValue>(lItems[3]);
			// A key with no dot gives an empty widget path, not null.
			Assert.Equal("", lTitle.WidgetPath);
			Assert.Equal("Title", lTitle.Property);
			Assert.Equal("Say \"hi\"", lTitle.Value);
			// "Counter" is not taken as a property, so this key stays a plain DLGResourceKey.
			Assert.Equal("3", Assert.IsType<DLGResourceKey>(lItems[4]).Value);

			Assert.Same(lItems[2], lFile.GetResourceItemWithKey("Frame1.Label1.Title"));
			Assert.Same(lItems[3], lFile.GetResourceItemWithKey("Title"));
			Assert.Same(lItems[4], lFile.GetResourceItemWithKey("Frame1.Counter"));
		}

		[Fact]
		public void LoadCATRscFileKnowsOnlyIconKeys()
		{
			DLGResourceFile lFile = DLGResourcePersistence.LoadCATRscFile(
				"Frame1.Button1.Icon = \"I1\";\nFrame1.Button1.IconSel = \"I2\";\nIconFocus = \"I3\";\nFrame1.Title = \"T\";\n");

			Assert.Equal("Icon", Assert.IsType<DLGResourceDialogValue>(lFile.GetResourceItemWithKey("Frame1.Button1.Icon")).Property);
			Assert.Equal("IconSel", Assert.IsType<DLGResourceDialogValue>(lFile.GetResourceItemWithKey("Frame1.Button1.IconSel")).Property);
			Assert.Equal("IconFocus", Assert.IsType<DLGResourceDialogValue>(lFile.GetResourceItemWithKey("IconFocus")).Property);
			Assert.IsType<DLGResourceKey>(lFile.GetResourceItemWithKey("Frame1.Title"));
		}

		/// <summary>
		/// Each text misses one part: the semicolon, the equal sign, the key, or the closing quote.
		/// The last fails already in the lexer.
		/// </summary>
		[Theory]
		[InlineData("Title = \"x\"\n")]
		[InlineData("Title \"x\";\n")]
		[InlineData("= \"x\";\n")]
		[InlineData("Title = \"x;\n")]
		public void MalformedTextThrows(string iContent)
		{
			Assert.Throws<VSDErrorException>(delegate { DLGResourcePersistence.LoadCATNlsFile(iContent); });
		}

		[Fact]
		public void SaveResourceFileGivesBackTheTextRead()
		{
			Assert.Equal(NlsText, DLGResourcePersistence.SaveResourceFile(DLGResourcePersistence.LoadCATNlsFile(NlsText)));

			// CRLF input saves as LF, because the lexer trims '\r' from comments and skips it as
			// white space elsewhere.
			DLGResourceFile lFile = DLGResourcePersistence.LoadCATNlsFile(NlsText.Replace("\n", "\r\n"));
			Assert.Equal(NlsText, DLGResourcePersistence.SaveResourceFile(lFile));

			// Changing Value on the looked-up item changes the saved text, and the quote is
			// escaped again with a backslash.
			lFile.GetResourceItemWithKey("Frame1.Counter").Value = "a\"b";
			Assert.EndsWith("Frame1.Counter = \"a\\\"b\";\n", DLGResourcePersistence.SaveResourceFile(lFile));
		}

		[Fact]
		public void NameMapping()
		{
			// Names map both ways, and null means there is no mapping in that direction. For
			// example, "IconSel" is a resource name, so it has no resource name as a property.
			Assert.Equal("IconSelected", DLGResourcePersistence.RscResourceToProperty("IconSel"));
			Assert.Null(DLGResourcePersistence.RscResourceToProperty("Title"));
			Assert.Equal("IconFocus", DLGResourcePersistence.RscPropertyToResource("IconFocussed"));
			Assert.Null(DLGResourcePersistence.RscPropertyToResource("IconSel"));
			Assert.True(DLGResourcePersistence.IsNlsProperties("LongHelp"));
			Assert.False(DLGResourcePersistence.IsNlsProperties("IconNormal"));
			Assert.True(DLGResourcePersistence.IsRscProperties("IconNormal"));
			Assert.False(DLGResourcePersistence.IsRscProperties("Title"));
		}
	}
}
