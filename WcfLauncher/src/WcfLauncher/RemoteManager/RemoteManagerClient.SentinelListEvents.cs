/*
 * Provides thread-safe subscribe and unsubscribe for four completion events on this duplex WCF
 * client, each backed by its own delegate field. Every add and remove accessor follows one
 * lock-free pattern: it reads the field, builds a combined or reduced delegate, and publishes it
 * with Interlocked.CompareExchange only if the field still holds what was read. If another thread
 * changed the field in between, the loop retries against the newer value, so no concurrent
 * subscription is lost.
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
		/// Handlers get plain AsyncCompletedEventArgs, which carries only error, cancellation and
		/// user state, with no result value.
		/// </summary>
		public event EventHandler<AsyncCompletedEventArgs> RegisterLogListenerCompleted
		{
			add
			{
				// The field is read once before the loop; on a retry, the value returned by
				// CompareExchange becomes the next snapshot, so the field is not read again.
				EventHandler<AsyncCompletedEventArgs> eventHandler = registerLogListenerCompleted;
				EventHandler<AsyncCompletedEventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					// When the snapshot is null, Delegate.Combine returns value itself, so the
					// first subscriber becomes the whole invocation list.
					EventHandler<AsyncCompletedEventArgs> value2 = (EventHandler<AsyncCompletedEventArgs>)Delegate.Combine(eventHandler2, value);
					// CompareExchange returns the field's prior content, and the swap took effect
					// only if that equals the snapshot. For example, thread A reads null, then
					// thread B stores handler H; A's exchange returns H rather than null, so A
					// loops again and combines onto H instead of overwriting it.
					eventHandler = Interlocked.CompareExchange(ref registerLogListenerCompleted, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				EventHandler<AsyncCompletedEventArgs> eventHandler = registerLogListenerCompleted;
				EventHandler<AsyncCompletedEventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					// Delegate.Remove drops the last matching occurrence. If value is absent, the
					// list comes back unchanged, and removing the only handler yields null.
					EventHandler<AsyncCompletedEventArgs> value2 = (EventHandler<AsyncCompletedEventArgs>)Delegate.Remove(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref registerLogListenerCompleted, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		/// <summary>
		/// Same pattern, but handlers receive an args type specific to the sentinel-list result.
		/// </summary>
		public event EventHandler<GetSentinelListCompletedEventArgs> GetSentinelListCompleted
		{
			add
			{
				EventHandler<GetSentinelListCompletedEventArgs> eventHandler = getSentinelListCompleted;
				EventHandler<GetSentinelListCompletedEventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler<GetSentinelListCompletedEventArgs> value2 = (EventHandler<GetSentinelListCompletedEventArgs>)Delegate.Combine(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref getSentinelListCompleted, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				EventHandler<GetSentinelListCompletedEventArgs> eventHandler = getSentinelListCompleted;
				EventHandler<GetSentinelListCompletedEventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler<GetSentinelListCompletedEventArgs> value2 = (EventHandler<GetSentinelListCompletedEventArgs>)Delegate.Remove(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref getSentinelListCompleted, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		public event EventHandler<GetGroupListCompletedEventArgs> GetGroupListCompleted
		{
			add
			{
				EventHandler<GetGroupListCompletedEventArgs> eventHandler = getGroupListCompleted;
				EventHandler<GetGroupListCompletedEventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler<GetGroupListCompletedEventArgs> value2 = (EventHandler<GetGroupListCompletedEventArgs>)Delegate.Combine(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref getGroupListCompleted, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				EventHandler<GetGroupListCompletedEventArgs> eventHandler = getGroupListCompleted;
				EventHandler<GetGroupListCompletedEventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler<GetGroupListCompletedEventArgs> value2 = (EventHandler<GetGroupListCompletedEventArgs>)Delegate.Remove(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref getGroupListCompleted, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		public event EventHandler<AsyncCompletedEventArgs> EnableSentinelCompleted
		{
			add
			{
				EventHandler<AsyncCompletedEventArgs> eventHandler = enableSentinelCompleted;
				EventHandler<AsyncCompletedEventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler<AsyncCompletedEventArgs> value2 = (EventHandler<AsyncCompletedEventArgs>)Delegate.Combine(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref enableSentinelCompleted, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				EventHandler<AsyncCompletedEventArgs> eventHandler = enableSentinelCompleted;
				EventHandler<AsyncCompletedEventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler<AsyncCompletedEventArgs> value2 = (EventHandler<AsyncCompletedEventArgs>)Delegate.Remove(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref enableSentinelCompleted, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}
	}
}
