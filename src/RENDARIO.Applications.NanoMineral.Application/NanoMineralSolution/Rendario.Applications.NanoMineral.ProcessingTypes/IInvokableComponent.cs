using System;

namespace Rendario.Applications.NanoMineral.ProcessingTypes
{
    public interface IInvokableComponent<T>
    {
        /// <summary>
        /// Returns true if the InvokeRequired method was called on a control created on a different thread than the calling thread.
        /// </summary>
        bool InvokeRequired { get; }

        /// <summary>
        /// Executes the specified delegate on the thread that the control's underlying handle was created on.
        /// </summary>
        object Invoke(Delegate method);

        /// <summary>
        /// Executes the specified delegate with the specified arguments on the thread that the control's underlying handle was created on.
        /// </summary>
        object Invoke(Delegate method, params object[] args);
        T Owner { get; }
    }
}
