/*
 * Turns the source's three device callbacks into .NET events over one shared COM connection point.
 * Adding to DeviceDetected, DeviceRemoved or DeviceDetected2 makes the point ready through Init if
 * needed and advises a new helper holding only that handler; the helper's cookie is kept in a
 * shared list. Removing finds the first helper carrying an equal delegate for that event,
 * unadvises it, and tears the point down when that helper was the last one in the list. Dispose,
 * or the collector, unadvises whatever is left.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace EvleDex
{
	internal sealed partial class _IOpenDeviceDetectEvents_EventProvider : _IOpenDeviceDetectEvents_Event, IDisposable
	{
		private void Init()
		{
			IConnectionPoint iconnectionPoint = null;
			// Bytes of the outgoing interface's ID; FindConnectionPoint returns the point for
			// exactly this interface.
			Guid guid = new Guid(new byte[]
			{
				195,
				21,
				84,
				156,
				248,
				24,
				135,
				68,
				162,
				180,
				42,
				133,
				96,
				195,
				184,
				128
			});
			((IConnectionPointContainer)this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref guid, out iconnectionPoint);
			// After this the point and an empty list exist together, which is the state every add
			// relies on.
			this.m_ConnectionPoint = (IConnectionPoint)iconnectionPoint;
			this.m_aEventSinkHelpers = new ArrayList();
		}

		public event _IOpenDeviceDetectEvents_DeviceDetectedEventHandler DeviceDetected
		{
		add
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_IOpenDeviceDetectEvents_SinkHelper iopenDeviceDetectEvents_SinkHelper = new _IOpenDeviceDetectEvents_SinkHelper();
				int pdwCookie = 0;
				// Each handler gets its own connection, so three handlers mean three Advise calls
				// and three cookies.
				this.m_ConnectionPoint.Advise(iopenDeviceDetectEvents_SinkHelper, out pdwCookie);
				iopenDeviceDetectEvents_SinkHelper.m_dwCookie = pdwCookie;
				iopenDeviceDetectEvents_SinkHelper.m_DeviceDetectedDelegate = value;
				this.m_aEventSinkHelpers.Add(iopenDeviceDetectEvents_SinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		remove
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int i = 0;
					if (i < count)
					{
						while (i < count)
						{
							_IOpenDeviceDetectEvents_SinkHelper iopenDeviceDetectEvents_SinkHelper = (_IOpenDeviceDetectEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							// Only helpers made by DeviceDetected adds carry this delegate; the
							// rest fail the null test and are passed over.
							if (iopenDeviceDetectEvents_SinkHelper.m_DeviceDetectedDelegate != null && iopenDeviceDetectEvents_SinkHelper.m_DeviceDetectedDelegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(iopenDeviceDetectEvents_SinkHelper.m_dwCookie);
								// With three helpers, count is 3 and the list keeps two after
								// RemoveAt. Only a count of 1 means nothing is left; then the
								// point is released and both fields are nulled, so the next add
								// calls Init.
								if (count <= 1)
								{
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
									break;
								}
								break;
							}
							else
							{
								i++;
							}
						}
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		}

		public event _IOpenDeviceDetectEvents_DeviceRemovedEventHandler DeviceRemoved
		{
		add
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				// Helpers are not reused between events: a DeviceRemoved handler gets a helper
				// separate from any DeviceDetected one.
				_IOpenDeviceDetectEvents_SinkHelper iopenDeviceDetectEvents_SinkHelper = new _IOpenDeviceDetectEvents_SinkHelper();
				int pdwCookie = 0;
				this.m_ConnectionPoint.Advise(iopenDeviceDetectEvents_SinkHelper, out pdwCookie);
				iopenDeviceDetectEvents_SinkHelper.m_dwCookie = pdwCookie;
				iopenDeviceDetectEvents_SinkHelper.m_DeviceRemovedDelegate = value;
				this.m_aEventSinkHelpers.Add(iopenDeviceDetectEvents_SinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		remove
		{
			Monitor.Enter(this);
			try
			{
				// A null list means no add has run since construction or since the last full
				// release, and remove then does nothing.
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int i = 0;
					if (i < count)
					{
						while (i < count)
						{
							_IOpenDeviceDetectEvents_SinkHelper iopenDeviceDetectEvents_SinkHelper = (_IOpenDeviceDetectEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							if (iopenDeviceDetectEvents_SinkHelper.m_DeviceRemovedDelegate != null && iopenDeviceDetectEvents_SinkHelper.m_DeviceRemovedDelegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(iopenDeviceDetectEvents_SinkHelper.m_dwCookie);
								if (count <= 1)
								{
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
									break;
								}
								break;
							}
							else
							{
								i++;
							}
						}
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		}

		public event _IOpenDeviceDetectEvents_DeviceDetected2EventHandler DeviceDetected2
		{
		add
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_IOpenDeviceDetectEvents_SinkHelper iopenDeviceDetectEvents_SinkHelper = new _IOpenDeviceDetectEvents_SinkHelper();
				int pdwCookie = 0;
				this.m_ConnectionPoint.Advise(iopenDeviceDetectEvents_SinkHelper, out pdwCookie);
				iopenDeviceDetectEvents_SinkHelper.m_dwCookie = pdwCookie;
				// The handler is stored once the cookie is in place, so the helper is fully set
				// before it goes into the list.
				iopenDeviceDetectEvents_SinkHelper.m_DeviceDetected2Delegate = value;
				this.m_aEventSinkHelpers.Add(iopenDeviceDetectEvents_SinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		remove
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int i = 0;
					if (i < count)
					{
						while (i < count)
						{
							_IOpenDeviceDetectEvents_SinkHelper iopenDeviceDetectEvents_SinkHelper = (_IOpenDeviceDetectEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							if (iopenDeviceDetectEvents_SinkHelper.m_DeviceDetected2Delegate != null && iopenDeviceDetectEvents_SinkHelper.m_DeviceDetected2Delegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								// Unadvise uses the cookie from add, which ends calls to this
								// helper.
								this.m_ConnectionPoint.Unadvise(iopenDeviceDetectEvents_SinkHelper.m_dwCookie);
								if (count <= 1)
								{
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
									break;
								}
								break;
							}
							else
							{
								i++;
							}
						}
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		}

		public _IOpenDeviceDetectEvents_EventProvider(object connectionPointContainer)
		{
			// The weak reference lets the source be collected even while this provider lives.
			this.m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)connectionPointContainer, false);
		}

		public void Dispose()
		{
			// Finalize is looked up on the provider's own type, which declares it, and its body
			// runs under the same lock as add and remove.
			this.GetType().GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Unadvises every sink still attached and releases the connection point, leaving the
		/// provider as the last remove does. Dispose runs it at once, the collector otherwise.
		/// </summary>
		~_IOpenDeviceDetectEvents_EventProvider()
		{
			lock (this)
			{
				try
				{
					if (this.m_ConnectionPoint != null)
					{
						// Count is read on each pass, and no helper is removed here, so each one
						// is unadvised once.
						for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++)
						{
							this.m_ConnectionPoint.Unadvise(((_IOpenDeviceDetectEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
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

		private WeakReference m_wkConnectionPointContainer;

		/// <summary>
		/// Holds helpers for all three events; it is null whenever the point is.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;

		private IConnectionPoint m_ConnectionPoint;
	}
}
