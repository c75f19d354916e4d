/*
 * Checks MigrationDialog against a fake IMessageDisplayer that counts calls. After a Yes, repeated
 * calls to TryShowMigrationMessage ask for confirmation once and show one busy message, which
 * stays open until HideMigrationInProgressMessage closes it. After a No, no busy message is shown,
 * and hiding then closes nothing.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using Rendario.Applications.NanoMineral.Utils;
using Xunit;

namespace Rendario.Applications.NanoMineral.ProcessingTypes.Tests
{
    public class MigrationDialogTests
    {
        /// <summary>
        /// Answers every confirmation with Answer, records each busy-message caption, and counts
        /// confirmations and closes. Its other members do nothing.
        /// </summary>
        private sealed class MessageDisplayer : IMessageDisplayer
        {
            public DialogResult Answer;
            public int Confirmations;
            public int Closes;
            public readonly List<string> BusyCaptions = new List<string>();

            public DialogResult ShowMessage(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, IWin32Window owner = null)
            {
                return DialogResult.None;
            }

            public void ShowMessage(string text, string caption = null)
            {
            }

            public void ShowBusyMessage(string caption, string text, bool useProgress)
            {
                BusyCaptions.Add(caption);
            }

            public void SetBusyProgress(int percentage)
            {
            }

            public void CloseBusyMessage()
            {
                Closes++;
            }

            public DialogResult ShowConfirmationDialog<T>(IWinFormColourTheme colourTheme, IWin32Window owner = null, IInvokableComponent<T> invokableComponent = null)
            {
                Confirmations++;
                return Answer;
            }
        }

        [Fact]
        public async Task YesShowsTheBusyMessageOnceUntilHidden()
        {
            var displayer = new MessageDisplayer { Answer = DialogResult.Yes };
            var dialog = new MigrationDialog();

            await dialog.TryShowMigrationMessage(displayer, null, null, null);
            // The second call must not ask again or show a second busy message, which the counts
            // and the single caption below verify.
            await dialog.TryShowMigrationMessage(displayer, null, null, null);

            Assert.True(dialog.IsMigrationConfirmed);
            Assert.Equal(1, displayer.Confirmations);
            Assert.Equal(new[] { "Upgrading X-ray Data Format" }, displayer.BusyCaptions);
            // The busy message is still open after TryShowMigrationMessage returns, and only the
            // explicit hide below closes it.
            Assert.Equal(0, displayer.Closes);

            dialog.HideMigrationInProgressMessage();

            Assert.Equal(1, displayer.Closes);
        }

        [Fact]
        public async Task NoShowsNoBusyMessage()
        {
            var displayer = new MessageDisplayer { Answer = DialogResult.No };
            var dialog = new MigrationDialog();

            await dialog.TryShowMigrationMessage(displayer, null, null, null);
            // Hiding after a No is called on purpose, to show that it closes nothing when no busy
            // message was shown.
            dialog.HideMigrationInProgressMessage();

            Assert.False(dialog.IsMigrationConfirmed);
            Assert.Empty(displayer.BusyCaptions);
            Assert.Equal(0, displayer.Closes);
        }
    }
}
