/*
 * Bridges a .NET event to a COM connection point on the source object. The first add looks up the
 * connection point through a weakly held container. Each added handler then gets its own sink
 * helper, advised on that point, and the helper's cookie stays in a list. Remove unadvises the
 * first helper whose delegate equals the handler. Removing the last one releases the point and
 * drops the list, so a later add goes through Init again. Add, remove and the finalizer all lock
 * on the provider itself.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace EvleDex
{
	internal sealed partial class _IAudioOutputEvents_EventProvider : _IAudioOutputEvents_Event, IDisposable
	{
		private void Init()
		{
			IConnectionPoint iconnectionPoint = null;
			// These bytes form the ID of the outgoing interface, and FindConnectionPoint returns
			// the source's connection point for that ID.
			Guid guid = new Guid(new byte[]
			{
				86,
				57,
				110,
				114,
				61,
				18,
				60,
				66,
				143,
				44,
				31,
				188,
				143,
				179,
				110,
				212
			});
			((IConnectionPointContainer)this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref guid, out iconnectionPoint);
			this.m_ConnectionPoint = (IConnectionPoint)iconnectionPoint;
			this.m_aEventSinkHelpers = new ArrayList();
		}

		public event _IAudioOutputEvents_ConnectionStateChangedEventHandler ConnectionStateChanged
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
				_IAudioOutputEvents_SinkHelper iaudioOutputEvents_SinkHelper = new _IAudioOutputEvents_SinkHelper();
				int pdwCookie = 0;
				// Advise hands back the cookie that Unadvise needs later; if Advise throws, the
				// helper is never added to the list.
				this.m_ConnectionPoint.Advise(iaudioOutputEvents_SinkHelper, out pdwCookie);
				iaudioOutputEvents_SinkHelper.m_dwCookie = pdwCookie;
				iaudioOutputEvents_SinkHelper.m_ConnectionStateChangedDelegate = value;
				this.m_aEventSinkHelpers.Add(iaudioOutputEvents_SinkHelper);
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
							_IAudioOutputEvents_SinkHelper iaudioOutputEvents_SinkHelper = (_IAudioOutputEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							if (iaudioOutputEvents_SinkHelper.m_ConnectionStateChangedDelegate != null && iaudioOutputEvents_SinkHelper.m_ConnectionStateChangedDelegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(iaudioOutputEvents_SinkHelper.m_dwCookie);
								// count was read before RemoveAt. With two handlers it is 2 and
								// the point stays; with one it is 1, the list is now empty, and
								// the point is released.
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

		public _IAudioOutputEvents_EventProvider(object connectionPointContainer)
		{
			this.m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)connectionPointContainer, false);
		}

		public void Dispose()
		{
			// Runs the finalizer body now through reflection, then keeps the collector from
			// running it again.
			this.GetType().GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Unadvises every sink still attached and releases the connection point, leaving the
		/// provider as the last remove does. Dispose runs it at once, the collector otherwise.
		/// </summary>
		~_IAudioOutputEvents_EventProvider()
		{
			lock (this)
			{
				try
				{
					if (this.m_ConnectionPoint != null)
					{
						for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++)
						{
							this.m_ConnectionPoint.Unadvise(((_IAudioOutputEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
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

		private ArrayList m_aEventSinkHelpers;

		private IConnectionPoint m_ConnectionPoint;
	}
}
