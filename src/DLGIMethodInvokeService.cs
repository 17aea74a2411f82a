using System;
using System.Windows.Forms;

namespace com.quavanex.alsavel.codegen.Dialog.Interfaces
{
    /// <summary>
    /// provides services to handle method invoking
    /// </summary>
    public interface DLGIMethodInvokeService
    {
        /// <summary>
        /// Invoke a method
        /// </summary>
        /// <param name="iMethod">the method to invoke, has to be a <see cref="MethodInvoker"/> or an <see cref="EventHandler"/></param>
        void Invoke(Delegate iMethod);
        /// <summary>
        /// Does the invoke service need a invoke on thread?
        /// </summary>
        bool InvokeRequired { get; }
        /// <summary>
        /// Gets the control that provides the invoking (need not to be parent of all dialog tabs if you use them)
        /// </summary>
        Control RootControl { get; }
    }
}
