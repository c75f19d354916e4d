using System.Drawing;

namespace Rendario.Applications.NanoMineral.BasicTypes
{
    public class RegionSegment
    {
        /// <summary>
        /// The included pixels within Bounds, row by row: Pixels[y * Bounds.Width + x].
        /// </summary>
        public RegionSegment(Rectangle bounds, bool[] pixels)
        {
            Bounds = bounds;
            Pixels = pixels;
        }

        public Rectangle Bounds { get; }
        public bool[] Pixels { get; }
    }
}
