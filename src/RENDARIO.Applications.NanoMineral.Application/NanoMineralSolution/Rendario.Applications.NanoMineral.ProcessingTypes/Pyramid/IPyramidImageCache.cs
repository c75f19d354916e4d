/*
 * Supplies the default tile size and step, a UI-thread shader setting and a per-pyramid cache
 * size, and empties shared tile caches.
 */
using System.Drawing;

namespace Rendario.Applications.NanoMineral.ProcessingTypes
{
    public interface IPyramidImageCache
    {
        Size DefaultPyramidTileSize { get; }
        int DefaultPyramidStep { get; }
        bool PermitShadersOnUIThread { get; }
        int DefaultNewPyramidIndependentCacheSizeMB { get; }
        void Clear();
    }
}
