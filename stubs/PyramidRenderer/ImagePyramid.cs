// Stand-in for the PyramidRenderer library, which cannot be had here: a plain tile renderer that keeps real pixels on disk.
// Tiles hold the level's pixels; each level is 1/Step of the one below, made by taking every Step-th pixel.
using System;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;

namespace PyramidRenderer
{
    public class ImagePyramid : IDisposable
    {
        private const string DefinitionFileName = "pyramid.xml";
        private readonly PyramidParameters _parameters;
        private readonly ITileImageProvider _provider;
        private readonly int _bytesPerPixel;

        public ImagePyramid(Size tileSize, Point imagePos, Size imageSize, int step, ITileImageProvider provider)
        {
            _provider = provider;
            _bytesPerPixel = Image.GetPixelFormatSize(provider.PixelFormat) / 8;
            _parameters = new PyramidParameters
            {
                FilePathTemplate = provider.FilePathTemplate,
                ImageSize = imageSize,
                TileSize = tileSize,
                Step = step,
                ImagePos = imagePos
            };
        }

        public SizeF PhysicalSize
        {
            get { return _parameters.PhysicalSize; }
            set { _parameters.PhysicalSize = value; }
        }

        public SizeF PixelSize
        {
            get { return _parameters.PixelSize; }
            set { _parameters.PixelSize = value; }
        }

        /// <summary>
        /// The area of the full size image; blank where nothing was drawn.
        /// </summary>
        public Image ReadImage(Rectangle area)
        {
            Bitmap image = _provider.CreateBitmap(area.Width, area.Height);
            BitmapPixels.Write(image, ReadLevel(0, area));
            return image;
        }

        /// <summary>
        /// Stores the image's pixels into the area of the full size image and refreshes the levels above.
        /// </summary>
        public void DrawImage(Bitmap image, Rectangle area)
        {
            WriteLevel(0, area, BitmapPixels.Read(image));
            int step = _parameters.Step;
            for (int level = 1; level < _parameters.Levels; level++)
            {
                var reducedArea = Rectangle.FromLTRB(area.Left / step, area.Top / step,
                    (area.Right + step - 1) / step, (area.Bottom + step - 1) / step);
                area = new Rectangle(reducedArea.X * step, reducedArea.Y * step, reducedArea.Width * step, reducedArea.Height * step);
                byte[] pixels = ReadLevel(level - 1, area);
                byte[] reduced = new byte[reducedArea.Width * reducedArea.Height * _bytesPerPixel];
                for (int y = 0; y < reducedArea.Height; y++)
                {
                    for (int x = 0; x < reducedArea.Width; x++)
                    {
                        Buffer.BlockCopy(pixels, (y * step * area.Width + x * step) * _bytesPerPixel,
                            reduced, (y * reducedArea.Width + x) * _bytesPerPixel, _bytesPerPixel);
                    }
                }
                WriteLevel(level, reducedArea, reduced);
                area = reducedArea;
            }
        }

        public void WriteDefinitionFiles(string folder)
        {
            Directory.CreateDirectory(folder);
            using (FileStream stream = File.Create(Path.Combine(folder, DefinitionFileName)))
            {
                new XmlSerializer(typeof(PyramidParameters)).Serialize(stream, _parameters);
            }
        }

        public static PyramidParameters ReadDefinitionFile(string folder)
        {
            using (FileStream stream = File.OpenRead(Path.Combine(folder, DefinitionFileName)))
            {
                return (PyramidParameters)new XmlSerializer(typeof(PyramidParameters)).Deserialize(stream);
            }
        }

        public void Dispose()
        {
            _provider.Dispose();
        }

        private byte[] ReadLevel(int level, Rectangle area)
        {
            var pixels = new byte[area.Width * area.Height * _bytesPerPixel];
            ForEachTile(area, (column, row, tileArea) =>
            {
                byte[] tile = _provider.ReadTile(level, column, row);
                if (tile != null)
                {
                    CopyPixels(tile, tileArea, pixels, area);
                }
            });
            return pixels;
        }

        private void WriteLevel(int level, Rectangle area, byte[] pixels)
        {
            ForEachTile(area, (column, row, tileArea) =>
            {
                byte[] tile = _provider.ReadTile(level, column, row)
                    ?? new byte[tileArea.Width * tileArea.Height * _bytesPerPixel];
                CopyPixels(pixels, area, tile, tileArea);
                _provider.WriteTile(level, column, row, tile);
            });
        }

        private void ForEachTile(Rectangle area, Action<int, int, Rectangle> action)
        {
            Size tileSize = _parameters.TileSize;
            for (int row = area.Top / tileSize.Height; row * tileSize.Height < area.Bottom; row++)
            {
                for (int column = area.Left / tileSize.Width; column * tileSize.Width < area.Right; column++)
                {
                    action(column, row, new Rectangle(new Point(column * tileSize.Width, row * tileSize.Height), tileSize));
                }
            }
        }

        /// <summary>
        /// Copies the pixels where the two areas overlap; each array holds its area row by row.
        /// </summary>
        private void CopyPixels(byte[] source, Rectangle sourceArea, byte[] target, Rectangle targetArea)
        {
            Rectangle overlap = Rectangle.Intersect(sourceArea, targetArea);
            for (int y = overlap.Top; y < overlap.Bottom; y++)
            {
                Buffer.BlockCopy(source, ((y - sourceArea.Y) * sourceArea.Width + overlap.X - sourceArea.X) * _bytesPerPixel,
                    target, ((y - targetArea.Y) * targetArea.Width + overlap.X - targetArea.X) * _bytesPerPixel,
                    overlap.Width * _bytesPerPixel);
            }
        }

        public class PyramidParameters
        {
            public string FilePathTemplate { get; set; }
            public Size ImageSize { get; set; }
            public Size TileSize { get; set; }
            public int Step { get; set; }
            public Point ImagePos { get; set; }
            public SizeF PhysicalSize { get; set; }
            public SizeF PixelSize { get; set; }

            /// <summary>
            /// The count of levels, each 1/Step of the one below, until the image fits in one tile.
            /// </summary>
            public int Levels
            {
                get
                {
                    int levels = 1;
                    for (Size size = ImageSize; size.Width > TileSize.Width || size.Height > TileSize.Height; levels++)
                    {
                        size = new Size((size.Width + Step - 1) / Step, (size.Height + Step - 1) / Step);
                    }
                    return levels;
                }
            }
        }
    }
}
