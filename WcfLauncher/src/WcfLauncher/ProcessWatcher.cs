using System;

namespace WcfLauncher
{
    /// <summary>
    /// What App hands on to after its checks: creates the tray and keeps it until disposed.
    /// </summary>
    internal sealed class ProcessWatcher : IDisposable
    {
        private Launcher _launcher;

        public void StartWatcher()
        {
            _launcher = new Launcher();
            _launcher.InitContextMenu();
        }

        public void Dispose()
        {
            _launcher?.Dispose();
            _launcher = null;
        }
    }
}
