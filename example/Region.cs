/*
 * Describes a region as a bounding rectangle and a predicate over coordinates inside it. The
 * predicate is evaluated once into a row-by-row bool array. That array is handed out as a single
 * segment and shared with translated copies.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Rendario.Applications.NanoMineral.BasicTypes;

namespace PyramidExample
{
    /// <summary>
    /// A region of the image: the pixels of its bounds that a shape includes.
    /// </summary>
    internal sealed class Region : IImageRegion
    {
        private readonly bool[] _pixels;

        /// <summary>
        /// Index i maps to local x = i % Width and y = i / Width, so with width 180, i = 181 gives
        /// (1,1).
        /// </summary>
        public Region(Rectangle bounds, Func<int, int, bool> includes)
            : this(bounds, Enumerable.Range(0, bounds.Width * bounds.Height)
                .Select(i => includes(i % bounds.Width, i / bounds.Width)).ToArray())
        {
        }

        private Region(Rectangle bounds, bool[] pixels)
        {
            Bounds = bounds;
            _pixels = pixels;
        }

        public Rectangle Bounds { get; }

        public IEnumerable<RegionSegment> IncludedAreas => new[] { new RegionSegment(Bounds, _pixels) };

        public IImageRegion Translate(Size offset)
        {
            return new Region(new Rectangle(Bounds.Location + offset, Bounds.Size), _pixels);
        }
    }
}
