using Rendario.Applications.NanoMineral.BasicTypes;
using System.Drawing;

namespace Rendario.Applications.NanoMineral.ProcessingTypes
{
    public interface IXRayPosition
    {
        Point XRayCoordinate { get; }
        IImageRegion RepresentedRegion { get; }
        int RepresentedRegionPixelCount { get; }
        IXRayId XrayId { get; }
        /// <summary>
        /// This indicates if the X-ray pixel corresponds with a Long Counted pixel.
        /// For datasets that are not in fact Long Count, this should be false.
        /// </summary>
        bool LongCountPixel { get; }
    }
}
