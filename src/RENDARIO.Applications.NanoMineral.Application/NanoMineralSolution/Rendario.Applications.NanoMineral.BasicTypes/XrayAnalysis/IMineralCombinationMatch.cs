/*
 * Read-only view of a mineral combination: normalised concentrations keyed by mineral variation, a
 * spectral match value and a raw error.
 */
using System.Collections.Generic;
using Rendario.Applications.NanoMineral.BasicTypes.SolidSolutions;

namespace Rendario.Applications.NanoMineral.BasicTypes.XrayAnalysis
{
    public interface IMineralCombinationMatch
    {
        IReadOnlyDictionary<MineralVariationId, double> MineralCompositionsNormalized { get; }
        double SpectralMatch { get; }
        double RawError { get; }
    }
}
