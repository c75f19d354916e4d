// Stand-in for the Nano.Utils.Common library, which cannot be had here: only the members this project calls.
namespace Nano.Utils.Common.Collections
{
    public interface IReadOnlyCollectionLong<T>
    {
    }
}
