/*
 * Checks the progress state types. Each state carries its status message, and failure states build
 * their message from a reason. Two states compare equal when they have the same type.
 * UpdateStatusMessage keeps the current text when given null.
 */
using Xunit;

namespace Rendario.Applications.NanoMineral.ProcessingTypes.Tests
{
    public class ProgressStateTests
    {
        [Fact]
        public void StatesCarryTheirMessages()
        {
            Assert.Equal("Creating image pyramids...", ProgressStates.CreateImagePyramidState.StatusMessage);
            Assert.True(ProgressStates.CreateImagePyramidState.ProgressAvailable);
            Assert.Equal("Classification failed - no spectra", new ClassifyFailedProgressState("no spectra").StatusMessage);
        }

        [Fact]
        public void StatesOfOneTypeAreEqualAndOfTwoTypesAreNot()
        {
            // A fresh ReadyProgressState equals the shared instance, so equality depends on the
            // type rather than the reference.
            Assert.Equal(ProgressStates.ReadyProgressState, new ReadyProgressState());
            Assert.NotEqual<object>(ProgressStates.ReadyProgressState, ProgressStates.LoadingDataProgressState);
            Assert.False(ProgressStates.ReadyProgressState.Equals(null));
        }

        [Fact]
        public void UpdateStatusMessageKeepsTheOldTextWhenGivenNull()
        {
            var state = new ParsingDataProgressState();
            Assert.Equal("Read {0} lines", state.UpdateText);

            state.UpdateStatusMessage("Read 12 lines");
            // A null update is ignored, so the text set in the previous line is kept.
            state.UpdateStatusMessage(null);

            Assert.Equal("Read 12 lines", state.UpdateText);
        }
    }
}
