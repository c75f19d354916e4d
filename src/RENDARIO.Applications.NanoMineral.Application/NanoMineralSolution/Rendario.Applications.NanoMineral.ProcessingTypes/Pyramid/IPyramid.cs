/*
 * Applies a batch of region and pixel-value pairs to an image pyramid and exposes that pyramid's
 * geometry.
 */
using Rendario.Applications.NanoMineral.BasicTypes;
using System;
using System.Collections.Generic;

namespace Rendario.Applications.NanoMineral.ProcessingTypes
{
    public interface IPyramid<TPixel>
    {
        IPyramidInfo PyramidInfo { get; }
        void Update(IReadOnlyCollection<Tuple<IImageRegion, TPixel>> updates);
    }
}
