using System;
using com.quavanex.alsavel.codegen.Infra.Interfaces;
using System.Windows.Forms;

namespace com.quavanex.alsavel.codegen.Dialog.Interfaces
{
    /// <summary>
    /// provides services to handle changes in the IDD document
    /// </summary>
    public interface DLGIModelUpdater
    {
        /// <summary>
        /// initializes the update of the model
        /// </summary>
        void BeginUpdate();
        /// <summary>
        /// ends the update of the model
        /// </summary>
        void EndUpdate();
        /// <summary>
        /// cancels the update of the model
        /// </summary>
        void CancelUpdate();

        /// <summary>
        /// raised after an update was performed
        /// </summary>
        event EventHandler UpdatePerformed;

        /// <summary>
        /// is the model updated right now?
        /// </summary>
        bool IsUpdatingModel { get; }
        /// <summary>
        /// performs an atomic action
        /// </summary>
        /// <param name="iAction">the action to perform</param>
        void PerformAction(VSDICommand iAction);
    }
}
