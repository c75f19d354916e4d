// Stand-in for the Nano.Utils.Common library, which cannot be had here: only the members this project calls.
using System;
using System.Globalization;
using System.Threading;
using Nano.Utils.Common.Disposable;

namespace Nano.Utils.Common.System
{
    public static class CultureBlock
    {
        /// <summary>
        /// Sets the thread's culture to the invariant one until the result is disposed.
        /// </summary>
        public static IDisposable UseInvariantCulture()
        {
            Thread thread = Thread.CurrentThread;
            CultureInfo oldCulture = thread.CurrentCulture;
            thread.CurrentCulture = CultureInfo.InvariantCulture;
            return new GenericDisposable(() => thread.CurrentCulture = oldCulture);
        }
    }
}
