/*
 * Checks PointClassificationResult.Create with fake matches, a fake flatten engine and a fake
 * spectrum. Matches are passed in list order. The first one the engine accepts supplies the
 * spectral match, raw error, concentrations and dominant range. When none is accepted, the point
 * has a zero match, a NaN error and empty results. A theory covers how the count rate is derived
 * from live time, dwell time and total counts.
 */
using System.Collections.Generic;
using Rendario.Applications.NanoMineral.BasicTypes;
using Rendario.Applications.NanoMineral.BasicTypes.SolidSolutions;
using Rendario.Applications.NanoMineral.BasicTypes.XrayAnalysis;
using Xunit;

namespace Rendario.Applications.NanoMineral.ProcessingTypes.Tests
{
    public class PointClassificationResultTests
    {
        private sealed class Range : ICompositionalRange
        {
        }

        private sealed class Match : IMineralCombinationMatch
        {
            /// <summary>
            /// Each Match instance gets its own dictionary instance, which the engine's Accepted
            /// lookup uses as a key.
            /// </summary>
            public IReadOnlyDictionary<MineralVariationId, double> MineralCompositionsNormalized { get; } =
                new Dictionary<MineralVariationId, double> { { new MineralVariationId(1), 1.0 } };
            public double SpectralMatch { get; set; }
            public double RawError { get; set; }
        }

        private sealed class Spectrum : ISpectrum
        {
            public double TotalCounts { get; set; }
            public double? LiveTime { get; set; }
        }

        /// <summary>
        /// Accepts only the combinations it was given compositions for; a refusal leaves a stray composition behind.
        /// </summary>
        private sealed class FlattenEngine : ICompositionalFlattenEngine
        {
            /// <summary>
            /// Keyed by the concentration dictionary itself. Dictionary does not override Equals,
            /// so a lookup only finds the exact instance a Match exposes, not an equal copy.
            /// </summary>
            public readonly Dictionary<IReadOnlyDictionary<MineralVariationId, double>, Dictionary<SolidSolutionCompositionalRangeId, CompositionResult>> Accepted =
                new Dictionary<IReadOnlyDictionary<MineralVariationId, double>, Dictionary<SolidSolutionCompositionalRangeId, CompositionResult>>();

            public bool ComputeSolidSolutionComposition(IReadOnlyDictionary<MineralVariationId, double> mineralConcentrations,
                ref Dictionary<SolidSolutionCompositionalRangeId, CompositionResult> compositions, bool normalise)
            {
                // On a refusal, the engine adds a 0.9 composition to the caller's dictionary
                // before returning false. The winning test then checks the point's concentrations
                // against the accepted entries.
                if (!Accepted.TryGetValue(mineralConcentrations, out var accepted))
                {
                    compositions.Add(new SolidSolutionCompositionalRangeId(new Range()), new CompositionResult(0.9));
                    return false;
                }
                foreach (var composition in accepted)
                {
                    compositions.Add(composition.Key, composition.Value);
                }
                return true;
            }
        }

        [Fact]
        public void FirstAcceptedCombinationWinsAndItsLargestConcentrationIsDominant()
        {
            // Refused is listed first and has the highest spectral match, yet the engine refuses
            // it, so the point's values must come from the next match.
            var refused = new Match { SpectralMatch = 0.9 };
            var accepted = new Match { SpectralMatch = 0.8, RawError = 0.1 };
            var later = new Match { SpectralMatch = 0.7 };
            var minor = new Range();
            var major = new Range();
            var engine = new FlattenEngine();
            engine.Accepted[accepted.MineralCompositionsNormalized] = new Dictionary<SolidSolutionCompositionalRangeId, CompositionResult>
            {
                { new SolidSolutionCompositionalRangeId(minor), new CompositionResult(0.3) },
                { new SolidSolutionCompositionalRangeId(major), new CompositionResult(0.7) }
            };
            // Later is also acceptable. A result taken from accepted therefore shows that the
            // first accepted match wins, not the last one.
            engine.Accepted[later.MineralCompositionsNormalized] = new Dictionary<SolidSolutionCompositionalRangeId, CompositionResult>
            {
                { new SolidSolutionCompositionalRangeId(minor), new CompositionResult(1.0) }
            };

            IClassifiedPoint point = PointClassificationResult.Create(engine, null, new List<IMineralCombinationMatch> { refused, accepted, later }, null, 0, 1);

            // 0.8 and 0.1 are the values of accepted, not of refused (0.9) or later (0.7).
            Assert.Equal(0.8, point.SpectralMatch);
            Assert.Equal(0.1, point.RawError);
            Assert.Same(accepted.MineralCompositionsNormalized, point.RawMineralConcentrations);
            Assert.Equal(2, point.MineralConcentrationsNormalised.Count);
            // Major has 0.7 against 0.3 for minor, so it is expected as the dominant range.
            Assert.Same(major, point.DominantCompositionalRange);
        }

        [Fact]
        public void NoAcceptedCombinationLeavesThePointUnclassified()
        {
            IClassifiedPoint point = PointClassificationResult.Create(new FlattenEngine(), null,
                new List<IMineralCombinationMatch> { new Match { SpectralMatch = 0.9 } }, null, 0, 1);

            // With every match refused, no match value is used: the spectral match is 0.0 and the
            // raw error is NaN.
            Assert.Equal(0.0, point.SpectralMatch);
            Assert.True(double.IsNaN(point.RawError));
            Assert.Null(point.DominantCompositionalRange);
            Assert.Empty(point.RawMineralConcentrations);
            Assert.Empty(point.MineralConcentrationsNormalised);
        }

        /// <summary>
        /// Worked cases with 100 total counts. A live time of 2 gives 100 / 2 = 50. With no live
        /// time, a 500 ms dwell gives 100 / 0.5 s = 200. A live time of 0 with a 0 dwell falls back
        /// to the 100 total counts. With no spectrum, the rate is 0.
        /// </summary>
        [Theory]
        [InlineData(true, 2.0, 500.0, 50.0)]
        [InlineData(true, null, 500.0, 200.0)]
        [InlineData(true, 0.0, 0.0, 100.0)]
        [InlineData(false, null, 500.0, 0.0)]
        public void CountRateComesFromLiveTimeElseDwellTimeElseTotalCounts(bool hasSpectrum, double? liveTime, double dwellTimeMs, double expected)
        {
            var spectrum = hasSpectrum ? new Spectrum { TotalCounts = 100, LiveTime = liveTime } : null;

            IClassifiedPoint point = PointClassificationResult.Create(new FlattenEngine(), null, new List<IMineralCombinationMatch>(), spectrum, dwellTimeMs, 1);

            Assert.Equal(expected, point.CountRate);
        }
    }
}
