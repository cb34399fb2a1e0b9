/*
 * Bridges the COM events Progress and Info to .NET delegates. The provider finds the source's
 * connection point through a weakly held container and gives each subscribed handler its own sink
 * helper, advised with its own cookie. When the source calls a helper, the helper forwards the
 * call to the one delegate it carries. The connection point and the helper list are set up by the
 * first add and torn down by the last remove, by Dispose or by the finalizer, all under a lock on
 * the provider.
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
	public sealed class _IMediaDatabaseEvents_SinkHelper : _IMediaDatabaseEvents
	{
		/// <summary>
		/// Set only by the Progress add; null on helpers created for Info.
		/// </summary>
		public _IMediaDatabaseEvents_ProgressEventHandler m_ProgressDelegate;

		public _IMediaDatabaseEvents_InfoEventHandler m_InfoDelegate;

		/// <summary>
		/// Cookie returned by Advise; remove and the finalizer pass it to Unadvise.
		/// </summary>
		public int m_dwCookie;

		/// <summary>
		/// Called by the event source; does nothing on a helper created for Info, because this
		/// delegate is null there.
		/// </summary>
		public void Progress(int A_1, int A_2, MitaLiaHresultEnum A_3)
		{
			if (m_ProgressDelegate != null)
			{
				m_ProgressDelegate(A_1, A_2, A_3);
			}
		}

		/// <summary>
		/// Forwards to the Info handler; a no-op on helpers created for Progress.
		/// </summary>
		public void Info(string A_1)
		{
			if (m_InfoDelegate != null)
			{
				m_InfoDelegate(A_1);
			}
		}

		/// <summary>
		/// Cookie and delegates are filled in by the provider's add, after Advise succeeds.
		/// </summary>
		internal _IMediaDatabaseEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_ProgressDelegate = null;
			m_InfoDelegate = null;
		}
	}

	internal sealed partial class _IMediaDatabaseEvents_EventProvider : _IMediaDatabaseEvents_Event, IDisposable
	{
		/// <summary>
		/// Weak, so the provider does not keep the source alive; if it has been collected, Init
		/// fails on the null Target.
		/// </summary>
		private WeakReference m_wkConnectionPointContainer;

		/// <summary>
		/// Helpers for both events, in subscription order; non-null exactly when m_ConnectionPoint
		/// is.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;

		private IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			IConnectionPoint ret = null;
			// Fixed ID of the event interface to look up on the container.
			Guid riid = new Guid(new byte[16] { 60, 209, 180, 33, 47, 162, 139, 68, 182, 186, 219, 210, 238, 198, 237, 96 });
			((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref riid, out ret);
			m_ConnectionPoint = ret;
			m_aEventSinkHelpers = new ArrayList();
		}

		public event _IMediaDatabaseEvents_ProgressEventHandler Progress
		{
		add
		{
			bool lockTaken = false;
			try
			{
				Monitor.Enter(this, ref lockTaken);
				// First subscriber, or the first one after the last removal, triggers Init.
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IMediaDatabaseEvents_SinkHelper _IMediaDatabaseEvents_SinkHelper = new _IMediaDatabaseEvents_SinkHelper();
				int pdwCookie = 0;
				// If Advise throws, the helper is never listed, so nothing is left to unadvise.
				m_ConnectionPoint.Advise(_IMediaDatabaseEvents_SinkHelper, out pdwCookie);
				_IMediaDatabaseEvents_SinkHelper.m_dwCookie = pdwCookie;
				// Only the Progress field is set, so Info removals skip this helper.
				_IMediaDatabaseEvents_SinkHelper.m_ProgressDelegate = value;
				m_aEventSinkHelpers.Add(_IMediaDatabaseEvents_SinkHelper);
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
				// Nothing added yet, or the last helper is already gone.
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
				_IMediaDatabaseEvents_SinkHelper sinkHelper;
				// Finds the first helper whose Progress delegate equals value; with no match it
				// returns unchanged, and a duplicate handler is removed one copy per call.
				while (true)
				{
					sinkHelper = (_IMediaDatabaseEvents_SinkHelper)m_aEventSinkHelpers[index];
					if (sinkHelper.m_ProgressDelegate != null && sinkHelper.m_ProgressDelegate.Equals(value))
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
				// count predates RemoveAt: for example, with one helper left, count is 1, the list
				// is now empty, and the connection point is released so that the next add runs
				// Init again.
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

		public event _IMediaDatabaseEvents_InfoEventHandler Info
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
				_IMediaDatabaseEvents_SinkHelper _IMediaDatabaseEvents_SinkHelper = new _IMediaDatabaseEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(_IMediaDatabaseEvents_SinkHelper, out pdwCookie);
				_IMediaDatabaseEvents_SinkHelper.m_dwCookie = pdwCookie;
				// Same as the Progress add, but stores the Info field.
				_IMediaDatabaseEvents_SinkHelper.m_InfoDelegate = value;
				m_aEventSinkHelpers.Add(_IMediaDatabaseEvents_SinkHelper);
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
				_IMediaDatabaseEvents_SinkHelper sinkHelper;
				while (true)
				{
					sinkHelper = (_IMediaDatabaseEvents_SinkHelper)m_aEventSinkHelpers[index];
					// Matches on the Info field only, so an equal Progress handler is not removed
					// here.
					if (sinkHelper.m_InfoDelegate != null && sinkHelper.m_InfoDelegate.Equals(value))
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

		public _IMediaDatabaseEvents_EventProvider(object connectionPointContainer)
		{
			// Throws InvalidCastException unless the object is an IConnectionPointContainer;
			// lookup is deferred to the first add.
			m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)connectionPointContainer);
		}

		/// <summary>
		/// Finalize is the finalizer below; SuppressFinalize
		/// afterwards stops it from running a second time.
		/// </summary>
		public void Dispose()
		{
			this.GetType().GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Unadvises every sink still attached and releases the connection point, leaving the
		/// provider as the last remove does. Dispose runs it at once, the collector otherwise.
		/// </summary>
		~_IMediaDatabaseEvents_EventProvider()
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
							// If any Unadvise throws, the catch skips the remaining cookies and
							// the release.
							this.m_ConnectionPoint.Unadvise(((_IMediaDatabaseEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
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
