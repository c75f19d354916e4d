/*
 * Wraps a tiled ImagePyramid on disk and applies batched region updates to it. The constructor
 * creates the pyramid from default parameters taken from the shared image cache, writes its
 * definition files, then reads them back to build PyramidInfo. Update locks the pyramid and reads
 * the union of all update bounds as one bitmap. It then lets the subclass paint each region,
 * translated into that bitmap's coordinates, and draws the bitmap back. The pyramid type selects
 * either an 8-bit grayscale or a 32-bit tile provider.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Rendario.Applications.NanoMineral.BasicTypes;
using Rendario.Applications.NanoMineral.Utils;
using Nano.Utils.Common.System;
using PyramidRenderer;
using PyramidRenderer.Various;

namespace Rendario.Applications.NanoMineral.ProcessingTypes
{
    public abstract class Pyramid<TPixel> : IDisposable, IPyramid<TPixel>
    {
        /// <summary>
        /// Built from the definition file read back from disk, not from the in-memory parameters.
        /// </summary>
        private readonly IPyramidInfo _pyramidInfo;

        public IPyramidInfo PyramidInfo
        {
            get { return _pyramidInfo; }
        }

        /// <summary>
        /// Also serves as the lock object that serialises Update and Dispose.
        /// </summary>
        private readonly ImagePyramid _pyramid;

        protected enum PyramidType
        {
            MergedColour,
            GrayScaleAdditive
        }

        protected Pyramid(
            string path,
            Size imageSize,
            PyramidType pyramidType,
            PyramidImageCache pyramidImageCache)
        {
            // CreatePyramid writes the definition files, so the read on the next line sees exactly
            // what was just written; swapping the two calls would read stale or absent files.
            _pyramid = CreatePyramid(path, GetDefaultPyramidParameters(imageSize, pyramidImageCache), pyramidType, pyramidImageCache);
            ImagePyramid.PyramidParameters pyramidParameters = GetPyramidParameters(path);
            _pyramidInfo = new PyramidInfo(path, pyramidParameters);
        }
        
        /// <summary>
        /// Implementations paint one region with its value; the region is already in the temporary
        /// bitmap's coordinates.
        /// </summary>
        protected abstract void UpdateTempImage(
            LockedBitmap lockedBitmap,
            IImageRegion region,
            TPixel regionValue);

        public void Dispose()
        {
            lock (_pyramid)
            {
                _pyramid.Dispose();
            }
        }

        public void Update(IReadOnlyCollection<Tuple<IImageRegion, TPixel>> updates)
        {
            // An empty batch returns early, which also keeps the seedless Aggregate below from
            // throwing on an empty sequence.
            if (updates.Count == 0)
            {
                return;
            }

            lock (_pyramid)
            {
                // For example, regions at (10,10,5,5) and (20,12,4,4) give the union (10,10,14,6).
                Rectangle bounds = updates.Select(u => u.Item1.Bounds).Aggregate(Rectangle.Union);

                // This is the negated top-left of the union. With bounds at (10,10), the offset is
                // (-10,-10), so pyramid pixel (12,11) maps to bitmap pixel (2,1).
                Size topLeftPadding = Size.Empty - new Size(bounds.Location);

                using (Bitmap pyramidBitmap = (Bitmap)_pyramid.ReadImage(bounds))
                {
                    // The lock ends before DrawImage, so the painted pixels are released back to
                    // the bitmap before it is written to the pyramid.
                    using (LockedBitmap lockedBitmap = LockedBitmap.CreateReadWrite(pyramidBitmap))
                    {
                        foreach (Tuple<IImageRegion, TPixel> update in updates)
                        {
                            IImageRegion region = update.Item1;
                            TPixel regionValue = update.Item2;
                            
                            IImageRegion regionInBitmap = region.Translate(topLeftPadding);
                            
                            UpdateTempImage(lockedBitmap, regionInBitmap, regionValue);
                        }
                    }

                    // The whole union rectangle is written back, so pixels inside it that no
                    // region covers return unchanged, as they were read.
                    _pyramid.DrawImage(pyramidBitmap, bounds);
                }
            }
        }

        private static ImagePyramid.PyramidParameters GetDefaultPyramidParameters(Size pyramidSize, IPyramidImageCache pyramidImageCache)
        {
            // PhysicalSize and PixelSize are left at their defaults here and flow into the
            // ImagePyramid unchanged.
            return new ImagePyramid.PyramidParameters
            {
                FilePathTemplate = "l_{l}\\c_{c}\\tile_{r}.tif",
                ImageSize = pyramidSize,
                TileSize = pyramidImageCache.DefaultPyramidTileSize,
                Step = pyramidImageCache.DefaultPyramidStep,
                ImagePos = new Point(0, 0),
            };
        }
        
        private static ImagePyramid CreatePyramid(
            string pyramidLocation,
            ImagePyramid.PyramidParameters pyramidParameters,
            PyramidType pyramidType,
            PyramidImageCache pyramidImageCache)
        {
            ITileImageProvider tileImageProvider;
            // GrayScaleAdditive uses the shared 8-bit tile cache; every other type, here
            // MergedColour, uses the 32-bit cache. Both keep their tiles under a "data" subfolder.
            if (pyramidType == PyramidType.GrayScaleAdditive)
            {
                tileImageProvider = new GrayscaleTileImageProvider(
                    Path.Combine(pyramidLocation, "data"),
                    pyramidParameters.TileSize,
                    pyramidParameters.FilePathTemplate,
                    pyramidImageCache.SharedTileImageCache8B,
                    false);
            }
            else
            {
                tileImageProvider = new PerseusTileImageProvider(
                    Path.Combine(pyramidLocation, "data"),
                    pyramidParameters.TileSize,
                    pyramidParameters.FilePathTemplate,
                    pyramidImageCache.SharedTileImageCache32B,
                    false);
            }

            ImagePyramid imagePyramid = new ImagePyramid(
                pyramidParameters.TileSize,
                pyramidParameters.ImagePos,
                pyramidParameters.ImageSize,
                pyramidParameters.Step,
                tileImageProvider)
            {
                PhysicalSize = pyramidParameters.PhysicalSize,
                PixelSize = pyramidParameters.PixelSize
            };

            // Definition files are written on every construction, before the constructor reads
            // them back.
            WritePyramidParameters(pyramidLocation, imagePyramid);
            return imagePyramid;
        }

        public static ImagePyramid.PyramidParameters GetPyramidParameters(string pyramidLocation)
        {
            // Invariant culture keeps numbers in the definition files readable and writable
            // regardless of the user's locale, such as one that uses a decimal comma.
            using (CultureBlock.UseInvariantCulture())
            {
                return ImagePyramid.ReadDefinitionFile(pyramidLocation);
            }
        }

        private static void WritePyramidParameters(string pyramidLocation, ImagePyramid imagePyramid)
        {
            using (CultureBlock.UseInvariantCulture())
            {
                imagePyramid.WriteDefinitionFiles(pyramidLocation);
            }
        }
    }

}
