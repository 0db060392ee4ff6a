/*
 * Lets callers subscribe and unsubscribe handlers for four completion events on
 * RemoteManagerClient without taking a lock. Each event keeps its handlers in one delegate field.
 * Every add and remove accessor runs the same loop: read the field, build a new combined or
 * reduced delegate, and publish it with Interlocked.CompareExchange only if the field still holds
 * the value that was read. If another thread changed the field in between, the loop starts again
 * from the newer value, so concurrent subscriptions are never lost. Raising these events means
 * reading the same fields.
 */
using System;
using System.ComponentModel;
using System.ServiceModel;
using System.Threading;

namespace WcfLauncher.RemoteManager
{
    public partial class RemoteManagerClient : DuplexClientBase<IRemoteManager>, IRemoteManager
    {
        /// <summary>
        /// Handlers live in setLanguageCompleted. That field is replaced as a whole on every
        /// change, never modified in place, because delegates are immutable.
        /// </summary>
        public event EventHandler<AsyncCompletedEventArgs> SetLanguageCompleted
        {
            add
            {
                // Snapshot of the field. It is reused as the expected value for the first
                // compare-and-swap attempt.
                EventHandler<AsyncCompletedEventArgs> current = setLanguageCompleted;
                EventHandler<AsyncCompletedEventArgs> previous;
                do
                {
                    previous = current;
                    // Builds a new delegate and leaves previous untouched. If previous is null,
                    // the result is value itself; if value is null, the result is previous.
                    EventHandler<AsyncCompletedEventArgs> combined = (EventHandler<AsyncCompletedEventArgs>)Delegate.Combine(previous, value);
                    // CompareExchange returns what the field actually held. Example: the field
                    // holds A, and two threads add B and C at once. One swaps in A+B. The other
                    // finds A+B instead of A, loops with previous = A+B, and stores A+B+C.
                    current = Interlocked.CompareExchange(ref setLanguageCompleted, combined, previous);
                }
                while (current != previous);
            }
            remove
            {
                EventHandler<AsyncCompletedEventArgs> current = setLanguageCompleted;
                EventHandler<AsyncCompletedEventArgs> previous;
                do
                {
                    previous = current;
                    // Removes the last occurrence of value's invocation list. If value was never
                    // subscribed, previous comes back unchanged, so the swap succeeds as a no-op
                    // and the loop ends.
                    EventHandler<AsyncCompletedEventArgs> reduced = (EventHandler<AsyncCompletedEventArgs>)Delegate.Remove(previous, value);
                    // Same retry rule as in add: a mismatch means a concurrent change, and the
                    // removal is recomputed against the newer delegate.
                    current = Interlocked.CompareExchange(ref setLanguageCompleted, reduced, previous);
                }
                while (current != previous);
            }
        }

        /// <summary>
        /// Same lock-free add and remove loop as SetLanguageCompleted, applied to
        /// setEmergencyModeCompleted.
        /// </summary>
        public event EventHandler<AsyncCompletedEventArgs> SetEmergencyModeCompleted
        {
            add
            {
                EventHandler<AsyncCompletedEventArgs> current = setEmergencyModeCompleted;
                EventHandler<AsyncCompletedEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<AsyncCompletedEventArgs> combined = (EventHandler<AsyncCompletedEventArgs>)Delegate.Combine(previous, value);
                    // Stores the combined delegate only if no other thread replaced
                    // setEmergencyModeCompleted since it was read.
                    current = Interlocked.CompareExchange(ref setEmergencyModeCompleted, combined, previous);
                }
                while (current != previous);
            }
            remove
            {
                EventHandler<AsyncCompletedEventArgs> current = setEmergencyModeCompleted;
                EventHandler<AsyncCompletedEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<AsyncCompletedEventArgs> reduced = (EventHandler<AsyncCompletedEventArgs>)Delegate.Remove(previous, value);
                    // Unsubscribing a handler that is not present leaves the field as it was.
                    current = Interlocked.CompareExchange(ref setEmergencyModeCompleted, reduced, previous);
                }
                while (current != previous);
            }
        }

        /// <summary>
        /// Handlers receive GetFenritorWebServerRestApiSettingsCompletedEventArgs rather than plain
        /// AsyncCompletedEventArgs. The subscription loop is unchanged.
        /// </summary>
        public event EventHandler<GetFenritorWebServerRestApiSettingsCompletedEventArgs> GetFenritorWebServerRestApiSettingsCompleted
        {
            add
            {
                EventHandler<GetFenritorWebServerRestApiSettingsCompletedEventArgs> current = getFenritorWebServerRestApiSettingsCompleted;
                EventHandler<GetFenritorWebServerRestApiSettingsCompletedEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<GetFenritorWebServerRestApiSettingsCompletedEventArgs> combined = (EventHandler<GetFenritorWebServerRestApiSettingsCompletedEventArgs>)Delegate.Combine(previous, value);
                    // Retries whenever getFenritorWebServerRestApiSettingsCompleted no longer
                    // equals previous.
                    current = Interlocked.CompareExchange(ref getFenritorWebServerRestApiSettingsCompleted, combined, previous);
                }
                while (current != previous);
            }
            remove
            {
                EventHandler<GetFenritorWebServerRestApiSettingsCompletedEventArgs> current = getFenritorWebServerRestApiSettingsCompleted;
                EventHandler<GetFenritorWebServerRestApiSettingsCompletedEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<GetFenritorWebServerRestApiSettingsCompletedEventArgs> reduced = (EventHandler<GetFenritorWebServerRestApiSettingsCompletedEventArgs>)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref getFenritorWebServerRestApiSettingsCompleted, reduced, previous);
                }
                while (current != previous);
            }
        }

        /// <summary>
        /// Same compare-and-swap subscription scheme for
        /// setFenritorWebServerRestApiConnectionCompleted, with its own event args type.
        /// </summary>
        public event EventHandler<SetFenritorWebServerRestApiConnectionCompletedEventArgs> SetFenritorWebServerRestApiConnectionCompleted
        {
            add
            {
                EventHandler<SetFenritorWebServerRestApiConnectionCompletedEventArgs> current = setFenritorWebServerRestApiConnectionCompleted;
                EventHandler<SetFenritorWebServerRestApiConnectionCompletedEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<SetFenritorWebServerRestApiConnectionCompletedEventArgs> combined = (EventHandler<SetFenritorWebServerRestApiConnectionCompletedEventArgs>)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref setFenritorWebServerRestApiConnectionCompleted, combined, previous);
                }
                while (current != previous);
            }
            remove
            {
                EventHandler<SetFenritorWebServerRestApiConnectionCompletedEventArgs> current = setFenritorWebServerRestApiConnectionCompleted;
                EventHandler<SetFenritorWebServerRestApiConnectionCompletedEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<SetFenritorWebServerRestApiConnectionCompletedEventArgs> reduced = (EventHandler<SetFenritorWebServerRestApiConnectionCompletedEventArgs>)Delegate.Remove(previous, value);
                    // The loop exits once the reduced delegate is published, or once the field is
                    // found unchanged.
                    current = Interlocked.CompareExchange(ref setFenritorWebServerRestApiConnectionCompleted, reduced, previous);
                }
                while (current != previous);
            }
        }
    }
}
