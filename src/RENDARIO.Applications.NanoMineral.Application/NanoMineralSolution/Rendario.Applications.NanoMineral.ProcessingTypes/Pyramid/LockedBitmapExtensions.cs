/*
 * Fills every included segment of a region with one palette index, passing each segment's bounds
 * and pixel set to LockedBitmap.SetRegion.
 */
using Rendario.Applications.NanoMineral.BasicTypes;
using Rendario.Applications.NanoMineral.Utils;

namespace Rendario.Applications.NanoMineral.ProcessingTypes
{
    public static class LockedBitmapExtensions
    {
        public static void SetRegion(this LockedBitmap image, IImageRegion region, byte paletteIndex)
        {
            foreach (RegionSegment segment in region.IncludedAreas)
            {
                image.SetRegion(segment.Bounds, segment.Pixels, paletteIndex);
            }
        }
    }
}
