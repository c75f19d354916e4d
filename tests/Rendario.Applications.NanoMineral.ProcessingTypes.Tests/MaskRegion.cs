using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Rendario.Applications.NanoMineral.BasicTypes;

namespace Rendario.Applications.NanoMineral.ProcessingTypes.Tests
{
    /// <summary>
    /// A region as a caller hands it in: the included pixels of its bounds, row by row (all when no mask is given).
    /// </summary>
    internal sealed class MaskRegion : IImageRegion
    {
        private readonly bool[] _pixels;

        public MaskRegion(Rectangle bounds, bool[] pixels = null)
        {
            Bounds = bounds;
            // With no mask every pixel is included, one flag per pixel, so a 4 by 4 bounds gets 16
            // true flags.
            _pixels = pixels ?? Enumerable.Repeat(true, bounds.Width * bounds.Height).ToArray();
        }

        public Rectangle Bounds { get; }

        public IEnumerable<RegionSegment> IncludedAreas => new[] { new RegionSegment(Bounds, _pixels) };

        public IImageRegion Translate(Size offset)
        {
            // Only the bounds move; the copy keeps the same mask array.
            return new MaskRegion(new Rectangle(Bounds.Location + offset, Bounds.Size), _pixels);
        }
    }
}
