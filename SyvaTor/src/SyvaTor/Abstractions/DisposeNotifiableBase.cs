/*
 * Adds an OnDispose event to the disposable base, raised in AfterDispose before the base class's
 * own after-dispose step.
 */
using SyvaTor.Interfaces.Shared;

namespace SyvaTor.Abstractions
{
    public abstract class DisposeNotifiableBase : DisposableBase, IDisposeNotification
    {
        public event System.EventHandler OnDispose;

        protected override void AfterDispose(bool manual)
        {
            OnDispose?.Invoke(this, System.EventArgs.Empty);
            base.AfterDispose(manual);
        }
    }
}
