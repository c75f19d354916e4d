using Rendario.Applications.NanoMineral.Utils;
using System.Windows.Forms;

namespace Rendario.Applications.NanoMineral.ProcessingTypes
{
    /// <summary>
    /// This allows the business logic to display messages to the user without referincing Winforms or WPF directly.
    /// </summary>
    public interface IMessageDisplayer
    {
        /// <summary>
        /// This displays a message to the user and lets them respond.
        /// </summary>
        DialogResult ShowMessage(string text, string caption,
            MessageBoxButtons buttons, MessageBoxIcon icon,
            IWin32Window owner = null);

        void ShowMessage(string text, string caption = null);


        /// <summary>
        /// This displays a non-modal busy window in front of the UI.
        /// Its designed to communicate how long a busy operation will last for.
        /// If one is already displayed, the caption and text values will be updated.
        /// </summary>
        void ShowBusyMessage(string caption, string text, bool useProgress);

        /// <summary>
        /// This adjusts the busy progress bar, so long as the busy message is open.
        /// </summary>
        void SetBusyProgress(int percentage);

        /// <summary>
        /// This closes a busy message if one is open.
        /// </summary>
        void CloseBusyMessage();


        /// <summary>
        ///  This displays a confirmation dialog, using the invokable component to run it
        ///  on the thread that owns the component when invoke is required.
        /// </summary>
        /// <param name="invokableComponent">used to check if invoke is required</param>
        /// <returns>DialogResult</returns>
        DialogResult ShowConfirmationDialog<T>(IWinFormColourTheme colourTheme, IWin32Window owner = null,
            IInvokableComponent<T> invokableComponent = null);
    }
}
