/*
 * Loads a small CATNls text and edits it in place, checking after each edit that the item list and
 * the key lookup still agree. A rename keeps the same object and splits the new key again into
 * widget path and property. SecureKey moves every item sharing a key to key + ".Backup".
 * RemoveItem drops an item from both the list and the lookup.
 */
using System.Collections.Generic;
using Xunit;

namespace com.quavanex.alsavel.codegen.Dialog.Interfaces.Tests
{
	public class DLGResourceFileTests
	{
		[Fact]
		public void EditsKeepItemsAndIndexInStep()
		{
			DLGResourceFile lFile = DLGResourcePersistence.LoadCATNlsFile(
				"Frame1.Title = \"A\";\nTitle = \"B\";\nTitle = \"C\";\nCounter = \"1\";\n");

			DLGResourceKey lRenamed = lFile.GetResourceItemWithKey("Frame1.Title");
			lFile.RenameItemWithKey(lRenamed, "Frame2.Button1.Help");
			DLGResourceDialogValue lValue = Assert.IsType<DLGResourceDialogValue>(lFile.GetResourceItemWithKey("Frame2.Button1.Help"));
			Assert.Same(lRenamed, lValue);
			Assert.Equal("Frame2.Button1", lValue.WidgetPath);
			Assert.Equal("Help", lValue.Property);
			Assert.Null(lFile.GetResourceItemWithKey("Frame1.Title"));

			lFile.SecureKey("Title");
			List<DLGResourceItem> lItems = DLGResourcePersistenceTests.ItemsOf(lFile);
			Assert.Equal("Title.Backup", ((DLGResourceKey)lItems[1]).Key);
			Assert.Equal("Title.Backup", ((DLGResourceKey)lItems[2]).Key);
			Assert.Null(lFile.GetResourceItemWithKey("Title"));
			Assert.NotNull(lFile.GetResourceItemWithKey("Title.Backup"));

			lFile.RemoveItem(lItems[3]);
			Assert.Equal(3, DLGResourcePersistenceTests.ItemsOf(lFile).Count);
			Assert.Null(lFile.GetResourceItemWithKey("Counter"));
		}
	}
}
