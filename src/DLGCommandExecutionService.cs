namespace com.quavanex.alsavel.codegen.Dialog.Interfaces
{
	/// <summary>
	/// Type of commands that can be sent to the execution service
	/// </summary>
	public enum DLGCommandType
	{
		/// <summary>
		/// User changed the value of a property, using one of the Dialog Editors
		/// </summary>
		UserChangedPropertyValue,
		/// <summary>
		/// User changed the value of a callback, using one of the Dialog Editors
		/// </summary>
		UserChangedCallbackValue,
		// Model Commands
		/// <summary>
		/// A Resource document was modified. The VSD document service will take care of the update. Will notify the Model Provider that it should reload its NLS representation
		/// </summary>
		ResourceDocumentModified,
		// Commands for the CAA Model Provider service
		/// <summary>
		/// The nls file was modified outside of the extension (for example, manually through a text editor for a V5 resource file). Will notify the Model Provider that it should reload its NLS representation
		/// </summary>
		NlsFileModified,
		/// <summary>
		/// The rsc file was modified outside of the extension (for example, manually through a text editor for a V5 resource file). Will notify the Model Provider that it should reload its NLS representation
		/// </summary>
		RscFileModified,
		/// <summary>
		/// A callback was removed from the list of callbacks. reset all callbacks that use this one to NULL.
		/// </summary>
		CallbackFunctionDeleted,
		/// <summary>
		/// A callback may have been renamed. May have to refresh callback lists.
		/// </summary>
		CallbackFunctionRenamed,
	}

	/// <summary>
	/// When a command is sent to the <see cref="DLGICommandExecutionService"/>, additional informations are required to process the command
	/// </summary>
	public class DLGCommandExecutionArgs
	{
		/// <summary>
		/// Constructor for the Command argument
		/// </summary>
		public DLGCommandExecutionArgs()
		{
		}
	}

	/// <summary>
	/// The synchronisation service between the Visual Studio and CAA sides. Runs in the VS side
	/// </summary>
	public interface DLGICommandExecutionService
	{
		/// <summary>
		/// Executes a command between the two sides of the bridge.
		/// </summary>
		/// <param name="iCommandType">The type of command based on the state</param>
		/// <param name="iArguments">Additional parameters passed to the command execution service. Based on the command type</param>
		void ExecuteCommand(DLGCommandType iCommandType, DLGCommandExecutionArgs iArguments);
	}
}
