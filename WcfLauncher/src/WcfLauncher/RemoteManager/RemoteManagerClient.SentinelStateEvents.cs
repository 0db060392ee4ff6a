/*
 * Declares four completion events on the duplex client, each with hand-written add and remove
 * accessors that update a delegate field of the partial class without taking a lock. Every
 * accessor runs the same loop. It reads the field, builds a new combined or reduced delegate from
 * that snapshot, and publishes it with Interlocked.CompareExchange only if the field still holds
 * the snapshot, retrying otherwise. Because delegates are immutable, handlers added or removed at
 * the same time on different threads are not lost. A reader of the field sees either the old or
 * the new invocation list.
 */
using System;
using System.ComponentModel;
using System.ServiceModel;
using System.Threading;

namespace WcfLauncher.RemoteManager

{
    public partial class RemoteManagerClient : DuplexClientBase<IRemoteManager>, IRemoteManager

    {
        public event EventHandler<AsyncCompletedEventArgs> StartSentinelCompleted
        {
            add

            {
                // The field is read once before the loop. Later passes reuse the value
                // CompareExchange returned rather than reading the field again.
                var eventHandler2 = startSentinelCompleted;
                EventHandler<AsyncCompletedEventArgs> eventHandler;

                do

                {
                    eventHandler = eventHandler2;

                    // Delegate.Combine returns a new delegate and leaves the snapshot untouched.
                    // With a null field it yields value itself, and a null value returns the
                    // snapshot unchanged.
                    var eventHandler3 = (EventHandler<AsyncCompletedEventArgs>) Delegate.Combine(eventHandler, value);

                    // The field is replaced only if it still equals the snapshot, and the call
                    // returns whatever the field held. If that differs from eventHandler, another
                    // thread changed the list in between, so the loop repeats with that newer
                    // list.
                    eventHandler2 = Interlocked.CompareExchange(ref startSentinelCompleted, eventHandler3, eventHandler);
                } while (eventHandler2 != eventHandler);
            }
            remove

            {
                var eventHandler2 = startSentinelCompleted;
                EventHandler<AsyncCompletedEventArgs> eventHandler;

                do

                {
                    eventHandler = eventHandler2;

                    // Delegate.Remove drops the last occurrence of value from the invocation list.
                    // An unsubscribed value gives back the same list, and removing the only
                    // handler gives null, leaving the event empty.
                    var eventHandler3 = (EventHandler<AsyncCompletedEventArgs>) Delegate.Remove(eventHandler, value);

                    eventHandler2 = Interlocked.CompareExchange(ref startSentinelCompleted, eventHandler3, eventHandler);
                } while (eventHandler2 != eventHandler);
            }
        }

        /// <summary>
        /// The same lock-free pattern, applied to getSentinelStateCompleted with its own event-args
        /// type.
        /// </summary>
        public event EventHandler<GetSentinelStateCompletedEventArgs> GetSentinelStateCompleted
        {
            add

            {
                var eventHandler2 = getSentinelStateCompleted;
                EventHandler<GetSentinelStateCompletedEventArgs> eventHandler;

                do

                {
                    eventHandler = eventHandler2;

                    var eventHandler3 = (EventHandler<GetSentinelStateCompletedEventArgs>) Delegate.Combine(eventHandler, value);

                    eventHandler2 = Interlocked.CompareExchange(ref getSentinelStateCompleted, eventHandler3, eventHandler);
                } while (eventHandler2 != eventHandler);
            }
            remove

            {
                var eventHandler2 = getSentinelStateCompleted;
                EventHandler<GetSentinelStateCompletedEventArgs> eventHandler;

                do

                {
                    eventHandler = eventHandler2;

                    var eventHandler3 = (EventHandler<GetSentinelStateCompletedEventArgs>) Delegate.Remove(eventHandler, value);

                    eventHandler2 = Interlocked.CompareExchange(ref getSentinelStateCompleted, eventHandler3, eventHandler);
                } while (eventHandler2 != eventHandler);
            }
        }

        /// <summary>
        /// The same lock-free pattern, applied to getActiveSentinelsCompleted.
        /// </summary>
        public event EventHandler<GetActiveSentinelsCompletedEventArgs> GetActiveSentinelsCompleted
        {
            add

            {
                var eventHandler2 = getActiveSentinelsCompleted;
                EventHandler<GetActiveSentinelsCompletedEventArgs> eventHandler;

                do

                {
                    eventHandler = eventHandler2;

                    var eventHandler3 = (EventHandler<GetActiveSentinelsCompletedEventArgs>) Delegate.Combine(eventHandler, value);

                    eventHandler2 = Interlocked.CompareExchange(ref getActiveSentinelsCompleted, eventHandler3, eventHandler);
                } while (eventHandler2 != eventHandler);
            }
            remove

            {
                var eventHandler2 = getActiveSentinelsCompleted;
                EventHandler<GetActiveSentinelsCompletedEventArgs> eventHandler;

                do

                {
                    eventHandler = eventHandler2;

                    var eventHandler3 = (EventHandler<GetActiveSentinelsCompletedEventArgs>) Delegate.Remove(eventHandler, value);

                    eventHandler2 = Interlocked.CompareExchange(ref getActiveSentinelsCompleted, eventHandler3, eventHandler);
                } while (eventHandler2 != eventHandler);
            }
        }

        /// <summary>
        /// The same lock-free pattern, applied to stopSentinelCompleted. It shares
        /// AsyncCompletedEventArgs with StartSentinelCompleted but keeps a separate field, so
        /// handlers of one never run for the other.
        /// </summary>
        public event EventHandler<AsyncCompletedEventArgs> StopSentinelCompleted
        {
            add

            {
                var eventHandler2 = stopSentinelCompleted;
                EventHandler<AsyncCompletedEventArgs> eventHandler;

                do

                {
                    eventHandler = eventHandler2;

                    var eventHandler3 = (EventHandler<AsyncCompletedEventArgs>) Delegate.Combine(eventHandler, value);

                    eventHandler2 = Interlocked.CompareExchange(ref stopSentinelCompleted, eventHandler3, eventHandler);
                } while (eventHandler2 != eventHandler);
            }
            remove

            {
                var eventHandler2 = stopSentinelCompleted;
                EventHandler<AsyncCompletedEventArgs> eventHandler;

                do

                {
                    eventHandler = eventHandler2;

                    var eventHandler3 = (EventHandler<AsyncCompletedEventArgs>) Delegate.Remove(eventHandler, value);

                    // When the exchange fails, the loop retries the removal against the newer
                    // list, so a concurrent add is kept.
                    eventHandler2 = Interlocked.CompareExchange(ref stopSentinelCompleted, eventHandler3, eventHandler);
                } while (eventHandler2 != eventHandler);
            }
        }
    }
}
