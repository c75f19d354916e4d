// Stand-in for the Nano.Utils.Common library, which cannot be had here: only the members this project calls.
using System;

namespace Nano.Utils.Common.MathHelpers
{
    public static class MathEx
    {
        public static double Clamp(double value, double min, double max)
        {
            return Math.Max(min, Math.Min(max, value));
        }
    }
}
