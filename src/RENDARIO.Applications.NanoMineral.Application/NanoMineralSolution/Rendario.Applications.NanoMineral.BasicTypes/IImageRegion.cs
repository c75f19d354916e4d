/*
 * Defines a region of an image: its bounds, its included pixel segments, and a shifted copy.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Rendario.Applications.NanoMineral.BasicTypes
{
    public interface IImageRegion
    {
        Rectangle Bounds { get; }
        IEnumerable<RegionSegment> IncludedAreas { get; }
        IImageRegion Translate(Size offset);
    }
}
