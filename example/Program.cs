/*
 * Builds a 200x120 grayscale pyramid in the folder named by the single argument and queues three
 * regions with intensities 0.25, 0.6 and 1.0. It then prints, level by level, the path of each
 * tile file that exists. Flush is called inside the using block, so it runs before the pyramid is
 * disposed.
 */
using System;
using System.Drawing;
using System.IO;
using Rendario.Applications.NanoMineral.ProcessingTypes;

namespace PyramidExample
{
    /// <summary>
    /// Paints a few regions at different intensities into a grayscale pyramid in the folder given.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: mono PyramidExample.exe OUTPUT_FOLDER");
                return 1;
            }

            var pyramid = new GrayScalePyramid(args[0], new Size(200, 120), new PyramidImageCache());
            // The pyramid's geometry is kept here so that the tile listing after the using block
            // can use it.
            IPyramidInfo info = pyramid.PyramidInfo;
            using (pyramid)
            {
                var queue = UpdateQueue<double>.Create(pyramid);
                queue.Add(new Region(new Rectangle(10, 10, 180, 100), (x, y) => true), 0.25);
                // Region lambdas get coordinates relative to the bounds. This one is a disc of
                // radius 40 centred at local (40,40), which is (80,60) in the image, and it just
                // fills the 80x80 bounds.
                queue.Add(new Region(new Rectangle(40, 20, 80, 80), (x, y) => (x - 40) * (x - 40) + (y - 40) * (y - 40) < 1600), 0.6);
                // Local x of 0-4, 10-14 and so on is included, which gives vertical stripes 5
                // pixels wide.
                queue.Add(new Region(new Rectangle(130, 30, 50, 60), (x, y) => x % 10 < 5), 1.0);
                queue.Flush();
            }

            Console.WriteLine($"Pyramid of {info.OverallSize.Width}x{info.OverallSize.Height} pixels, {info.Levels} levels, step {info.Step}, tiles of {info.TileSize.Width}x{info.TileSize.Height}:");
            Size levelSize = info.OverallSize;
            for (int level = 0; level < info.Levels; level++)
            {
                for (int row = 0; row * info.TileSize.Height < levelSize.Height; row++)
                {
                    for (int column = 0; column * info.TileSize.Width < levelSize.Width; column++)
                    {
                        string tile = info.PathToTile(level, column, row);
                        // Tiles that were never written have no file, so they are skipped.
                        if (File.Exists(tile))
                        {
                            Console.WriteLine(tile);
                        }
                    }
                }
                // Each level is the previous size divided by Step and rounded up, so with step 2,
                // 200x120 becomes 100x60 and then 50x30.
                levelSize = new Size((levelSize.Width + info.Step - 1) / info.Step, (levelSize.Height + info.Step - 1) / info.Step);
            }
            return 0;
        }
    }
}
