/*
 * Wraps a pyramid's root folder and its parameters. Size, tile size, step and level count are read
 * through from those parameters. Tile paths are built under a "data" subfolder of the root, using
 * the parameters' file path template.
 */
using System.IO;
using PyramidRenderer;
using static PyramidRenderer.ImagePyramid;
using System.Drawing;

namespace Rendario.Applications.NanoMineral.ProcessingTypes
{
    public class PyramidInfo : IPyramidInfo
    {
        public string _path { get; private set; }

        public PyramidParameters PyramidParameters { get; private set; }

        public Size OverallSize => PyramidParameters.ImageSize;

        public Size TileSize => PyramidParameters.TileSize;

        public int Step => PyramidParameters.Step;

        public int Levels => PyramidParameters.Levels;

        public PyramidInfo(string path, PyramidParameters pyramidParameters)
        {
            _path = path;
            PyramidParameters = pyramidParameters;
        }

        public string PathToTile(int level, int column, int row)
        {
            // The "data" folder, the template and the level, column and row are handed to the tile
            // provider's filename generator, which returns the full tile path.
            return PerseusTileImageProvider.GenerateFilename(Path.Combine(_path, "data"), PyramidParameters.FilePathTemplate, level, column, row);
        }
    }
}
