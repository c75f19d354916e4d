// Stand-in for the Nano.Utils.Common library, which cannot be had here: only the members this project calls.
using System;

namespace Nano.Utils.Common.ColorHelpers
{
    public static class PixelColourExtensions
    {
        /// <summary>
        /// The value rounded, and clamped to 0 - 255.
        /// </summary>
        public static byte ClampAsPixelColourByte(this double value)
        {
            return (byte)Math.Max(0.0, Math.Min(255.0, Math.Round(value)));
        }
    }
}
