/*
 * Exposes three events of a COM media file writer (recording stopped, progress, new file created)
 * to managed handlers through one connection point. Every add, whatever the event, advises a fresh
 * sink whose only set delegate is the new handler, and appends it to one list shared by all three
 * events. A remove finds the first sink whose matching delegate equals the handler, unadvises it,
 * and releases the connection point only when it was the last sink of any event. Add, remove and
 * the finalizer serialize on the provider's own monitor.
 */
namespace EvleDex
{
	using System.Runtime.InteropServices;
	using System.Collections;
	using System.Runtime.InteropServices.ComTypes;
	using System.Threading;
	using System;

	internal sealed class _IMediaFileWriterEvents_EventProvider : _IMediaFileWriterEvents_Event, IDisposable
	{
		/// <summary>
		/// Weak, so the provider does not keep the writer alive; only Init dereferences it.
		/// </summary>
		private WeakReference m_wkConnectionPointContainer;

		/// <summary>
		/// Sinks for all three events in the order added; its size, not the per-event number,
		/// decides when the connection point is released.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;

		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Fetches the connection point for the interface named by the GUID and replaces the list
		/// with an empty one; add calls it only while the connection point is null.
		/// </summary>
		private void Init()
		{
			IConnectionPoint connectionPoint = null;
			Guid refiid = new Guid(new byte[16]
			{
				120,
				178,
				175,
				165,
				55,
				6,
				167,
				64,
				139,
				138,
				227,
				143,
				32,
				41,
				102,
				106
			});
			((IConnectionPointContainer) this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref refiid, out connectionPoint);
			this.m_ConnectionPoint = (IConnectionPoint) connectionPoint;
			this.m_aEventSinkHelpers = new ArrayList();
		}

		public event _IMediaFileWriterEvents_RecordingStoppedEventHandler RecordingStopped
		{
		add
		{
			bool lockTaken = false;
			try
			{
				Monitor.Enter((object) this, ref lockTaken);
				// Lazy setup: the first add, or the first add after the list was emptied, looks up
				// the connection point again.
				if (this.m_ConnectionPoint == null)
					this.Init();
				_IMediaFileWriterEvents_SinkHelper eventSinkHelper = new _IMediaFileWriterEvents_SinkHelper();
				int dwCookie = 0;
				// The sink is advised before its delegate is stored, so a callback arriving in
				// between finds the delegate null and is dropped.
				this.m_ConnectionPoint.Advise((object) eventSinkHelper, out dwCookie);
				eventSinkHelper.m_dwCookie = dwCookie;
				eventSinkHelper.m_RecordingStoppedDelegate = value;
				this.m_aEventSinkHelpers.Add((object) eventSinkHelper);
			}
			finally
			{
				if (lockTaken)
					Monitor.Exit((object) this);
			}
		}

		remove
		{
			bool lockTaken = false;
			try
			{
				Monitor.Enter((object) this, ref lockTaken);
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int index = 0;
					// An empty list means nothing to remove; the return still passes through
					// finally, which releases the lock.
					if (0 >= count)
						return;
					do
					{
						_IMediaFileWriterEvents_SinkHelper eventSinkHelper = (_IMediaFileWriterEvents_SinkHelper) this.m_aEventSinkHelpers[index];
						// The null test skips sinks created for the other two events, whose
						// delegate of this kind was never set; Equals compares target and method.
						if (eventSinkHelper.m_RecordingStoppedDelegate != null && eventSinkHelper.m_RecordingStoppedDelegate.Equals((object) value))
						{
							this.m_aEventSinkHelpers.RemoveAt(index);
							this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            // count is the size before RemoveAt: with one Progress sink and one
                            // RecordingStopped sink, count is 2, so removing the latter keeps the
                            // connection point alive for Progress.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject((object)this.m_ConnectionPoint);
                                this.m_ConnectionPoint = (IConnectionPoint)null;
                                this.m_aEventSinkHelpers = (ArrayList)null;
                            }
							// Only the first matching sink goes, so a handler added twice must be
							// removed twice.
							break;
						}
						++index;
					}
					while (index < count);
				}
			}
			finally
			{
				if (lockTaken)
					Monitor.Exit((object) this);
			}
		}
		}

		public event _IMediaFileWriterEvents_ProgressEventHandler Progress
		{
		add
		{
			bool lockTaken = false;
			try
			{
				Monitor.Enter((object) this, ref lockTaken);
				if (this.m_ConnectionPoint == null)
					this.Init();
				_IMediaFileWriterEvents_SinkHelper eventSinkHelper = new _IMediaFileWriterEvents_SinkHelper();
				int dwCookie = 0;
				this.m_ConnectionPoint.Advise((object) eventSinkHelper, out dwCookie);
				eventSinkHelper.m_dwCookie = dwCookie;
				eventSinkHelper.m_ProgressDelegate = value;
				this.m_aEventSinkHelpers.Add((object) eventSinkHelper);
			}
			finally
			{
				if (lockTaken)
					Monitor.Exit((object) this);
			}
		}

		remove
		{
			bool lockTaken = false;
			try
			{
				Monitor.Enter((object) this, ref lockTaken);
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 >= count)
						return;
					do
					{
						_IMediaFileWriterEvents_SinkHelper eventSinkHelper = (_IMediaFileWriterEvents_SinkHelper) this.m_aEventSinkHelpers[index];
						if (eventSinkHelper.m_ProgressDelegate != null && eventSinkHelper.m_ProgressDelegate.Equals((object) value))
						{
							this.m_aEventSinkHelpers.RemoveAt(index);
							this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            // When this was the only sink, the connection point is released and
                            // both fields cleared, putting the provider back in its state before
                            // any add.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject((object)this.m_ConnectionPoint);
                                this.m_ConnectionPoint = (IConnectionPoint)null;
                                this.m_aEventSinkHelpers = (ArrayList)null;
                            }
							break;
						}
						++index;
					}
					while (index < count);
				}
			}
			finally
			{
				if (lockTaken)
					Monitor.Exit((object) this);
			}
		}
		}

		public event _IMediaFileWriterEvents_NewFileCreatedEventHandler NewFileCreated
		{
		add
		{
			bool lockTaken = false;
			try
			{
				Monitor.Enter((object) this, ref lockTaken);
				if (this.m_ConnectionPoint == null)
					this.Init();
				_IMediaFileWriterEvents_SinkHelper eventSinkHelper = new _IMediaFileWriterEvents_SinkHelper();
				int dwCookie = 0;
				this.m_ConnectionPoint.Advise((object) eventSinkHelper, out dwCookie);
				eventSinkHelper.m_dwCookie = dwCookie;
				eventSinkHelper.m_NewFileCreatedDelegate = value;
				this.m_aEventSinkHelpers.Add((object) eventSinkHelper);
			}
			finally
			{
				if (lockTaken)
					Monitor.Exit((object) this);
			}
		}

		remove
		{
			bool lockTaken = false;
			try
			{
				Monitor.Enter((object) this, ref lockTaken);
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 >= count)
						return;
					do
					{
						_IMediaFileWriterEvents_SinkHelper eventSinkHelper = (_IMediaFileWriterEvents_SinkHelper) this.m_aEventSinkHelpers[index];
						// Matching uses the NewFileCreated delegate only, so equal handlers
						// registered for other events are not touched.
						if (eventSinkHelper.m_NewFileCreatedDelegate != null && eventSinkHelper.m_NewFileCreatedDelegate.Equals((object) value))
						{
							this.m_aEventSinkHelpers.RemoveAt(index);
							this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject((object)this.m_ConnectionPoint);
                                this.m_ConnectionPoint = (IConnectionPoint)null;
                                this.m_aEventSinkHelpers = (ArrayList)null;
                            }
							break;
						}
						++index;
					}
					while (index < count);
				}
			}
			finally
			{
				if (lockTaken)
					Monitor.Exit((object) this);
			}
		}
		}

		public _IMediaFileWriterEvents_EventProvider(object connectionPointContainer) : base()
		{
			this.m_wkConnectionPointContainer = new WeakReference((object) (IConnectionPointContainer) connectionPointContainer, false);
		}

		public void Dispose()
		{
			// Finalize is the protected method the destructor declares; calling it now tears down
			// at once, and SuppressFinalize keeps the collector from running it again.
			this.GetType().GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize((object) this);
		}

		/// <summary>
		/// Unadvises every sink still attached and releases the connection point, leaving the
		/// provider as the last remove does. Dispose runs it at once, the collector otherwise.
		/// </summary>
		~_IMediaFileWriterEvents_EventProvider()
		{
			// Same monitor as add and remove, so teardown cannot interleave with a subscription
			// change.
			lock (this)
			{
				try
				{
					if (this.m_ConnectionPoint != null)
					{
						// Each sink still attached is unadvised by its own cookie, whichever event
						// it serves.
						for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++)
						{
							this.m_ConnectionPoint.Unadvise(((_IMediaFileWriterEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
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
