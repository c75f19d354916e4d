/*
 * Wraps an integer id with value equality, where equal ids mean equal objects and the id is the
 * hash. No == operator is defined, so == still compares references.
 */
namespace Rendario.Applications.NanoMineral.BasicTypes.SolidSolutions
{
    public sealed class MineralVariationId
    {
        private readonly int _id;

        public MineralVariationId(int id)
        {
            _id = id;
        }

        public override bool Equals(object obj)
        {
            return obj is MineralVariationId other && other._id == _id;
        }

        public override int GetHashCode()
        {
            return _id;
        }
    }
}
