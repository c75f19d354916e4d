// Stand-in for the PyramidRenderer library, which cannot be had here: a plain tile renderer that keeps real pixels on disk.
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace PyramidRenderer
{
    public interface ITileImageProvider : IDisposable
    {
        string FilePathTemplate { get; }
        PixelFormat PixelFormat { get; }
        Bitmap CreateBitmap(int width, int height);

        /// <summary>
        /// The tile's pixels row by row, or null where nothing was drawn.
        /// </summary>
        byte[] ReadTile(int level, int column, int row);
        void WriteTile(int level, int column, int row, byte[] pixels);
    }
}
