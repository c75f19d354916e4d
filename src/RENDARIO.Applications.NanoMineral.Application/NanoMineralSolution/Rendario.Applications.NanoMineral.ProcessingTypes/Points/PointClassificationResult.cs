/*
 * Builds the immutable classification record for one X-ray pixel. Create walks the ranked
 * mineral-combination matches in list order and keeps the first one for which the compositional
 * flatten engine computes a solid-solution composition. The dominant compositional range is the
 * one with the highest resulting concentration. If no candidate succeeds, or a null entry is
 * reached first, the point becomes Unclassified with a spectral match of 0 and a NaN error. The
 * count rate comes from the spectrum's live time, then the dwell time, then raw counts.
 */
using System.Collections.Generic;
using System.Linq;
using Rendario.Applications.NanoMineral.BasicTypes;
using Rendario.Applications.NanoMineral.BasicTypes.SolidSolutions;
using Rendario.Applications.NanoMineral.BasicTypes.XrayAnalysis;
using Nano.Utils.Common.Collections;

namespace Rendario.Applications.NanoMineral.ProcessingTypes
{
    public class PointClassificationResult : IClassifiedPoint
    {
        public IXRayPosition Pixel { get; }
        public double SpectralMatch { get; }
        public double CountRate { get; }
        public double RawError { get; }
        public IReadOnlyDictionary<MineralVariationId, double> RawMineralConcentrations { get; }
        public IReadOnlyDictionary<SolidSolutionCompositionalRangeId, CompositionResult> MineralConcentrationsNormalised { get; }
        public double OriginalMineralConcentrationSum { get; }
        public ISpectrum Spectrum { get; }
        public double AreaMicronSq { get; }
        public ICompositionalRange DominantCompositionalRange { get; }

        /// <summary>
        /// Private, so instances come only from Create; a null dominant range id leaves
        /// DominantCompositionalRange null.
        /// </summary>
        private PointClassificationResult(
            IXRayPosition pixel,
            double spectralMatch,
            double rawError,
            IReadOnlyDictionary<MineralVariationId, double> rawMineralConcentrations,
            IReadOnlyDictionary<SolidSolutionCompositionalRangeId, CompositionResult> mineralConcentrations,
            SolidSolutionCompositionalRangeId dominantCompositionalRangeId,
            double countRate,
            ISpectrum spectrum,
            double areaMicronsSq)
        {
            Pixel = pixel;
            SpectralMatch = spectralMatch;
            RawError = rawError;
            RawMineralConcentrations = rawMineralConcentrations;
            MineralConcentrationsNormalised = mineralConcentrations;
            CountRate = countRate;
            Spectrum = spectrum;
            AreaMicronSq = areaMicronsSq;
            DominantCompositionalRange = dominantCompositionalRangeId?.CompositionalRange;
        }

        public static IClassifiedPoint Create(
            ICompositionalFlattenEngine compositionalFlattenEngine,
            IXRayPosition pixel,
            IList<IMineralCombinationMatch> mineralMatchCombinations,
            ISpectrum spectrum,
            double edsDwellTimeMs,
            double areaMicronsSq)
        {
            Dictionary<SolidSolutionCompositionalRangeId, CompositionResult> mineralConcentrations =
                new Dictionary<SolidSolutionCompositionalRangeId, CompositionResult>();

            int totalCompositions = mineralMatchCombinations.Count;
            IMineralCombinationMatch bestMineralMatchCombination = null;
            // Candidates are tried in the order given; the first one that flattens successfully
            // wins, and later ones are never examined.
            for (int i = 0; i < totalCompositions; i++)
            {
                bestMineralMatchCombination = mineralMatchCombinations[i];
                // A null entry ends the search, and bestMineralMatchCombination stays null, so
                // every entry after it is ignored and the point is unclassified.
                if (bestMineralMatchCombination == null)
                {
                    break;
                }

                // The engine fills mineralConcentrations through the ref argument and returns true
                // when the composition converged.
                if (compositionalFlattenEngine.ComputeSolidSolutionComposition(
                    bestMineralMatchCombination.MineralCompositionsNormalized, ref mineralConcentrations, true))
                {
                    break;
                }

                // Partial output from a failed attempt is discarded, so the next candidate starts
                // from an empty dictionary and an all-failed run ends with a null best match.
                mineralConcentrations.Clear();
                bestMineralMatchCombination = null;
            }

            if (mineralConcentrations.Any() == false && bestMineralMatchCombination != null)
            {
                mineralConcentrations.Clear();
            }

            double spectralMatch;
            double rawError;
            SolidSolutionCompositionalRangeId convergedMineralVariationID;
            IReadOnlyDictionary<MineralVariationId, double> rawMineralConcentrations;
            if (bestMineralMatchCombination == null)
            {
                spectralMatch = 0.0;
                rawError = double.NaN;
                convergedMineralVariationID = SolidSolutionCompositionalRangeId.Unclassified;
                rawMineralConcentrations = new Dictionary<MineralVariationId, double>();
            }
            else
            {
                spectralMatch = bestMineralMatchCombination.SpectralMatch;
                rawError = bestMineralMatchCombination.RawError;
                // The key of the highest-concentration entry becomes the dominant range; First
                // takes one entry when MaxByReplacement yields ties, and it needs at least one
                // entry to exist.
                convergedMineralVariationID = mineralConcentrations
                    .MaxByReplacement(c => c.Value.Concentration)
                    .First()
                    .Key;
                // Raw concentrations are the matched combination's normalised compositions, before
                // solid-solution flattening.
                rawMineralConcentrations = bestMineralMatchCombination.MineralCompositionsNormalized;
            }

            double countRate = GetCountRate(spectrum, edsDwellTimeMs);

            return new PointClassificationResult(pixel,
                spectralMatch,
                rawError,
                rawMineralConcentrations,
                mineralConcentrations,
                convergedMineralVariationID,
                countRate,
                spectrum,
                areaMicronsSq);
        }

        /// <summary>
        /// Returns counts per second. For example, 5000 counts with a live time of 2.0 gives 2500.
        /// With no live time and a 4 ms dwell, it gives 5000 / 0.004 = 1,250,000. With neither
        /// value, it returns the raw total.
        /// </summary>
        private static double GetCountRate(ISpectrum spectrum, double edsDwellTimeMs)
        {
            if (spectrum == null)
            {
                // A point without a spectrum reports a rate of zero rather than failing.
                return 0.0;
            }

            var totalCounts = spectrum.TotalCounts;
            // A null or zero live time falls through to the dwell-time estimate, which also avoids
            // a division by zero.
            if (spectrum.LiveTime != null && spectrum.LiveTime.Value != 0.0)
            {
                return totalCounts / spectrum.LiveTime.Value;
            }

            if (edsDwellTimeMs != 0.0)
            {
                // The dwell time is converted from milliseconds to seconds before dividing.
                return totalCounts / (edsDwellTimeMs / 1000.0);
            }

            return totalCounts;
        }
    }
}
