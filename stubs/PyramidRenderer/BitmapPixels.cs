// Stand-in for the PyramidRenderer library, which cannot be had here: a plain tile renderer that keeps real pixels on disk.
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace PyramidRenderer
{
    /// <summary>
    /// Moves a bitmap's pixels to and from an array that holds them row by row, without padding.
    /// </summary>
    internal static class BitmapPixels
    {
        public static byte[] Read(Bitmap bitmap)
        {
            BitmapData data = bitmap.LockBits(new Rectangle(Point.Empty, bitmap.Size), ImageLockMode.ReadOnly, bitmap.PixelFormat);
            int rowBytes = bitmap.Width * Image.GetPixelFormatSize(bitmap.PixelFormat) / 8;
            var pixels = new byte[rowBytes * bitmap.Height];
            for (int y = 0; y < bitmap.Height; y++)
            {
                Marshal.Copy(data.Scan0 + y * data.Stride, pixels, y * rowBytes, rowBytes);
            }
            bitmap.UnlockBits(data);
            return pixels;
        }

        public static void Write(Bitmap bitmap, byte[] pixels)
        {
            BitmapData data = bitmap.LockBits(new Rectangle(Point.Empty, bitmap.Size), ImageLockMode.WriteOnly, bitmap.PixelFormat);
            int rowBytes = bitmap.Width * Image.GetPixelFormatSize(bitmap.PixelFormat) / 8;
            for (int y = 0; y < bitmap.Height; y++)
            {
                Marshal.Copy(pixels, y * rowBytes, data.Scan0 + y * data.Stride, rowBytes);
            }
            bitmap.UnlockBits(data);
        }
    }
}
