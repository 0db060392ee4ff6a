/*
 * Four completion events on the duplex remote-manager client (printer models, ports, TCP/IP port
 * update and port change) each keep their handlers in a private delegate field that is changed
 * without a lock. Every add or remove reads the field, builds a new delegate list with
 * Delegate.Combine or Delegate.Remove, and publishes it with Interlocked.CompareExchange. If
 * another thread changed the field in between, the accessor retries with the newer value, so
 * concurrent subscriptions are never lost.
 */
namespace WcfLauncher.RemoteManager
{
    using System.ComponentModel;
    using System.ServiceModel;
    using System.Threading;
    
    
    public partial class RemoteManagerClient : System.ServiceModel.DuplexClientBase<IRemoteManager>, IRemoteManager
    {
        /// <summary>
        /// Raised when a printer-model request finishes, with the outcome carried in
        /// GetPrinterModelsCompletedEventArgs.
        /// </summary>
        public event System.EventHandler<GetPrinterModelsCompletedEventArgs> GetPrinterModelsCompleted
        {
            add
            {
                // Snapshot of the handler list. Delegates are immutable, so this copy cannot
                // change under us; only the field can.
                System.EventHandler<GetPrinterModelsCompletedEventArgs> current = getPrinterModelsCompleted;
                System.EventHandler<GetPrinterModelsCompletedEventArgs> expected;
                do
                {
                    expected = current;
                    // Combine returns expected unchanged when value is null, and returns value
                    // alone when expected is null (no handlers yet).
                    var updated = (System.EventHandler<GetPrinterModelsCompletedEventArgs>)System.Delegate.Combine(expected, value);
                    // CompareExchange stores updated only if the field still equals expected, and
                    // it always returns what the field held. Example: threads A and B both read
                    // null. A swaps in hA. B's exchange then returns hA, which is not null, so B
                    // loops and combines hA with hB.
                    current = Interlocked.CompareExchange(ref getPrinterModelsCompleted, updated, expected);
                }
                while (!ReferenceEquals(current, expected));
            }
            // Same retry loop as add, but it builds the list without value.
            remove
            {
                System.EventHandler<GetPrinterModelsCompletedEventArgs> current = getPrinterModelsCompleted;
                System.EventHandler<GetPrinterModelsCompletedEventArgs> expected;
                do
                {
                    expected = current;
                    // Remove drops the last occurrence of value from the list. It returns expected
                    // unchanged if value is absent, and null when the last handler goes.
                    var updated = (System.EventHandler<GetPrinterModelsCompletedEventArgs>)System.Delegate.Remove(expected, value);
                    // A returned value other than expected means a concurrent add or remove won;
                    // the loop recomputes from that newer list.
                    current = Interlocked.CompareExchange(ref getPrinterModelsCompleted, updated, expected);
                }
                while (!ReferenceEquals(current, expected));
            }
        }

        /// <summary>
        /// Raised when a port-list request finishes; updates to its field follow the same
        /// compare-and-swap loop.
        /// </summary>
        public event System.EventHandler<GetPortsCompletedEventArgs> GetPortsCompleted
        {
            add
            {
                System.EventHandler<GetPortsCompletedEventArgs> current = getPortsCompleted;
                System.EventHandler<GetPortsCompletedEventArgs> expected;
                do
                {
                    expected = current;
                    var updated = (System.EventHandler<GetPortsCompletedEventArgs>)System.Delegate.Combine(expected, value);
                    // Publishes the combined list only if no other thread replaced the field since
                    // the read.
                    current = Interlocked.CompareExchange(ref getPortsCompleted, updated, expected);
                }
                while (!ReferenceEquals(current, expected));
            }
            // Removal retries until the reduced list is swapped in against an unchanged field.
            remove
            {
                System.EventHandler<GetPortsCompletedEventArgs> current = getPortsCompleted;
                System.EventHandler<GetPortsCompletedEventArgs> expected;
                do
                {
                    expected = current;
                    var updated = (System.EventHandler<GetPortsCompletedEventArgs>)System.Delegate.Remove(expected, value);
                    current = Interlocked.CompareExchange(ref getPortsCompleted, updated, expected);
                }
                while (!ReferenceEquals(current, expected));
            }
        }

        /// <summary>
        /// Raised when a TCP/IP port update finishes, carrying UpdateTcpIpPortsCompletedEventArgs.
        /// </summary>
        public event System.EventHandler<UpdateTcpIpPortsCompletedEventArgs> UpdateTcpIpPortsCompleted
        {
            add
            {
                System.EventHandler<UpdateTcpIpPortsCompletedEventArgs> current = updateTcpIpPortsCompleted;
                System.EventHandler<UpdateTcpIpPortsCompletedEventArgs> expected;
                do
                {
                    expected = current;
                    var updated = (System.EventHandler<UpdateTcpIpPortsCompletedEventArgs>)System.Delegate.Combine(expected, value);
                    // Retries on contention, like the other add accessors.
                    current = Interlocked.CompareExchange(ref updateTcpIpPortsCompleted, updated, expected);
                }
                while (!ReferenceEquals(current, expected));
            }
            // Lock-free removal for the TCP/IP update handlers.
            remove
            {
                System.EventHandler<UpdateTcpIpPortsCompletedEventArgs> current = updateTcpIpPortsCompleted;
                System.EventHandler<UpdateTcpIpPortsCompletedEventArgs> expected;
                do
                {
                    expected = current;
                    var updated = (System.EventHandler<UpdateTcpIpPortsCompletedEventArgs>)System.Delegate.Remove(expected, value);
                    current = Interlocked.CompareExchange(ref updateTcpIpPortsCompleted, updated, expected);
                }
                while (!ReferenceEquals(current, expected));
            }
        }

        /// <summary>
        /// Uses plain AsyncCompletedEventArgs, so handlers get only the error, cancellation and
        /// user-state details and no result value.
        /// </summary>
        public event System.EventHandler<AsyncCompletedEventArgs> ChangePortCompleted
        {
            add
            {
                System.EventHandler<AsyncCompletedEventArgs> current = changePortCompleted;
                System.EventHandler<AsyncCompletedEventArgs> expected;
                do
                {
                    expected = current;
                    var updated = (System.EventHandler<AsyncCompletedEventArgs>)System.Delegate.Combine(expected, value);
                    // Swap succeeds only against the snapshot in expected; otherwise the loop
                    // reruns.
                    current = Interlocked.CompareExchange(ref changePortCompleted, updated, expected);
                }
                while (!ReferenceEquals(current, expected));
            }
            remove
            {
                System.EventHandler<AsyncCompletedEventArgs> current = changePortCompleted;
                System.EventHandler<AsyncCompletedEventArgs> expected;
                do
                {
                    expected = current;
                    var updated = (System.EventHandler<AsyncCompletedEventArgs>)System.Delegate.Remove(expected, value);
                    // Same exchange used by every accessor here, so all four fields stay
                    // consistent under concurrent subscribe and unsubscribe.
                    current = Interlocked.CompareExchange(ref changePortCompleted, updated, expected);
                }
                while (!ReferenceEquals(current, expected));
            }
        }
    }
}
