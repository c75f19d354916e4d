/*
 * Locks a bitmap's whole pixel area for read-write in its own format when created, and unlocks it
 * on Dispose. SetRegion writes straight into the locked memory, so it must be called between
 * CreateReadWrite and Dispose.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Rendario.Applications.NanoMineral.Utils
{
    public sealed class LockedBitmap : IDisposable
    {
        private readonly Bitmap _bitmap;
        private readonly BitmapData _data;

        private LockedBitmap(Bitmap bitmap)
        {
            _bitmap = bitmap;
            _data = bitmap.LockBits(new Rectangle(Point.Empty, bitmap.Size), ImageLockMode.ReadWrite, bitmap.PixelFormat);
        }

        public static LockedBitmap CreateReadWrite(Bitmap bitmap)
        {
            return new LockedBitmap(bitmap);
        }

        /// <summary>
        /// Writes the palette index into each included pixel of an 8bpp indexed bitmap;
        /// pixels holds the included pixels within bounds, row by row.
        /// </summary>
        public void SetRegion(Rectangle bounds, bool[] pixels, byte paletteIndex)
        {
            for (int y = 0; y < bounds.Height; y++)
            {
                for (int x = 0; x < bounds.Width; x++)
                {
                    if (pixels[y * bounds.Width + x])
                    {
                        // The byte offset is (bounds.Y + y) * Stride + bounds.X + x, one byte per
                        // pixel. Stride includes row padding, so with bounds at (10,10), stride
                        // 200 and x = y = 0, the offset is 2010.
                        Marshal.WriteByte(_data.Scan0, (bounds.Y + y) * _data.Stride + bounds.X + x, paletteIndex);
                    }
                }
            }
        }

        public void Dispose()
        {
            _bitmap.UnlockBits(_data);
        }
    }
}
