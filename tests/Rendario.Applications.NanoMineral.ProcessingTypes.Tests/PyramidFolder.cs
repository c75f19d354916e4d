using System;
using System.Drawing;
using System.IO;

namespace Rendario.Applications.NanoMineral.ProcessingTypes.Tests
{
    /// <summary>
    /// A temporary folder for a pyramid, and the grey levels of its tiles.
    /// </summary>
    public abstract class PyramidFolder : IDisposable
    {
        /// <summary>
        /// A new name per instance keeps tests from reading each other's tiles.
        /// </summary>
        protected readonly string Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        /// <summary>
        /// The grey level at a pixel of the level, read from its tile file; 0 where no tile was written.
        /// </summary>
        protected static int Grey(IPyramidInfo info, int level, int x, int y)
        {
            // Tile index by integer division, position within it by remainder: with 16-pixel
            // tiles, x = 30 lies in tile 1 at offset 14.
            string path = info.PathToTile(level, x / info.TileSize.Width, y / info.TileSize.Height);
            if (!File.Exists(path))
            {
                return 0;
            }
            using (var tile = new Bitmap(path))
            {
                // Grey pixels have equal channels, so red alone gives the level.
                return tile.GetPixel(x % info.TileSize.Width, y % info.TileSize.Height).R;
            }
        }

        public void Dispose()
        {
            // Recursive, so the tile files go with the folder.
            Directory.Delete(Folder, true);
        }
    }
}
