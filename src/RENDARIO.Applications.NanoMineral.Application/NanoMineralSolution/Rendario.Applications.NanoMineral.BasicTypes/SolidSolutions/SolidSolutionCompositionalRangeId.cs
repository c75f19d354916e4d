/*
 * Identifies a compositional range by wrapping it. Equality and hashing are delegated to the
 * wrapped range. Unclassified wraps null, so every instance built with null equals it and hashes
 * to 0.
 */
namespace Rendario.Applications.NanoMineral.BasicTypes.SolidSolutions
{
    public sealed class SolidSolutionCompositionalRangeId
    {
        public static readonly SolidSolutionCompositionalRangeId Unclassified = new SolidSolutionCompositionalRangeId(null);

        public SolidSolutionCompositionalRangeId(ICompositionalRange compositionalRange)
        {
            CompositionalRange = compositionalRange;
        }

        public ICompositionalRange CompositionalRange { get; }

        public override bool Equals(object obj)
        {
            // The static object.Equals is true when both are null, false when only one is null,
            // and otherwise calls the range's own Equals.
            return obj is SolidSolutionCompositionalRangeId other && Equals(other.CompositionalRange, CompositionalRange);
        }

        public override int GetHashCode()
        {
            return CompositionalRange?.GetHashCode() ?? 0;
        }
    }
}
