/*
 * Reads pyramid and tile-cache settings from the application's appSettings once, at construction.
 * From them it builds three shared tile bitmap caches: one 8-bit indexed and two 32-bit ARGB, all
 * sized to the default tile size. Each setting keeps its built-in default when its key is missing
 * or empty. Clear empties the three caches and leaves the settings read at construction unchanged.
 */
using PyramidRenderer.Various;
using System;
using System.Configuration;
using System.Drawing;
using System.Drawing.Imaging;

namespace Rendario.Applications.NanoMineral.ProcessingTypes
{
    public class PyramidImageCache : IPyramidImageCache
    {
        public TileBitmapCache SharedTileImageCache8B { get; private set;}
        public TileBitmapCache SharedTileImageCache32B { get; private set; }
        public TileBitmapCache SharedCompoundTileImageCache { get; private set; }

        /// <summary>
        /// The readonly field initializers run before this body, so each assignment here replaces a
        /// default. A key that is present but holds a malformed value makes Parse throw, and
        /// construction fails.
        /// </summary>
        public PyramidImageCache()
        {
            // The tile size must be read first, because every cache below is built from
            // DefaultPyramidTileSize. A single value gives a square tile; for example, 512 gives
            // 512 x 512.
            if (!String.IsNullOrEmpty(ConfigurationManager.AppSettings["DefaultPyramidTileSize"]))
            {
                int val = int.Parse(ConfigurationManager.AppSettings["DefaultPyramidTileSize"]);
                _defaultPyramidTileSize = new Size(val, val);
            }
            if (!String.IsNullOrEmpty(ConfigurationManager.AppSettings["DefaultPyramidStep"]))
            {
                _defaultPyramidStep = int.Parse(ConfigurationManager.AppSettings["DefaultPyramidStep"]);
            }
            if (!String.IsNullOrEmpty(ConfigurationManager.AppSettings["PyramidCacheSize8"]))
            {
                // The setting is in megabytes and becomes a byte limit computed as a long. For
                // example, 150 becomes 150 * 1024 * 1024 = 157,286,400. Without the key, the cache
                // is built with no explicit limit.
                var cacheLimit = long.Parse(ConfigurationManager.AppSettings["PyramidCacheSize8"]);
                SharedTileImageCache8B = new TileBitmapCache(DefaultPyramidTileSize.Width, DefaultPyramidTileSize.Height, PixelFormat.Format8bppIndexed, cacheLimit * 1024 * 1024);
            }
            else
            {
                SharedTileImageCache8B = new TileBitmapCache(DefaultPyramidTileSize.Width, DefaultPyramidTileSize.Height, PixelFormat.Format8bppIndexed);
            }
            if (!String.IsNullOrEmpty(ConfigurationManager.AppSettings["PyramidCacheSize32"]))
            {
                var cacheLimit = long.Parse(ConfigurationManager.AppSettings["PyramidCacheSize32"]);
                // The 32-bit cache uses the same megabyte-to-byte conversion as the 8-bit one,
                // under its own key, PyramidCacheSize32.
                SharedTileImageCache32B = new TileBitmapCache(DefaultPyramidTileSize.Width, DefaultPyramidTileSize.Height, PixelFormat.Format32bppArgb, cacheLimit * 1024 * 1024);
            }
            else
            {
                SharedTileImageCache32B = new TileBitmapCache(DefaultPyramidTileSize.Width, DefaultPyramidTileSize.Height, PixelFormat.Format32bppArgb);
            }
            if (!String.IsNullOrEmpty(ConfigurationManager.AppSettings["CompoundPyramidCacheSize"]))
            {
                var cacheLimit = long.Parse(ConfigurationManager.AppSettings["CompoundPyramidCacheSize"]);
                // The compound cache also holds 32-bit ARGB tiles, but it is sized by the separate
                // CompoundPyramidCacheSize key.
                SharedCompoundTileImageCache = new TileBitmapCache(DefaultPyramidTileSize.Width, DefaultPyramidTileSize.Height, PixelFormat.Format32bppArgb, cacheLimit * 1024 * 1024);
            }
            else
            { 
                SharedCompoundTileImageCache = new TileBitmapCache(DefaultPyramidTileSize.Width, DefaultPyramidTileSize.Height, PixelFormat.Format32bppArgb);
            }
            if (!String.IsNullOrEmpty(ConfigurationManager.AppSettings["PermitShadersOnUIThread"]))
            {
                _permitShadersOnUIThread = bool.Parse(ConfigurationManager.AppSettings["PermitShadersOnUIThread"]);
            }
            if (!String.IsNullOrEmpty(ConfigurationManager.AppSettings["DefaultNewPyramidIndependentCacheSize"]))
            {
                _defaultNewPyramidIndependentCacheSizeMB = int.Parse(ConfigurationManager.AppSettings["DefaultNewPyramidIndependentCacheSize"]);
            }

            // These calls run only after all three caches exist, so each cache is allocated with
            // its final tile size and limit.
            SharedTileImageCache8B.AllocateFullCapacity();
            SharedTileImageCache32B.AllocateFullCapacity();
            SharedCompoundTileImageCache.AllocateFullCapacity();
        }
        /// <summary>
        /// Used when DefaultPyramidTileSize is not configured.
        /// </summary>
        private readonly Size _defaultPyramidTileSize = new Size(1024, 1024);
        public Size DefaultPyramidTileSize => _defaultPyramidTileSize;

        /// <summary>
        /// Used when DefaultPyramidStep is not configured.
        /// </summary>
        private readonly int _defaultPyramidStep = 2;
        public int DefaultPyramidStep => _defaultPyramidStep;

        /// <summary>
        /// Stays true unless PermitShadersOnUIThread parses to false.
        /// </summary>
        private readonly bool _permitShadersOnUIThread = true;
        public bool PermitShadersOnUIThread => _permitShadersOnUIThread;

        /// <summary>
        /// Read from the DefaultNewPyramidIndependentCacheSize key, in megabytes. It is only
        /// exposed here and is not applied to the three shared caches.
        /// </summary>
        private readonly int _defaultNewPyramidIndependentCacheSizeMB = 150;
        public int DefaultNewPyramidIndependentCacheSizeMB => _defaultNewPyramidIndependentCacheSizeMB;

        public void Clear()
        {
            SharedTileImageCache8B?.Clear();
            SharedTileImageCache32B?.Clear();
            SharedCompoundTileImageCache?.Clear();
        }
    }
}
