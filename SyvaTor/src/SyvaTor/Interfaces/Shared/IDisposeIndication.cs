/*
 * Lets callers check whether an object has already been disposed.
 */
namespace SyvaTor.Interfaces.Shared
{
    public interface IDisposeIndication
    {
        bool IsDisposed { get; }
    }
}
