/*
 * Checks that UpdateQueue holds added updates back. The first two adds write nothing. The third
 * add writes out the two held updates but not itself, and Flush then writes the last one. An
 * intensity of 1.0 reads back as 255.
 */
using System.Drawing;
using Xunit;

namespace Rendario.Applications.NanoMineral.ProcessingTypes.Tests
{
    public class UpdateQueueTests : PyramidFolder
    {
        [Fact]
        public void AddHoldsUpdatesBackUntilFlushOrUntilTheBatchWouldGrowTooLarge()
        {
            using (var pyramid = new GrayScalePyramid(Folder, new Size(40, 20), new PyramidImageCache()))
            {
                IPyramidInfo info = pyramid.PyramidInfo;
                var queue = UpdateQueue<double>.Create(pyramid);

                queue.Add(new MaskRegion(new Rectangle(0, 0, 4, 4)), 1.0);
                queue.Add(new MaskRegion(new Rectangle(10, 10, 4, 4)), 1.0);
                Assert.Equal(0, Grey(info, 0, 0, 0));

                // Adding this update writes the two held ones, so their pixels turn 255, while
                // this update's own pixel stays 0 until Flush.
                queue.Add(new MaskRegion(new Rectangle(30, 10, 4, 4)), 1.0);
                Assert.Equal(255, Grey(info, 0, 0, 0));
                Assert.Equal(255, Grey(info, 0, 10, 10));
                Assert.Equal(0, Grey(info, 0, 30, 10));

                queue.Flush();
                Assert.Equal(255, Grey(info, 0, 30, 10));
            }
        }
    }
}
