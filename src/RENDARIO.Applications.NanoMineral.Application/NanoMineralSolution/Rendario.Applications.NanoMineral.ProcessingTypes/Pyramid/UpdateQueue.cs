/*
 * Collects region and pixel-value updates for one pyramid and hands them to IPyramid.Update in
 * batches. A batch is sent when adding a region would grow its bounding box past a pixel-area
 * limit, or when Flush is called. A lock guards the queue and its bounds, while the pyramid itself
 * is updated outside the lock.
 */
using Rendario.Applications.NanoMineral.BasicTypes;
using Nano.Utils.Common.System;
using System;
using System.Collections.Generic;
using System.Drawing;
using Nano.Utils.Common;
using Nano.Utils.Common.Collections;

namespace Rendario.Applications.NanoMineral.ProcessingTypes
{
    public class UpdateQueue<TPixel>:IUpdateQueue
    {
        /// <summary>
        /// The limit is the pixel area of the batch's bounding box: 2,097,152, about a 1448 x 1448
        /// square.
        /// </summary>
        private const long DefaultMaxUpdateSize = 2 * 1024 * 1024;
        private long MaxUpdateSize;
        private const string MaxUpdateStringAppConfigString = "MaxPyramidUpdateSize";
        public static UpdateQueue<TPixel> Create(IPyramid<TPixel> pyramid)
        {
            return new UpdateQueue<TPixel>(pyramid);
        }

        /// <summary>
        /// The configured MaxPyramidUpdateSize is capped at the default when physical memory is 17
        /// GB or less. For example, a configured 8,000,000 becomes 2,097,152 there.
        /// </summary>
        private void SetMaxUpdateSize()
        {
            MaxUpdateSize = ConfigurationParameterParser.GetLong(MaxUpdateStringAppConfigString, DefaultMaxUpdateSize);
            if (SystemEnvironment.PhysicalMemoryGB <= 17)
            {
                MaxUpdateSize = Math.Min(MaxUpdateSize, DefaultMaxUpdateSize);
            }
        }

        private readonly object _lockQueue = new object();
        private readonly IPyramid<TPixel> _pyramid;
        private Queue<Tuple<IImageRegion, TPixel>> _updates = new Queue<Tuple<IImageRegion, TPixel>>();
        /// <summary>
        /// Holds the union of the bounds of all queued regions, and is null after Flush.
        /// </summary>
        private Rectangle? _bounds;

        public UpdateQueue(IPyramid<TPixel> pyramid)
        {
            _pyramid = pyramid;
            SetMaxUpdateSize();
        }

        /// <summary>
        /// When the region would push the bounding area past the limit, the current batch is
        /// swapped out and sent, and the region starts a new batch. For example, with 1000 x 1000
        /// bounds at the origin, a 100 x 100 region at x = 3000 gives a 3100 x 1000 union of
        /// 3,100,000. That exceeds 2,097,152, so the old batch is sent.
        /// </summary>
        public void Add(IImageRegion region, TPixel value)
        {
            IReadOnlyCollection<Tuple<IImageRegion, TPixel>> oldUpdates = null;
            lock (_lockQueue)
            {
                var newBounds = _bounds.HasValue ? Rectangle.Union(_bounds.Value, region.Bounds) : region.Bounds;
                // The cast to long keeps width times height from overflowing int on large
                // rectangles.
                if ((long)newBounds.Width * newBounds.Height > MaxUpdateSize)
                {
                    oldUpdates = _updates;
                    _updates = new Queue<Tuple<IImageRegion, TPixel>>();
                    _bounds = region.Bounds;
                }
                else
                {
                    _bounds = newBounds;
                }
                _updates.Enqueue(Tuple.Create(region, value));
            }
            // Update runs outside the lock, so the lock is held only while queues are swapped.
            if (oldUpdates != null)
            {
                _pyramid.Update(oldUpdates);
            }
        }

        /// <summary>
        /// Sends whatever is queued, even an empty queue, and clears the bounds so the next Add
        /// starts a fresh batch.
        /// </summary>
        public void Flush()
        {
            IReadOnlyCollection<Tuple<IImageRegion, TPixel>> updates;
            lock (_lockQueue)
            {
                updates = _updates;
                _updates = new Queue<Tuple<IImageRegion, TPixel>>();
                _bounds = null;
            }
            _pyramid.Update(updates);
        }
    }
}
