/*
 * Reports through IsFrozen whether an object is currently frozen.
 */
namespace SyvaTor.Interfaces.Shared
{
    public interface IFreezeIndication
    {
        bool IsFrozen { get; }
    }
}
