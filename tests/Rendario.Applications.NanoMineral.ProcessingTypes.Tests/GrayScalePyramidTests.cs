/*
 * Checks GrayScalePyramid against tile files in a temporary folder. One test checks the overall
 * size, tile size, step and level count the new pyramid reports. The other passes a batch of
 * regions and intensities to Update and reads grey levels back at level 0 and level 1, where a
 * level-1 pixel sits at a third of the level-0 coordinates, such as (21,3) at (7,1).
 */
using System;
using System.Drawing;
using Rendario.Applications.NanoMineral.BasicTypes;
using Xunit;

namespace Rendario.Applications.NanoMineral.ProcessingTypes.Tests
{
    public class GrayScalePyramidTests : PyramidFolder
    {
        [Fact]
        public void NewPyramidReportsTheParametersItWroteToItsDefinitionFile()
        {
            using (var pyramid = new GrayScalePyramid(Folder, new Size(40, 20), new PyramidImageCache()))
            {
                IPyramidInfo info = pyramid.PyramidInfo;

                Assert.Equal(new Size(40, 20), info.OverallSize);
                // The 16x16 tile size and the step of 3 match the PyramidImageCache settings
                // asserted in PyramidImageCacheTests.
                Assert.Equal(new Size(16, 16), info.TileSize);
                Assert.Equal(3, info.Step);
                Assert.Equal(2, info.Levels);
            }
        }

        [Fact]
        public void UpdatePaintsIntensitiesIntoTheIncludedPixelsOfEachLevel()
        {
            // The mask runs row by row over the 3x2 bounds, so only (4,2) is excluded and pixels
            // (2,2), (3,2), (2,3), (3,3) and (4,3) are included.
            var masked = new MaskRegion(new Rectangle(2, 2, 3, 2), new[] { true, true, false, true, true, true });
            // x = 20 falls in the second tile column, since 20 / 16 = 1.
            var inSecondTile = new MaskRegion(new Rectangle(20, 3, 2, 1));
            using (var pyramid = new GrayScalePyramid(Folder, new Size(40, 20), new PyramidImageCache()))
            {
                pyramid.Update(new[]
                {
                    Tuple.Create<IImageRegion, double>(masked, 0.5),
                    Tuple.Create<IImageRegion, double>(masked, 0.0),
                    Tuple.Create<IImageRegion, double>(inSecondTile, 1.7)
                });
                IPyramidInfo info = pyramid.PyramidInfo;

                // The same region is updated with 0.5 and then 0.0, and its pixels are expected to
                // read 128, the grey for 0.5.
                Assert.Equal(128, Grey(info, 0, 2, 2));
                Assert.Equal(128, Grey(info, 0, 3, 3));
                Assert.Equal(0, Grey(info, 0, 4, 2));
                Assert.Equal(0, Grey(info, 0, 1, 2));
                Assert.Equal(0, Grey(info, 0, 2, 4));
                // An intensity of 1.7 reads back as 255. The pixel at x = 22 lies just past the
                // 2-pixel-wide region.
                Assert.Equal(255, Grey(info, 0, 21, 3));
                Assert.Equal(0, Grey(info, 0, 22, 3));
                Assert.Equal(128, Grey(info, 1, 1, 1));
                Assert.Equal(255, Grey(info, 1, 7, 1));
                Assert.Equal(0, Grey(info, 1, 0, 0));
            }
        }
    }
}
