/*
 * Contract for turning concentrations per mineral variation into solid-solution compositions, with
 * a flag for normalising and a bool result.
 */
using System.Collections.Generic;
using Rendario.Applications.NanoMineral.BasicTypes.SolidSolutions;

namespace Rendario.Applications.NanoMineral.BasicTypes.XrayAnalysis
{
    public interface ICompositionalFlattenEngine
    {
        /// <summary>
        /// Because of ref, an implementation may replace the caller's dictionary instance and not
        /// only fill it.
        /// </summary>
        bool ComputeSolidSolutionComposition(
            IReadOnlyDictionary<MineralVariationId, double> mineralConcentrations,
            ref Dictionary<SolidSolutionCompositionalRangeId, CompositionResult> compositions,
            bool normalise);
    }
}
