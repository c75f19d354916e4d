/*
 * Holds the classification result for one measured X-ray pixel: its position and spectrum, match,
 * count-rate and error figures, and its area. Raw concentrations are keyed by mineral variation,
 * and normalised results by compositional range, alongside a dominant compositional range.
 */
using System.Collections.Generic;
using Rendario.Applications.NanoMineral.BasicTypes;
using Rendario.Applications.NanoMineral.BasicTypes.SolidSolutions;

namespace Rendario.Applications.NanoMineral.ProcessingTypes
{
    public interface IClassifiedPoint
    {
        IXRayPosition Pixel { get; }
        double SpectralMatch { get; }
        double CountRate { get; }
        double RawError { get; }
        IReadOnlyDictionary<MineralVariationId, double> RawMineralConcentrations { get; }
        IReadOnlyDictionary<SolidSolutionCompositionalRangeId, CompositionResult> MineralConcentrationsNormalised { get; }
        /// <summary>
        /// The concentration total is kept separately from the normalised values.
        /// </summary>
        double OriginalMineralConcentrationSum { get; }
        ISpectrum Spectrum { get; }
        ICompositionalRange DominantCompositionalRange { get; }
        double AreaMicronSq { get; }
    }
}
