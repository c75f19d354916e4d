/*
 * Grayscale additive pyramid that paints a region's intensity, given as a fraction of one, into
 * 8-bit tiles. The fraction is clamped to [0, 1] and converted to a palette byte before it is
 * written.
 */
using System;
using System.Drawing;
using Rendario.Applications.NanoMineral.BasicTypes;
using Rendario.Applications.NanoMineral.ProcessingTypes.Extensions;
using Rendario.Applications.NanoMineral.Utils;
using Nano.Utils.Common.MathHelpers;

namespace Rendario.Applications.NanoMineral.ProcessingTypes
{
    public class GrayScalePyramid : Pyramid<double>, IGrayScalePyramid
    {
        /// <summary>
        /// Has the same parameters as the constructor, so a container can build instances from it.
        /// </summary>
        public delegate IGrayScalePyramid Factory(string path, Size imageSize, PyramidImageCache pyramidImageCache);

        public GrayScalePyramid(
            string path,
            Size imageSize,
            PyramidImageCache pyramidImageCache)
            : base(path, imageSize, PyramidType.GrayScaleAdditive, pyramidImageCache)
        {
        }

        protected override void UpdateTempImage(LockedBitmap lockedBitmap, IImageRegion region, double intensityFractionOfOne)
        {
            // Values within 1E-10 of 1, such as 1.00000000001, are snapped to exactly 1.0 before
            // conversion.
            if (Math.Abs(intensityFractionOfOne - 1.0) < 1E-10)
            {
                intensityFractionOfOne = 1.0;
            }
            if (intensityFractionOfOne > 1.0 || intensityFractionOfOne < 0.0)
            {
                intensityFractionOfOne = MathEx.Clamp(intensityFractionOfOne, 0.0, 1.0);
            }
            byte pixelPaletteIndex = intensityFractionOfOne.ConvertProportionToPixelColourByte();
            // A zero byte writes nothing, so regions at zero intensity keep whatever the tile
            // already held.
            if (pixelPaletteIndex > 0)
            {
                lockedBitmap.SetRegion(region, pixelPaletteIndex);
            }
        }
    }
}
