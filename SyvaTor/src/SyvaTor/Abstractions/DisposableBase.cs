#define TRACE

namespace SyvaTor.Abstractions
{
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using SyvaTor.Interfaces.Shared;

    /// <summary>
    /// Represent a base implementation of a disposable object.
    /// </summary>
    public abstract class DisposableBase : IDisposeIndication, IDisposable
    {
        /// <summary>
        /// The message used when the object was disposed.
        /// </summary>
        protected const string DisposedErrorMessage = "The object was disposed.";

        /// <summary>
        /// An inner backing field for <see cref="IsDisposed"/>.
        /// </summary>
        private bool _isDisposed;

        /// <summary>
        /// Initializes a new instance of the <see cref="DisposableBase"/> class.
        /// </summary>
        protected DisposableBase()
        {
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="DisposableBase"/> class.
        /// </summary>
        ~DisposableBase()
        {
            // Runs on the finalizer thread, where referenced managed objects may already be
            // finalized, so overrides should check manual before touching them.
            this.DisposeCore(false);
        }

        /// <summary>
        /// Gets a value indicating whether the object was disposed.
        /// </summary>
        public virtual bool IsDisposed => _isDisposed;

        /// <inheritdoc/>
        public void Dispose()
        {
            // A second Dispose call does nothing, so BeforeDispose and AfterDispose run at most
            // once through this path.
            if (this.IsDisposed)
            {
                return;
            }

            // Suppressed before cleanup, so the finalizer will not run even if BeforeDispose
            // throws.
            GC.SuppressFinalize(this);
            this.DisposeCore(true);
        }

        /// <summary>
        /// Runs the dispose steps and marks the object as disposed.
        /// </summary>
        /// <param name="manual">A value indicating whether the dispose was called manually.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void DisposeCore(bool manual)
        {
            // Exceptions from the hooks are written to Trace and not rethrown, so Dispose and the
            // finalizer never throw out of here.
            try
            {
                this.BeforeDispose(manual);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
                Trace.WriteLine(ex.StackTrace);
            }

            // Set between the hooks: BeforeDispose still sees IsDisposed as false, AfterDispose
            // sees true. A failing BeforeDispose still marks the object disposed.
            _isDisposed = true;

            try
            {
                this.AfterDispose(manual);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
                Trace.WriteLine(ex.StackTrace);
            }
        }

        /// <summary>
        /// Called before the object is marked as disposed.
        /// </summary>
        /// <param name="manual">A value indicating whether the dispose was called manually.</param>
        protected virtual void BeforeDispose(bool manual)
        {
        }

        /// <summary>
        /// Called after the object is marked as disposed.
        /// </summary>
        /// <param name="manual">A value indicating whether the dispose was called manually.</param>
        protected virtual void AfterDispose(bool manual)
        {
        }

        /// <summary>
        /// Throws an <see cref="ObjectDisposedException"/> when the object was disposed.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected virtual void ThrowIfDisposed()
        {
            if (this.IsDisposed)
            {
                throw new ObjectDisposedException("OBJECT_NAME", "ERROR_MESSAGE");
            }
        }
    }
}
