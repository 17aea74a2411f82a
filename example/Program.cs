/*
 * Loads the resource file named by the only argument, choosing the CATNls or CATRsc parser by its
 * extension. It then lists every key item with its value, adding the widget path and mapped
 * property for dialog values, and finally prints the text that saving the loaded file produces.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace com.quavanex.alsavel.codegen.Dialog.Interfaces.Example
{
	/// <summary>
	/// Reads a .CATNls or .CATRsc file, prints its keys, then the text that saving it gives
	/// </summary>
	public class Program
	{
		public static int Main(string[] iArgs)
		{
			if (iArgs.Length != 1)
			{
				Console.Error.WriteLine("usage: ResourceFileExample <file.CATNls | file.CATRsc>");
				return 1;
			}
			// The extension test ignores case, so "a.catnls" is read as CATNls; any other name is
			// read as CATRsc.
			bool lIsNls = iArgs[0].EndsWith(".CATNls", StringComparison.OrdinalIgnoreCase);
			string lContent = File.ReadAllText(iArgs[0]);
			DLGResourceFile lFile = null;
			if (lIsNls)
				lFile = DLGResourcePersistence.LoadCATNlsFile(lContent);
			else
				lFile = DLGResourcePersistence.LoadCATRscFile(lContent);

			List<DLGResourceItem>.Enumerator lItems = lFile.Items;
			while (lItems.MoveNext())
			{
				// Dialog values are also DLGResourceKey items, so this test must come first or
				// every item would take the plain-key branch.
				if (lItems.Current is DLGResourceDialogValue)
				{
					DLGResourceDialogValue lValue = (DLGResourceDialogValue)lItems.Current;
					string lProperty = null;
					if (lIsNls)
						lProperty = DLGResourcePersistence.NlsResourceToProperty(lValue.Property);
					else
						lProperty = DLGResourcePersistence.RscResourceToProperty(lValue.Property);
					// A property with no mapping comes back null and prints as nothing after
					// "property: ".
					Console.WriteLine(lValue.Key + " = " + lValue.Value + "  (widget path: \"" + lValue.WidgetPath + "\", property: " + lProperty + ")");
				}
				else if (lItems.Current is DLGResourceKey)
				{
					DLGResourceKey lKey = (DLGResourceKey)lItems.Current;
					Console.WriteLine(lKey.Key + " = " + lKey.Value);
				}
			}
			Console.WriteLine();
			Console.Write(DLGResourcePersistence.SaveResourceFile(lFile));
			return 0;
		}
	}
}
