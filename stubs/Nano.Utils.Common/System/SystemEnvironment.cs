// Stand-in for the Nano.Utils.Common library, which cannot be had here: only the members this project calls.
using System.Diagnostics;

namespace Nano.Utils.Common.System
{
    public static class SystemEnvironment
    {
        /// <summary>
        /// This machine's physical memory in GB, as Mono's memory counter reports it.
        /// </summary>
        public static double PhysicalMemoryGB
        {
            get
            {
                using (var counter = new PerformanceCounter("Mono Memory", "Total Physical Memory"))
                {
                    return counter.RawValue / (1024.0 * 1024.0 * 1024.0);
                }
            }
        }
    }
}
