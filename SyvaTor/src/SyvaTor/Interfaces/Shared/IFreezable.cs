/*
 * Adds Freeze and Unfreeze to the IsFrozen state from IFreezeIndication.
 */
namespace SyvaTor.Interfaces.Shared
{
    public interface IFreezable : IFreezeIndication
    {
        void Freeze();

        void Unfreeze();
    }
}
