/*
 * Holds three editable settings: a definitions path that starts as "Components", and
 * code-generation and simulation flags that both start as true; the properties only read and write
 * their fields.
 */
namespace com.quavanex.alsavel.codegen.Dialog.Interfaces
{
	public class DLGDialogConfiguration
	{
		#region Fields

		string _definitionsPath = @"Components";

		#endregion

		#region Properties

		public string DefinitionsPath
		{
			get { return _definitionsPath; }
			set { _definitionsPath = value; }
		}

		bool _useCodeGeneration = true;

		public bool UseCodeGeneration
		{
			get { return _useCodeGeneration; }
			set { _useCodeGeneration = value; }
		}

		bool _useSimulation = true;

		public bool UseSimulation
		{
			get { return _useSimulation; }
			set { _useSimulation = value; }
		}

		#endregion
	}
}
