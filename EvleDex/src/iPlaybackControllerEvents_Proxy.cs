/*
 * Bridges the COM events PlaybackTime and PlaybackSpeed to .NET delegates. Each handler added to
 * the provider gets a new sink helper that is advised on the source's connection point, with the
 * cookie kept on the helper. When the source calls PlaybackTime or PlaybackSpeed on a helper, the
 * helper invokes its stored delegate if one is set. The provider builds the connection point and
 * the shared helper list on the first add and releases them on the last remove, on Dispose or in
 * the finalizer, locking on itself throughout.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;
using System.Threading;

namespace EvleDex
{
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _IPlaybackControllerEvents_SinkHelper : _IPlaybackControllerEvents
	{
		/// <summary>
		/// Set only by the PlaybackTime add; null on helpers created for PlaybackSpeed.
		/// </summary>
		public _IPlaybackControllerEvents_PlaybackTimeEventHandler m_PlaybackTimeDelegate;

		public _IPlaybackControllerEvents_PlaybackSpeedEventHandler m_PlaybackSpeedDelegate;

		/// <summary>
		/// Cookie from Advise, later passed to Unadvise by remove and the finalizer.
		/// </summary>
		public int m_dwCookie;

		/// <summary>
		/// Entry point the source calls; passes the Time64 value straight to the handler, and does
		/// nothing if this helper was created for PlaybackSpeed.
		/// </summary>
		public void PlaybackTime(Time64 A_1)
		{
			if (m_PlaybackTimeDelegate != null)
			{
				m_PlaybackTimeDelegate(A_1);
			}
		}

		/// <summary>
		/// Forwards the int speed value; a no-op on helpers created for PlaybackTime.
		/// </summary>
		public void PlaybackSpeed(int A_1)
		{
			if (m_PlaybackSpeedDelegate != null)
			{
				m_PlaybackSpeedDelegate(A_1);
			}
		}

		/// <summary>
		/// The provider sets the cookie and one delegate right after advising.
		/// </summary>
		internal _IPlaybackControllerEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_PlaybackTimeDelegate = null;
			m_PlaybackSpeedDelegate = null;
		}
	}

	internal sealed partial class _IPlaybackControllerEvents_EventProvider : _IPlaybackControllerEvents_Event, IDisposable
	{
		/// <summary>
		/// Weak, so the source can be collected while subscriptions exist; Init then fails on the
		/// null Target.
		/// </summary>
		private WeakReference m_wkConnectionPointContainer;

		/// <summary>
		/// One helper per handler for both events; non-null exactly when m_ConnectionPoint is.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;

		private IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			IConnectionPoint ret = null;
			// Fixed ID of the event interface to look up on the container.
			Guid riid = new Guid(new byte[16] { 133, 179, 220, 211, 16, 171, 64, 74, 136, 239, 128, 207, 118, 230, 91, 21 });
			((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref riid, out ret);
			m_ConnectionPoint = ret;
			m_aEventSinkHelpers = new ArrayList();
		}

		public event _IPlaybackControllerEvents_PlaybackTimeEventHandler PlaybackTime
		{
		add
		{
			bool lockTaken = false;
			try
			{
				Monitor.Enter(this, ref lockTaken);
				// Lazy setup on the first subscriber, and again after a last removal reset both
				// fields.
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IPlaybackControllerEvents_SinkHelper _IPlaybackControllerEvents_SinkHelper = new _IPlaybackControllerEvents_SinkHelper();
				int pdwCookie = 0;
				// A failing Advise leaves the list unchanged, so no stale cookie is stored.
				m_ConnectionPoint.Advise(_IPlaybackControllerEvents_SinkHelper, out pdwCookie);
				_IPlaybackControllerEvents_SinkHelper.m_dwCookie = pdwCookie;
				// Only the PlaybackTime field is set, so PlaybackSpeed removals pass over this
				// helper.
				_IPlaybackControllerEvents_SinkHelper.m_PlaybackTimeDelegate = value;
				m_aEventSinkHelpers.Add(_IPlaybackControllerEvents_SinkHelper);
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
				// Nothing was ever added, or everything was already removed.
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
				_IPlaybackControllerEvents_SinkHelper sinkHelper;
				// Finds the first helper whose PlaybackTime delegate equals value; with no match
				// it returns without change, and a handler added twice needs two removes.
				while (true)
				{
					sinkHelper = (_IPlaybackControllerEvents_SinkHelper)m_aEventSinkHelpers[index];
					if (sinkHelper.m_PlaybackTimeDelegate != null && sinkHelper.m_PlaybackTimeDelegate.Equals(value))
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
				// count was read before RemoveAt: with two helpers the connection point stays, and
				// the removal that starts at count 1 empties the list and releases it.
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

		public event _IPlaybackControllerEvents_PlaybackSpeedEventHandler PlaybackSpeed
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
				_IPlaybackControllerEvents_SinkHelper _IPlaybackControllerEvents_SinkHelper = new _IPlaybackControllerEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(_IPlaybackControllerEvents_SinkHelper, out pdwCookie);
				_IPlaybackControllerEvents_SinkHelper.m_dwCookie = pdwCookie;
				// Same steps as the PlaybackTime add, storing the PlaybackSpeed field.
				_IPlaybackControllerEvents_SinkHelper.m_PlaybackSpeedDelegate = value;
				m_aEventSinkHelpers.Add(_IPlaybackControllerEvents_SinkHelper);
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
				_IPlaybackControllerEvents_SinkHelper sinkHelper;
				while (true)
				{
					sinkHelper = (_IPlaybackControllerEvents_SinkHelper)m_aEventSinkHelpers[index];
					// Matches on the PlaybackSpeed field only.
					if (sinkHelper.m_PlaybackSpeedDelegate != null && sinkHelper.m_PlaybackSpeedDelegate.Equals(value))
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
				// Release only when this removal emptied the list shared by both events.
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

		public _IPlaybackControllerEvents_EventProvider(object connectionPointContainer)
		{
			// Throws InvalidCastException unless the object is an IConnectionPointContainer;
			// nothing is advised yet.
			m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)connectionPointContainer);
		}

		public void Dispose()
		{
			// Finalize is the destructor below, so this runs the cleanup now, and SuppressFinalize
			// stops a second run by the collector.
			this.GetType().GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Unadvises every sink still attached and releases the connection point, leaving the
		/// provider as the last remove does. Dispose runs it at once, the collector otherwise.
		/// </summary>
		~_IPlaybackControllerEvents_EventProvider()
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
							// An exception from any Unadvise skips the remaining cookies and the
							// release.
							this.m_ConnectionPoint.Unadvise(((_IPlaybackControllerEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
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
