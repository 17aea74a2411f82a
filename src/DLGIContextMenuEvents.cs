namespace com.quavanex.alsavel.codegen.Dialog.Interfaces
{
    /// <summary>
    /// provides services to handle context menu events
    /// </summary>
    public interface DLGIContextMenuEvents
    {
        /// <summary>
        /// The designer passes the type of the selected object, and the implementer returns the
        /// items to show in the menu.
        /// </summary>
        void OnContextMenuOpening(string iSelectedObjectType, out System.Windows.Forms.ToolStripItem[] oItems);
        void OnContextMenuItemClicked(System.Windows.Forms.ToolStripMenuItem iItem);
    }
}
