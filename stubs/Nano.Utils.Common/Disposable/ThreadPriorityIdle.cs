// Stand-in for the Nano.Utils.Common library, which cannot be had here: only the members this project calls.
using System;
using System.Threading;

namespace Nano.Utils.Common.Disposable
{
    /// <summary>
    /// Runs the current thread at the given priority until disposed, then restores the old one.
    /// </summary>
    public sealed class ThreadPriorityIdle : IDisposable
    {
        private readonly Thread _thread = Thread.CurrentThread;
        private readonly ThreadPriority _oldPriority;

        public ThreadPriorityIdle(ThreadPriority priority)
        {
            _oldPriority = _thread.Priority;
            _thread.Priority = priority;
        }

        public void Dispose()
        {
            _thread.Priority = _oldPriority;
        }
    }
}
