/*
 * Keeps a duplex WCF client connected to a local net.tcp service for the current app user and acts
 * on license notifications pushed back through the callback object. The constructor wires the
 * callback events, builds the client, connects, and starts a ping timer; it throws if connecting
 * fails. When the service stops or a call leaves the client faulted, the client reference is set
 * to null. GetInstalledProductsFromService then rebuilds and reconnects it on the next query. The
 * client reference and the user index returned by Connect are the state shared across these paths.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using Microsoft.Win32;
using Dravenex.Helpers;
using WcfLauncher.RemoteManager;
using Binding = System.ServiceModel.Channels.Binding;
using Timer = System.Threading.Timer;
using WcfLauncher.Properties;

namespace WcfLauncher
{
  public class RemoteLicenseInfoService : IDisposable
  {
    /// <summary>
    /// 570 seconds is 9.5 minutes; the timer first fires after one full period and then repeats at
    /// that period.
    /// </summary>
    private const double keepTokenAlivePeriodInSeconds = 570;

    private readonly RemoteManagerClientCallback _remoteManagerClientCallback;
    private Timer _timer;
    /// <summary>
    /// Index returned by Connect and later passed to Disconnect; it is reset to 0 whenever the
    /// connection fails, is lost or is closed.
    /// </summary>
    private uint _userId;
    private RemoteManagerClient _remoteManagerClient;

    public RemoteLicenseInfoService()
    {
      _remoteManagerClientCallback = new RemoteManagerClientCallback();
      _remoteManagerClientCallback.ServiceStopped += new RemoteManagerClientCallback.ServiceStoppedEventHandler(ConnectionLost);
      _remoteManagerClientCallback.OnNotification += new RemoteManagerClientCallback.NotificationEventHandler(OnNotification);
      RemoteManagerClient = CreateRemoteClientManager();
      TryConnectToRemoteManager();
      _timer = new Timer(Timer_Callback, null,
                         TimeSpan.FromSeconds(keepTokenAlivePeriodInSeconds),
                         TimeSpan.FromSeconds(keepTokenAlivePeriodInSeconds));
    }

    /// <summary>
    /// Runs on a thread-pool thread, so the property is read once into a local; the null check, the
    /// state check and the ping then all use the same instance.
    /// </summary>
    private void Timer_Callback(object state)
    {
      RemoteManagerClient remoteManagerClient = RemoteManagerClient;
      if (remoteManagerClient != null && ServiceHelper.IsServiceStarted() && remoteManagerClient.State == CommunicationState.Opened)
        remoteManagerClient.PingAsync();
    }

    /// <summary>
    /// Requires a non-null client. On failure the index goes back to 0 and the exception is
    /// rethrown, so the constructor fails with it.
    /// </summary>
    public void TryConnectToRemoteManager()
    {
      try
      {
        UserInfo userInfo = RemoteManagerClient.Connect(SentinelSettings.AppName, string.Empty);
        _userId = userInfo.Index;
      }
      catch (Exception)
      {
        _userId = 0;
        throw;
      }
    }

    /// <summary>
    /// The finally block clears the index even when Disconnect or Close throws, and that exception
    /// still reaches the caller.
    /// </summary>
    private void DisconnectFromServer()
    {
      try
      {
        RemoteManagerClient remoteManagerClient = RemoteManagerClient;
        if (remoteManagerClient != null && remoteManagerClient.State == CommunicationState.Opened)
        {
          remoteManagerClient.Disconnect(_userId);
          remoteManagerClient.Close();
        }
      }
      finally
      {
        _userId = 0;
      }
    }

    /// <summary>
    /// Raised through the callback's ServiceStopped event. Exceptions from the warning reset are
    /// swallowed so the index and client are always cleared afterward.
    /// </summary>
    private void ConnectionLost()
    {
      try
      {
        LicenseInfoService.Instance.ResetDisplayLostConnectionWarning();
      }
      catch (Exception)
      {
      }

      _userId = 0;
      RemoteManagerClient = null;
    }

    #region WMExplorer
    private string GetExplorerPath()
    {
      return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
    }
    #endregion

    /// <summary>
    /// For LicenseLostConnection, args[1] names a value under the user's Sentinel registry key and
    /// args[0] is compared with it. For example, if "A" is stored and "A" arrives, nothing happens;
    /// if "B" arrives, the tool is launched and then "B" is stored. A missing value counts as an
    /// empty string. All exceptions, including those from an args array shorter than two, are
    /// swallowed.
    /// </summary>
    public void OnNotification(string titleID, string messageID, NotificationType notificationType, params object[] args)
    {
      try
      {
        string exePath = Path.Combine(GetExplorerPath(), "WMWebTool\\WMw3Expl.exe");
        if (notificationType == NotificationType.LicenseLostConnection)
        {
          RegistryKey rKey = Registry.CurrentUser.OpenSubKey(@"Software\DRAVENEX\Sentinel\", true);
          if (rKey == null)
            rKey = Registry.CurrentUser.CreateSubKey(@"Software\DRAVENEX\Sentinel\");

          string keyName = args[1].ToString();
          string keyValue = args[0].ToString();
          string expirationDate = (rKey.GetValue(keyName) ?? "").ToString();
          bool bExpirationDifferent = string.Compare(keyValue, expirationDate, StringComparison.Ordinal) != 0;
          if (File.Exists(exePath) && bExpirationDifferent)
          {
            Process.Start(exePath, "");
          }
          if (bExpirationDifferent)
          {
            rKey.SetValue(keyName, args[0]);
          }
          rKey.Close();
        }
        else if (notificationType == NotificationType.LicenseExpiring)
        {
          if (File.Exists(exePath))
            Process.Start(exePath, "CheckLicense=1");
        }
      }
      catch (Exception)
      {
      }
    }

    public RemoteManagerClient RemoteManagerClient
    {
      get { return _remoteManagerClient; }
      set { _remoteManagerClient = value; }
    }

    /// <summary>
    /// Reader quotas and transport sizes are all set to int.MaxValue so large replies are not
    /// rejected. Returns null if building the client throws.
    /// </summary>
    public RemoteManagerClient CreateRemoteClientManager()
    {
      BinaryMessageEncodingBindingElement messageEncoding = new BinaryMessageEncodingBindingElement()
      {
        ReaderQuotas = new System.Xml.XmlDictionaryReaderQuotas()
        {
         MaxBytesPerRead = int.MaxValue,
         MaxArrayLength = int.MaxValue,
         MaxDepth = int.MaxValue,
         MaxNameTableCharCount = int.MaxValue,
         MaxStringContentLength = int.MaxValue
        }
      };
      TcpTransportBindingElement tcpTransport = new TcpTransportBindingElement()
      {
        MaxBufferPoolSize = int.MaxValue,
        MaxBufferSize = int.MaxValue,
        MaxReceivedMessageSize = int.MaxValue
      };
      Binding binding = new CustomBinding(messageEncoding, tcpTransport);
      try
      {
        return new RemoteManagerClient(new InstanceContext(_remoteManagerClientCallback), binding, new EndpointAddress("net.tcp://127.0.0.1:45677/RemoteManager"));
      }
      catch (Exception)
      {
      }
      return null;
    }

    /// <summary>
    /// Returns null when the service is not started, when the client still is not open after a
    /// connect attempt, or after any exception, which is logged to the event log.
    /// </summary>
    public LicenseProductInfo[] GetInstalledProductsFromService()
    {
      if (ServiceHelper.IsServiceStarted())
      {
        RemoteManagerClient remoteManagerClient = RemoteManagerClient;
        if (remoteManagerClient == null)
          RemoteManagerClient = CreateRemoteClientManager();

        try
        {
          if (RemoteManagerClient.State != CommunicationState.Opened)
            TryConnectToRemoteManager();

          if (RemoteManagerClient.State == CommunicationState.Opened)
            return RemoteManagerClient.GetInstalledProducts();

        }
        catch (Exception ex)
        {
          // A faulted channel cannot be reused, so it is dropped; the next call then creates a
          // fresh client.
          if (RemoteManagerClient != null &&
              RemoteManagerClient.State == CommunicationState.Faulted)
          {
            RemoteManagerClient = null;
          }

          EventLog.WriteEntry(App.EventLogSource, string.Format("Unable to connect to Remote Manager : {0}", ex.Message));
        }
      }
      return null;
    }

    /// <summary>
    /// Stops the timer, then disconnects and drops the client; if the disconnect throws, the client
    /// reference is left set.
    /// </summary>
    public void Dispose()
    {
      if (_timer != null)
      {
        _timer.Dispose();
        _timer = null;
      }
      if (RemoteManagerClient != null)
      {
        DisconnectFromServer();
        RemoteManagerClient = null;
      }
    }
  }
}
