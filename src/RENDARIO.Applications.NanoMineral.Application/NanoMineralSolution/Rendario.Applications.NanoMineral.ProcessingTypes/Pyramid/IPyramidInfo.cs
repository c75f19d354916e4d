/*
 * Describes a pyramid's full size, tile size, step and level count, and maps a tile's level,
 * column and row to a file path.
 */
using System.Drawing;

namespace Rendario.Applications.NanoMineral.ProcessingTypes
{
    public interface IPyramidInfo
    {
        Size OverallSize { get; }
        Size TileSize { get; }
        int Step { get; }
        int Levels { get; }
        string _path { get; }
        string PathToTile(int level, int column, int row);
    }
}
