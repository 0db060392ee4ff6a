/*
 * Pairs plugin info with its purpose and owning Sentinel, all fixed at construction within this
 * assembly; only the handle can be reassigned later.
 */
using KernelModel.PluginInterface;

namespace KernelModel.KernelObjects
{
    public class Plugin
    {
        public InfoPlugin Item { get; private set; }
        public PluginHandle PluginObject { get; set; }
        public PurposeFlag Role { get; private set; }
        public Sentinel Owner { get; private set; }
        internal Plugin(Sentinel owner, InfoPlugin item, PurposeFlag role)
        {Owner = owner;Role = role;Item = item;}
    }
}
