namespace com.quavanex.alsavel.codegen.Infra.Interfaces
{
	/// <summary>
	/// An atomic action that the designer's host performs on the model, see DLGIModelUpdater.PerformAction
	/// </summary>
	public interface VSDICommand
	{
	}
}
