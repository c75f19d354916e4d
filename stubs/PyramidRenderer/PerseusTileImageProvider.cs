// Stand-in for the PyramidRenderer library, which cannot be had here: a plain tile renderer that keeps real pixels on disk.
// Tiles are kept as files, encoded as PNG whatever the template's extension: libgdiplus cannot encode an 8bpp indexed TIFF.
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using PyramidRenderer.Various;

namespace PyramidRenderer
{
    public class PerseusTileImageProvider : ITileImageProvider
    {
        private readonly string _dataFolder;
        private readonly Size _tileSize;
        private readonly TileBitmapCache _cache;

        /// <param name="readOnly">taken for the renderer's signature; this stand-in does not use it</param>
        public PerseusTileImageProvider(string dataFolder, Size tileSize, string filePathTemplate, TileBitmapCache cache, bool readOnly)
            : this(dataFolder, tileSize, filePathTemplate, cache, PixelFormat.Format32bppArgb)
        {
        }

        protected PerseusTileImageProvider(string dataFolder, Size tileSize, string filePathTemplate, TileBitmapCache cache, PixelFormat pixelFormat)
        {
            _dataFolder = dataFolder;
            _tileSize = tileSize;
            _cache = cache;
            FilePathTemplate = filePathTemplate;
            PixelFormat = pixelFormat;
        }

        public string FilePathTemplate { get; }
        public PixelFormat PixelFormat { get; }

        public static string GenerateFilename(string folder, string template, int level, int column, int row)
        {
            string name = template.Replace("{l}", level.ToString()).Replace("{c}", column.ToString()).Replace("{r}", row.ToString());
            return Path.Combine(folder, name.Replace('\\', Path.DirectorySeparatorChar));
        }

        public virtual Bitmap CreateBitmap(int width, int height)
        {
            return new Bitmap(width, height, PixelFormat);
        }

        public byte[] ReadTile(int level, int column, int row)
        {
            string path = GenerateFilename(_dataFolder, FilePathTemplate, level, column, row);
            byte[] pixels = _cache.Get(path);
            if (pixels == null && File.Exists(path))
            {
                using (var tile = new Bitmap(path))
                {
                    pixels = BitmapPixels.Read(tile);
                }
                _cache.Put(path, pixels);
            }
            return pixels;
        }

        public void WriteTile(int level, int column, int row, byte[] pixels)
        {
            string path = GenerateFilename(_dataFolder, FilePathTemplate, level, column, row);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (Bitmap tile = CreateBitmap(_tileSize.Width, _tileSize.Height))
            {
                BitmapPixels.Write(tile, pixels);
                tile.Save(path, ImageFormat.Png);
            }
            _cache.Put(path, pixels);
        }

        /// <summary>
        /// Gives this provider's tiles back to the shared cache.
        /// </summary>
        public void Dispose()
        {
            _cache.Remove(_dataFolder);
        }
    }
}
