/*
 * Checks that a new PyramidImageCache reads its default tile size, step, shader permission and
 * cache size from the app configuration.
 */
using System.Drawing;
using Xunit;

namespace Rendario.Applications.NanoMineral.ProcessingTypes.Tests
{
    public class PyramidImageCacheTests
    {
        [Fact]
        public void SettingsComeFromTheAppConfig()
        {
            var cache = new PyramidImageCache();

            Assert.Equal(new Size(16, 16), cache.DefaultPyramidTileSize);
            Assert.Equal(3, cache.DefaultPyramidStep);
            Assert.False(cache.PermitShadersOnUIThread);
            Assert.Equal(7, cache.DefaultNewPyramidIndependentCacheSizeMB);
        }
    }
}
