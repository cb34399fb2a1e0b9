/*
 * Exposes three .NET events (Disconnected, VolumeChanged, ConnectionStateChanged) over one COM
 * connection point, which is found on a container the provider holds only weakly. Each add creates
 * a new sink helper, advises it on the connection point and stores it with its cookie in a list
 * shared by all three events. Each remove finds the matching helper, unadvises it and drops it
 * from the list. The connection point and the list are created together by the first add. They are
 * released together by the last remove, by Dispose or by the finalizer, and every one of these
 * paths locks on the provider instance.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;
using System.Threading;

namespace EvleDex
{
	internal sealed partial class _IDataStreamEvents_EventProvider : _IDataStreamEvents_Event, IDisposable
	{
		/// <summary>
		/// Weak, so the provider does not keep the event source alive; if the source has been
		/// collected, Target is null and the FindConnectionPoint call in Init throws.
		/// </summary>
		private WeakReference m_wkConnectionPointContainer;

		/// <summary>
		/// Helpers for all three events, in subscription order; null before the first add and after
		/// the last remove, and non-null exactly when m_ConnectionPoint is.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;

		private IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			IConnectionPoint ret = null;
			// Fixed interface ID of the outgoing event interface that Init asks the container for.
			Guid riid = new Guid(new byte[16] { 60, 77, 180, 80, 237, 40, 194, 66, 155, 199, 10, 214, 183, 13, 167, 71 });
			((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref riid, out ret);
			m_ConnectionPoint = ret;
			m_aEventSinkHelpers = new ArrayList();
		}

		public event _IDataStreamEvents_DisconnectedEventHandler Disconnected
		{
		add
		{
			bool lockTaken = false;
			try
			{
				Monitor.Enter(this, ref lockTaken);
				// Lazy setup: the first subscriber, or the first one after the last was removed,
				// runs Init.
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				// Each handler gets its own helper and its own Advise, so three handlers on this
				// event hold three cookies on the connection point.
				_IDataStreamEvents_SinkHelper _IDataStreamEvents_SinkHelper = new _IDataStreamEvents_SinkHelper();
				int pdwCookie = 0;
				// If Advise throws, the helper never reaches the list, so no cookie is left behind
				// to unadvise.
				m_ConnectionPoint.Advise(_IDataStreamEvents_SinkHelper, out pdwCookie);
				_IDataStreamEvents_SinkHelper.m_dwCookie = pdwCookie;
				// Only this event's field is set, so the remove searches for the other two events
				// skip this helper because their field on it is null.
				_IDataStreamEvents_SinkHelper.m_DisconnectedDelegate = value;
				m_aEventSinkHelpers.Add(_IDataStreamEvents_SinkHelper);
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(this);
				}
			}
		}

		remove
		{
			bool lockTaken = false;
			try
			{
				Monitor.Enter(this, ref lockTaken);
				// Nothing has been added yet, or the last helper was already removed.
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 >= count)
				{
					return;
				}
				_IDataStreamEvents_SinkHelper sinkHelper;
				// Linear search for the first helper whose Disconnected delegate equals value;
				// with no match it returns with nothing changed, and a handler added twice loses
				// one copy per remove.
				while (true)
				{
					sinkHelper = (_IDataStreamEvents_SinkHelper)m_aEventSinkHelpers[index];
					if (sinkHelper.m_DisconnectedDelegate != null && sinkHelper.m_DisconnectedDelegate.Equals(value))
					{
						break;
					}
					index++;
					if (index >= count)
					{
						return;
					}
				}
				// count was read before RemoveAt, so count <= 1 means the list is now empty: with
				// two helpers count is 2 and the connection point stays, and the next remove sees
				// 1 and releases it.
				m_aEventSinkHelpers.RemoveAt(index);
				m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
				if (count <= 1)
				{
					// Both fields are nulled after the release so that a later add runs Init again
					// and gets a new connection point.
					Marshal.ReleaseComObject(m_ConnectionPoint);
					m_ConnectionPoint = null;
					m_aEventSinkHelpers = null;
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

		public event _IDataStreamEvents_VolumeChangedEventHandler VolumeChanged
		{
		add
		{
			bool lockTaken = false;
			try
			{
				Monitor.Enter(this, ref lockTaken);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IDataStreamEvents_SinkHelper _IDataStreamEvents_SinkHelper = new _IDataStreamEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(_IDataStreamEvents_SinkHelper, out pdwCookie);
				_IDataStreamEvents_SinkHelper.m_dwCookie = pdwCookie;
				// Same steps as the Disconnected add, with the handler stored in the VolumeChanged
				// field.
				_IDataStreamEvents_SinkHelper.m_VolumeChangedDelegate = value;
				m_aEventSinkHelpers.Add(_IDataStreamEvents_SinkHelper);
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(this);
				}
			}
		}

		remove
		{
			bool lockTaken = false;
			try
			{
				Monitor.Enter(this, ref lockTaken);
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 >= count)
				{
					return;
				}
				_IDataStreamEvents_SinkHelper sinkHelper;
				while (true)
				{
					sinkHelper = (_IDataStreamEvents_SinkHelper)m_aEventSinkHelpers[index];
					// Matches on the VolumeChanged field only, so an equal delegate subscribed to
					// another event is not touched here.
					if (sinkHelper.m_VolumeChangedDelegate != null && sinkHelper.m_VolumeChangedDelegate.Equals(value))
					{
						break;
					}
					index++;
					if (index >= count)
					{
						return;
					}
				}
				m_aEventSinkHelpers.RemoveAt(index);
				m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
				if (count <= 1)
				{
					// Release happens only when this removal emptied the list shared by all three
					// events.
					Marshal.ReleaseComObject(m_ConnectionPoint);
					m_ConnectionPoint = null;
					m_aEventSinkHelpers = null;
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

		public event _IDataStreamEvents_ConnectionStateChangedEventHandler ConnectionStateChanged
		{
		add
		{
			bool lockTaken = false;
			try
			{
				Monitor.Enter(this, ref lockTaken);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IDataStreamEvents_SinkHelper _IDataStreamEvents_SinkHelper = new _IDataStreamEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(_IDataStreamEvents_SinkHelper, out pdwCookie);
				_IDataStreamEvents_SinkHelper.m_dwCookie = pdwCookie;
				// Same steps as the other adds, with the handler stored in the
				// ConnectionStateChanged field.
				_IDataStreamEvents_SinkHelper.m_ConnectionStateChangedDelegate = value;
				m_aEventSinkHelpers.Add(_IDataStreamEvents_SinkHelper);
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(this);
				}
			}
		}

		remove
		{
			bool lockTaken = false;
			try
			{
				Monitor.Enter(this, ref lockTaken);
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 >= count)
				{
					return;
				}
				_IDataStreamEvents_SinkHelper sinkHelper;
				while (true)
				{
					sinkHelper = (_IDataStreamEvents_SinkHelper)m_aEventSinkHelpers[index];
					// Matches on the ConnectionStateChanged field only.
					if (sinkHelper.m_ConnectionStateChangedDelegate != null && sinkHelper.m_ConnectionStateChangedDelegate.Equals(value))
					{
						break;
					}
					index++;
					if (index >= count)
					{
						return;
					}
				}
				m_aEventSinkHelpers.RemoveAt(index);
				m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
				if (count <= 1)
				{
					Marshal.ReleaseComObject(m_ConnectionPoint);
					m_ConnectionPoint = null;
					m_aEventSinkHelpers = null;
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

		public _IDataStreamEvents_EventProvider(object connectionPointContainer)
		{
			// The cast throws InvalidCastException if the object is not an
			// IConnectionPointContainer; no connection point is looked up until the first add.
			m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)connectionPointContainer);
		}

		public void Dispose()
		{
			// Finalize is the destructor below, so this runs the same cleanup immediately, and
			// SuppressFinalize then stops the collector from running it again.
			this.GetType().GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Unadvises every sink still attached and releases the connection point, leaving the
		/// provider as the last remove does. Dispose runs it at once, the collector otherwise.
		/// </summary>
		~_IDataStreamEvents_EventProvider()
		{
			// Same lock as add and remove, so cleanup cannot interleave with a subscription
			// change.
			lock (this)
			{
				try
				{
					if (this.m_ConnectionPoint != null)
					{
						for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++)
						{
							// An exception from any Unadvise jumps to the catch, so the remaining
							// cookies and the release are skipped.
							this.m_ConnectionPoint.Unadvise(((_IDataStreamEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
						}
						Marshal.ReleaseComObject(this.m_ConnectionPoint);
						this.m_ConnectionPoint = null;
						this.m_aEventSinkHelpers = null;
					}
				}
				// A finalizer must not throw; a sink the source already dropped is left as it is.
				catch (Exception)
				{
				}
			}
		}
	}
}
