// Stand-in for the PyramidRenderer library, which cannot be had here: a plain tile renderer that keeps real pixels on disk.
using System.Drawing;
using System.Drawing.Imaging;
using PyramidRenderer.Various;

namespace PyramidRenderer
{
    /// <summary>
    /// Tiles of 8bpp indexed pixels over a grey palette: index i is grey level i.
    /// </summary>
    public class GrayscaleTileImageProvider : PerseusTileImageProvider
    {
        public GrayscaleTileImageProvider(string dataFolder, Size tileSize, string filePathTemplate, TileBitmapCache cache, bool readOnly)
            : base(dataFolder, tileSize, filePathTemplate, cache, PixelFormat.Format8bppIndexed)
        {
        }

        public override Bitmap CreateBitmap(int width, int height)
        {
            Bitmap bitmap = base.CreateBitmap(width, height);
            ColorPalette palette = bitmap.Palette;
            for (int i = 0; i < palette.Entries.Length; i++)
            {
                palette.Entries[i] = Color.FromArgb(i, i, i);
            }
            bitmap.Palette = palette;
            return bitmap;
        }
    }
}
