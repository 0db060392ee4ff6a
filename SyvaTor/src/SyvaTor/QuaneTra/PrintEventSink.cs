/*
 * Keeps a list of print event handlers and ties them to a COM object's connection point. Adding a
 * handler only appends an entry with a zero cookie. Connect finds the connection point and advises
 * every listed entry, storing the returned cookies; Disconnect or Dispose unadvises them and
 * releases the point. Removing a handler unadvises its entry if connected, and removing the last
 * entry releases the point and empties the list.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;


namespace SyvaTor.QuaneTra
{
	internal sealed class PrintEventSink : IDisposable
	{
		public PrintEventSink()
		{
			this.eventMetaDataList = new List<PrintEventSource>();
		}

		public void Dispose()
		{
			this.ClearAllEvents(true);
			GC.SuppressFinalize(this);
		}

		~PrintEventSink()
		{
			// The finalizer passes false, which makes ClearAllEvents return at once without
			// touching the COM connection.
			this.ClearAllEvents(false);
		}

		private void ClearAllEvents(bool f)
		{
			if (!f)
			{
				return;
			}
			Monitor.Enter(this);
			try
			{
				IConnectionPoint connectionPoint = this.connectionPoint;
				if (connectionPoint != null)
				{
					int count = this.eventMetaDataList.Count;
					for (int i = 0; i < count; i++)
					{
						PrintEventSource cookie = this.eventMetaDataList[i];
						// A zero cookie marks an entry never advised or already unadvised by
						// Disconnect, so it is skipped.
						if (cookie.Cookie != 0)
							this.connectionPoint.Unadvise(cookie.Cookie);
					}
					DispatchUtility.Release(this.connectionPoint);
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public event EventHandler<DocumentEventArgs> BeginPrinting
		{
			add
			{
				// Handlers added after Connect stay unadvised until Connect runs again.
				this.eventMetaDataList.Add(new PrintEventSource
				{
					BeginPrintingDelegate = value,
					Cookie = 0
				});
			}
			remove
			{
				bool lockTaken = false;
				try
				{
					Monitor.Enter(this, ref lockTaken);
					// The list is emptied after the last handler is removed while connected, so
					// later removals find nothing.
					if (this.eventMetaDataList == null)
					{
						return;
					}
					int count = this.eventMetaDataList.Count;
					for (int i = 0; i < count; i++)
					{
						PrintEventSource connectionPointCookie = this.eventMetaDataList[i];
						// Matching uses delegate Equals and stops at the first hit, so a handler
						// added twice needs two removals.
						if (connectionPointCookie.BeginPrintingDelegate != null && connectionPointCookie.BeginPrintingDelegate.Equals(value))
						{
							this.eventMetaDataList.RemoveAt(i);
							if (this.connectionPoint != null && connectionPointCookie.Cookie != 0)
							{
								this.connectionPoint.Unadvise(connectionPointCookie.Cookie);
							}
							// count was read before RemoveAt: with one entry it is 1 and the point
							// is released, with two it is 2 and the loop just ends.
							if (count <= 1 && this.connectionPoint != null)
							{
								DispatchUtility.Release(this.connectionPoint);
								this.connectionPoint = null;
								this.eventMetaDataList.Clear();
								return;
							}
							break;
						}
					}
				}
				finally
				{
					if (lockTaken)
					{
						Monitor.Exit(this);
					}
				}
			}
		}

		public event EventHandler<PausedPrintingEventArgs> PausedPrinting
		{
			add
			{
				this.eventMetaDataList.Add(new PrintEventSource
				{
					PausedPrintingDelegate = value,
					Cookie = 0
				});
			}
			remove
			{
				bool lockTaken = false;
				try
				{
					Monitor.Enter(this, ref lockTaken);
					if (this.eventMetaDataList == null)
					{
						return;
					}
					int count = this.eventMetaDataList.Count;
					for (int i = 0; i < count; i++)
					{
						PrintEventSource connectionPointCookie = this.eventMetaDataList[i];
						if (connectionPointCookie.PausedPrintingDelegate != null && connectionPointCookie.PausedPrintingDelegate.Equals(value))
						{
							this.eventMetaDataList.RemoveAt(i);
							if (this.connectionPoint != null && connectionPointCookie.Cookie != 0)
							{
								this.connectionPoint.Unadvise(connectionPointCookie.Cookie);
							}
							if (count <= 1 && this.connectionPoint != null)
							{
								DispatchUtility.Release(this.connectionPoint);
								this.connectionPoint = null;
								this.eventMetaDataList.Clear();
								break;
							}
							break;
						}
					}
				}
				finally
				{
					if (lockTaken)
					{
						Monitor.Exit(this);
					}
				}
			}
		}

		public void Connect(object comObject)
		{
			this.connectionPointContainer = (IConnectionPointContainer)comObject;
			// The cast above throws InvalidCastException if the object is not a connection point
			// container.
			this.connectionPointContainer.FindConnectionPoint(ref this._iid, out this.connectionPoint);
			using (List<PrintEventSource>.Enumerator enumerator = this.eventMetaDataList.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					PrintEventSource connectionPointCookie = enumerator.Current;
					int cookie;
					// Each entry is itself passed as the sink, and its cookie is kept for the
					// later Unadvise.
					this.connectionPoint.Advise(connectionPointCookie, out cookie);
					connectionPointCookie.Cookie = cookie;
				}
				return;
			}
		}

		public void Disconnect()
		{
			if (this.connectionPoint != null)
			{
				using (List<PrintEventSource>.Enumerator enumerator = this.eventMetaDataList.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						PrintEventSource connectionPointCookie = enumerator.Current;
						int cookie = connectionPointCookie.Cookie;
						if (cookie != 0)
						{
							this.connectionPoint.Unadvise(cookie);
						}
						// Zeroing the cookie lets a later Connect advise the entry afresh and
						// stops ClearAllEvents from unadvising it again.
						connectionPointCookie.Cookie = 0;
					}
				}
				DispatchUtility.Release(this.connectionPoint);
				this.connectionPoint = null;
			}
		}

		private List<PrintEventSource> eventMetaDataList;

		private IConnectionPoint connectionPoint;

		private IConnectionPointContainer connectionPointContainer;

		private Guid _iid = new Guid("3E097696-8216-4FEA-97EB-30F038E2931D");
	}
}
