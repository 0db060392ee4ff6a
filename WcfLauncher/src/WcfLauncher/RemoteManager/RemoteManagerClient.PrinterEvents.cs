/*
 * Declares four completion events for printer operations on the duplex WCF client, each passing
 * its own typed event-args class to subscribers.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace WcfLauncher.RemoteManager
{
  public partial class RemoteManagerClient : DuplexClientBase<IRemoteManager>, IRemoteManager
  {
    /// <summary>
    /// Like the other events here, this stays null until a handler subscribes.
    /// </summary>
    public event EventHandler<AddCsPrinterCompletedEventArgs> AddCsPrinterCompleted;

    public event EventHandler<RenamePrinterCompletedEventArgs> RenamePrinterCompleted;

    public event EventHandler<GetPrinterTraysCompletedEventArgs> GetPrinterTraysCompleted;

    public event EventHandler<UpdatePrinterTrayAliasCompletedEventArgs> UpdatePrinterTrayAliasCompleted;
  }
}
