/*
 * Maps the two callbacks of the source's configuration event interface, VcaConfigState and
 * VcaConfigDownloadedInfo, onto .NET events. Both events share one connection point, found by Init
 * on the first add, and one list of sink helpers, each advised separately and holding a single
 * handler. Remove unadvises one helper for the matching handler and releases the point once no
 * helper is left. The finalizer, also run by Dispose, does the same for all helpers still
 * attached.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace EvleDex
{
	internal sealed partial class _IOpenVcaConfigurationEvents_EventProvider : _IOpenVcaConfigurationEvents_Event, IDisposable
	{
		private void Init()
		{
			IConnectionPoint iconnectionPoint = null;
			// Interface ID bytes passed to FindConnectionPoint to select the point for this event
			// interface.
			Guid guid = new Guid(new byte[]
			{
				225,
				170,
				134,
				128,
				90,
				231,
				160,
				70,
				143,
				252,
				79,
				233,
				179,
				197,
				28,
				195
			});
			((IConnectionPointContainer)this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref guid, out iconnectionPoint);
			this.m_ConnectionPoint = (IConnectionPoint)iconnectionPoint;
			this.m_aEventSinkHelpers = new ArrayList();
		}

		public event _IOpenVcaConfigurationEvents_VcaConfigStateEventHandler VcaConfigState
		{
		add
		{
			Monitor.Enter(this);
			try
			{
				// A null point means either first use or that the last handler was removed, so
				// Init also rebuilds the list.
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_IOpenVcaConfigurationEvents_SinkHelper iopenVcaConfigurationEvents_SinkHelper = new _IOpenVcaConfigurationEvents_SinkHelper();
				int pdwCookie = 0;
				this.m_ConnectionPoint.Advise(iopenVcaConfigurationEvents_SinkHelper, out pdwCookie);
				iopenVcaConfigurationEvents_SinkHelper.m_dwCookie = pdwCookie;
				iopenVcaConfigurationEvents_SinkHelper.m_VcaConfigStateDelegate = value;
				// The helper is added under the lock, after Advise succeeded, so the list holds
				// only helpers the source knows about.
				this.m_aEventSinkHelpers.Add(iopenVcaConfigurationEvents_SinkHelper);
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
							_IOpenVcaConfigurationEvents_SinkHelper iopenVcaConfigurationEvents_SinkHelper = (_IOpenVcaConfigurationEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							// A helper created for VcaConfigDownloadedInfo has this delegate null
							// and is never matched here, even by an equal handler.
							if (iopenVcaConfigurationEvents_SinkHelper.m_VcaConfigStateDelegate != null && iopenVcaConfigurationEvents_SinkHelper.m_VcaConfigStateDelegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(iopenVcaConfigurationEvents_SinkHelper.m_dwCookie);
								if (count <= 1)
								{
									// Reached only when count was 1, so the list is now empty.
									// Releasing decrements the runtime wrapper's reference count
									// on the point, and both fields go null together.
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

		public event _IOpenVcaConfigurationEvents_VcaConfigDownloadedInfoEventHandler VcaConfigDownloadedInfo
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
				_IOpenVcaConfigurationEvents_SinkHelper iopenVcaConfigurationEvents_SinkHelper = new _IOpenVcaConfigurationEvents_SinkHelper();
				int pdwCookie = 0;
				this.m_ConnectionPoint.Advise(iopenVcaConfigurationEvents_SinkHelper, out pdwCookie);
				iopenVcaConfigurationEvents_SinkHelper.m_dwCookie = pdwCookie;
				iopenVcaConfigurationEvents_SinkHelper.m_VcaConfigDownloadedInfoDelegate = value;
				this.m_aEventSinkHelpers.Add(iopenVcaConfigurationEvents_SinkHelper);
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
						// If no helper matches, the loop runs out with i equal to count and
						// nothing changes.
						while (i < count)
						{
							_IOpenVcaConfigurationEvents_SinkHelper iopenVcaConfigurationEvents_SinkHelper = (_IOpenVcaConfigurationEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							if (iopenVcaConfigurationEvents_SinkHelper.m_VcaConfigDownloadedInfoDelegate != null && iopenVcaConfigurationEvents_SinkHelper.m_VcaConfigDownloadedInfoDelegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(iopenVcaConfigurationEvents_SinkHelper.m_dwCookie);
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

		public _IOpenVcaConfigurationEvents_EventProvider(object connectionPointContainer)
		{
			// The argument must implement IConnectionPointContainer, or the cast throws here.
			this.m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)connectionPointContainer, false);
		}

		public void Dispose()
		{
			// Runs the unadvise and release now instead of waiting for the collector.
			this.GetType().GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Unadvises every sink still attached and releases the connection point, leaving the
		/// provider as the last remove does. Dispose runs it at once, the collector otherwise.
		/// </summary>
		~_IOpenVcaConfigurationEvents_EventProvider()
		{
			lock (this)
			{
				try
				{
					// The point is null when no handler is attached, so a provider never used, or
					// already emptied by remove, has nothing to release.
					if (this.m_ConnectionPoint != null)
					{
						for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++)
						{
							this.m_ConnectionPoint.Unadvise(((_IOpenVcaConfigurationEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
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

		/// <summary>
		/// Weak, so this provider alone does not keep the source alive.
		/// </summary>
		private WeakReference m_wkConnectionPointContainer;

		private ArrayList m_aEventSinkHelpers;

		/// <summary>
		/// Shared by both events; it is non-null exactly while the list is non-null.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;
	}
}
