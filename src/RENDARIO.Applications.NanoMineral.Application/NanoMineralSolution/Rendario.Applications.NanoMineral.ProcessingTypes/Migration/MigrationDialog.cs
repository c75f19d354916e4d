/*
 * Asks the user once whether to migrate X-ray data, then shows a busy message while the migration
 * runs. TryShowMigrationMessage shows the confirmation only on its first call for each instance
 * and records the answer. On Yes, it starts the busy message on a background task and stores the
 * close action as a disposable. Dispose or HideMigrationInProgressMessage runs that close action.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Rendario.Applications.NanoMineral.Utils;
using Nano.Utils.Common.Disposable;

namespace Rendario.Applications.NanoMineral.ProcessingTypes
{
    public sealed class MigrationDialog : IDisposable
    {
        /// <summary>
        /// Holds the action that closes the busy message; null means no busy message has been
        /// started, or it has already been closed.
        /// </summary>
        public IDisposable _busyMessageDisposable;
        /// <summary>
        /// Guards the check-and-set of _busyMessageDisposable so that concurrent callers start at
        /// most one busy message.
        /// </summary>
        private readonly object _objLock = new object();

        public bool IsMigrationConfirmed { get; set; }
        internal bool WasMigrationDialogVisible { get; set; }

        public void Dispose()
        {
            _busyMessageDisposable?.Dispose();
            // Clearing the field makes a second Dispose a no-op and lets
            // StartShowingMigrationMessage show the message again later.
            _busyMessageDisposable = null;
        }

        internal Task StartShowingMigrationMessage(IMessageDisplayer messageDisplayer)
        {
            lock (_objLock)
            {
                if (_busyMessageDisposable == null)
                {
                    // The close action is stored inside the lock, before the message task starts,
                    // so a racing second call sees a non-null field and returns.
                    _busyMessageDisposable = new GenericDisposable(() => messageDisplayer.CloseBusyMessage());
                    // ShowBusyMessage runs on a thread-pool task, and that task is returned to the
                    // caller.
                    return Task.Run(() => messageDisplayer.ShowBusyMessage(
                        "Upgrading X-ray Data Format",
                        "Please wait...\r\n\r\nCurrently updating your X-ray data to be compatible with the latest version.\r\nThis may take a few minutes.",
                        false));
                }
            }

            return Task.CompletedTask;
        }

        public Task TryShowMigrationMessage(IMessageDisplayer messageDisplayer, IWinFormColourTheme colourTheme, IWin32Window owner, IInvokableComponent<Control> control)
        {
            if (WasMigrationDialogVisible == false)
            {
                // The flag is set before the dialog opens, so a declined or dismissed prompt is
                // never shown again by this instance.
                WasMigrationDialogVisible = true;

                DialogResult result = messageDisplayer
                    .ShowConfirmationDialog(colourTheme, owner, control);

                IsMigrationConfirmed = result == DialogResult.Yes;

                if (IsMigrationConfirmed)
                {
                    return StartShowingMigrationMessage(messageDisplayer);
                }
            }

            return Task.CompletedTask;
        }

        public void HideMigrationInProgressMessage()
        {
            this.Dispose();
        }
    }
}
