/*
 * Defines the progress states reported during processing. Each state is a subclass of
 * ProgressState<T> that fixes a status message and a ProgressAvailable flag. Equality depends only
 * on type, so any two instances of the same subclass compare equal, and callers can test a current
 * state against the shared instances in ProgressStates. Those shared instances are mutable through
 * UpdateStatusMessage, so a suffix set on one is seen by every holder of that instance.
 */
using Rendario.Applications.NanoMineral.BasicTypes;

namespace Rendario.Applications.NanoMineral.ProcessingTypes
{
    /// <summary>
    /// T is the deriving class itself; Equals relies on that to compare by type.
    /// </summary>
    public class ProgressState<T> : IProgressState
    {
        /// <summary>
        /// Set once by each subclass. It is false for the ready, parsing, loading, tileset-opening
        /// and failure states, and true for the processing steps.
        /// </summary>
        public bool ProgressAvailable { get; }
        public string StatusMessage { get; }
        /// <summary>
        /// The only member that changes after construction, and only through UpdateStatusMessage.
        /// </summary>
        public string UpdateText { get; private set; }

        /// <summary>
        /// Protected, so only subclasses create states; the update text defaults to empty.
        /// </summary>
        protected ProgressState(bool progressAvailable, string statusMessage, string updateText = "")
        {
            ProgressAvailable = progressAvailable;
            StatusMessage = statusMessage;
            UpdateText = updateText;
        }

        /// <summary>
        /// Equality ignores the status message and update text. For example, two
        /// ClassifyFailedProgressState instances with different messages compare equal, since only
        /// the type of obj is tested.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            return obj is T;
        }

        public override int GetHashCode()
        {
            // Every subclass here passes a non-null message, so this hash call does not meet a
            // null StatusMessage.
            return StatusMessage.GetHashCode();
        }

        /// <summary>
        /// A null suffix leaves the previous text in place; an empty string clears it.
        /// </summary>
        public void UpdateStatusMessage(string suffix)
        {
            if (suffix != null)
            {
                this.UpdateText = suffix;
            }
        }
    }

    /// <summary>
    /// The idle state, with an empty message and no progress value.
    /// </summary>
    public class ReadyProgressState : ProgressState<ReadyProgressState>
    {
        public ReadyProgressState() : base(false, "", "")
        {
        }
    }
    
    public class ParsingDataProgressState : ProgressState<ParsingDataProgressState>
    {
        /// <summary>
        /// The update text starts as a composite format string whose {0} placeholder is meant to
        /// receive a line count.
        /// </summary>
        public ParsingDataProgressState() : base(false,
            "Loading measurement metadata (this may take several seconds)...", "Read {0} lines")
        {
        }
    }
    
    public class RenderBSEAndElementsProgressState : ProgressState<RenderBSEAndElementsProgressState>
    {
        public RenderBSEAndElementsProgressState()
            : base(true, "Rendering BSE and Existing Element Images...", "")
        {
        }
    }

    public class MineralListReductionProgressState : ProgressState<MineralListReductionProgressState>
    {
        public MineralListReductionProgressState()
            : base(true, "Running Global Mineral List Reduction...", "")
        {
        }
    }

    public class ElementalGenerationProgressState : ProgressState<ElementalGenerationProgressState>
    {
        public ElementalGenerationProgressState()
            : base(true, "Generating Elemental Images...", "")
        {
        }
    }

    /// <summary>
    /// Despite the type name, this state is shown as the spatial mineral list reduction step.
    /// </summary>
    public class ClassifyNoahProgressState : ProgressState<ClassifyNoahProgressState>
    {
        public ClassifyNoahProgressState()
            : base(true, "Running Spatial Mineral List Reduction...", "")
        {
        }
    }

    public class ClassifyFinalResultProgressState : ProgressState<ClassifyFinalResultProgressState>
    {
        public ClassifyFinalResultProgressState()
            : base(true, "Processing Final Result...", "")
        {
        }
    }

    public class LoadingDataProgressState : ProgressState<LoadingDataProgressState>
    {
        public LoadingDataProgressState()
            : base(false, "Opening existing data...", "")
        {
        }
    }

    public class CalculateModalMineralogyProgressState : ProgressState<CalculateModalMineralogyProgressState>
    {
        public CalculateModalMineralogyProgressState()
            : base(true, "Calculating modal mineralogy...", "")
        {
        }
    }

    /// <summary>
    /// Shown to the user as generating textural images.
    /// </summary>
    public class GenerateCountRateProgressState : ProgressState<GenerateCountRateProgressState>
    {
        public GenerateCountRateProgressState()
            : base(true, "Generating textural images...", "")
        {
        }
    }

    public class DeletingOldDataProgressState : ProgressState<DeletingOldDataProgressState>
    {
        public DeletingOldDataProgressState()
            : base(true, "Clearing previous results...", "")
        {
        }
    }
    
    /// <summary>
    /// The message embeds the failure text, so each failure creates its own instance; no shared
    /// instance exists in ProgressStates.
    /// </summary>
    public class ClassifyFailedProgressState : ProgressState<ClassifyFailedProgressState>
    {
        public ClassifyFailedProgressState(string message) 
            : base(false, $"Classification failed - {message}", "")
        {
        }
    }

    /// <summary>
    /// Uses a generic "Running..." message with progress available.
    /// </summary>
    public class RunningMineralAssociationCalculationProgressState : ProgressState<RunningMineralAssociationCalculationProgressState>
    {
        public RunningMineralAssociationCalculationProgressState()
            : base(true, "Running...", "")
        {
        }
    }

    public class GenerateGrainDataState : ProgressState<GenerateGrainDataState>
    {
        public GenerateGrainDataState()
            : base(true, "Generating Grain Information...", "")
        {
        }
    }

    public class ParticulationProgressState : ProgressState<ParticulationProgressState>
    {
        public ParticulationProgressState()
            : base(true, "Generating Particle Information...", "")
        {
        }
    }
    
    public class LoadingTilesetProgressState : ProgressState<LoadingTilesetProgressState>
    {
        public LoadingTilesetProgressState()
            : base(false, "Opening Tileset...", "")
        {
        }
    }

    public class ImportDataProgressState : ProgressState<ImportDataProgressState>
    {
        public ImportDataProgressState()
            : base(true, "Importing data...", "")
        {
        }
    }

    public class CreatingMineralHistogramsState : ProgressState<CreatingMineralHistogramsState>
    {
        public CreatingMineralHistogramsState()
            : base(true, "Creating mineral histograms...", "")
        {
        }
    }

    public class CreateImagePyramidState : ProgressState<CreateImagePyramidState>
    {
        public CreateImagePyramidState()
            : base(true, "Creating image pyramids...", "")
        {
        }
    }

    public class ApplyingRecipeToMineralAnalyserState : ProgressState<ApplyingRecipeToMineralAnalyserState>
    {
        public ApplyingRecipeToMineralAnalyserState()
            : base(true, "Applying recipe to mineral analyser...", "")
        {
        }
    }

    public class LoadingRecipeAndComputingVariationsState : ProgressState<LoadingRecipeAndComputingVariationsState>
    {
        public LoadingRecipeAndComputingVariationsState()
            : base(true, "Loading recipe and computing variations...", "")
        {
        }
    }

    public class SavingRecipeToTileSetState : ProgressState<SavingRecipeToTileSetState>
    {
        public SavingRecipeToTileSetState()
            : base(true, "Saving recipe into destination database...", "")
        {
        }
    }

    public class CopyingRecipeFromMreDatabaseState : ProgressState<CopyingRecipeFromMreDatabaseState>
    {
        public CopyingRecipeFromMreDatabaseState()
            : base(true, "Copying recipe from reference database...", "")
        {
        }
    }

    public class SavingParticleDataState : ProgressState<SavingParticleDataState>
    {
        public SavingParticleDataState()
            : base(true, "Writing particle data...", "")
        {
        }
    }

    /// <summary>
    /// Shared instances of the parameterless states. These are public static fields without
    /// readonly, so they can be reassigned. GenerateCountRateProgressState,
    /// ImportDataProgressState, SavingParticleDataState and ClassifyFailedProgressState have no
    /// shared instance here. Because Equals compares by type, a fresh instance of a state still
    /// equals its shared one.
    /// </summary>
    public class ProgressStates
    {
        public static ReadyProgressState ReadyProgressState = new ReadyProgressState();
        public static ParsingDataProgressState ParsingDataProgressState = new ParsingDataProgressState();
        public static RenderBSEAndElementsProgressState RenderBSEAndElementsProgressState =
            new RenderBSEAndElementsProgressState();
        public static ElementalGenerationProgressState ElementalGenerationProgressState =
            new ElementalGenerationProgressState();
        public static MineralListReductionProgressState MineralListReductionProgressState =
            new MineralListReductionProgressState();
        public static ClassifyNoahProgressState ClassifyNoahProgressState = new ClassifyNoahProgressState();
        public static ClassifyFinalResultProgressState ClassifyFinalResultProgressState =
            new ClassifyFinalResultProgressState();
        public static LoadingDataProgressState LoadingDataProgressState = new LoadingDataProgressState();
        public static CalculateModalMineralogyProgressState CalculateModalMineralogyProgressState =
            new CalculateModalMineralogyProgressState();
        public static DeletingOldDataProgressState DeletingOldDataProgressState =
            new DeletingOldDataProgressState();
        /// <summary>
        /// The field name is singular, while its type is CreatingMineralHistogramsState.
        /// </summary>
        public static CreatingMineralHistogramsState CreatingMineralHistogramState =
            new CreatingMineralHistogramsState();
        public static CreateImagePyramidState CreateImagePyramidState = new CreateImagePyramidState();
        public static ApplyingRecipeToMineralAnalyserState ApplyingRecipeToMineralAnalyserState =
            new ApplyingRecipeToMineralAnalyserState();

        public static LoadingRecipeAndComputingVariationsState LoadingRecipeAndComputingVariationsState =
            new LoadingRecipeAndComputingVariationsState();
        public static SavingRecipeToTileSetState SavingRecipeToTileSetState = new SavingRecipeToTileSetState();
        public static CopyingRecipeFromMreDatabaseState CopyingRecipeFromMreDatabaseState =
            new CopyingRecipeFromMreDatabaseState();
        public static RunningMineralAssociationCalculationProgressState RunningMineralAssociationCalculationProgressState = new RunningMineralAssociationCalculationProgressState();
        public static GenerateGrainDataState GenerateGrainDataState = new GenerateGrainDataState();
        public static ParticulationProgressState ParticulationProgressState = new ParticulationProgressState();
        public static LoadingTilesetProgressState LoadingTilesetProgressState = new LoadingTilesetProgressState();
    }
}
