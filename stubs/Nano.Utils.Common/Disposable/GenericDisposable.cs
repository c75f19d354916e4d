// Stand-in for the Nano.Utils.Common library, which cannot be had here: only the members this project calls.
using System;

namespace Nano.Utils.Common.Disposable
{
    /// <summary>
    /// Runs the action when disposed.
    /// </summary>
    public sealed class GenericDisposable : IDisposable
    {
        private readonly Action _onDispose;

        public GenericDisposable(Action onDispose)
        {
            _onDispose = onDispose;
        }

        public void Dispose()
        {
            _onDispose();
        }
    }
}
