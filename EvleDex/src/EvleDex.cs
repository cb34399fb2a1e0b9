/*
 * Bridges COM connection-point events to .NET delegates. Each sink helper implements an outgoing
 * COM interface and forwards every callback it gets to the delegate it holds. Each event provider
 * wraps a connection-point container. On the first subscribe it finds the matching connection
 * point, then advises one new sink per added handler and keeps the sinks, with their cookies, in
 * one list. Removing a handler unadvises its sink, and when the last sink goes the provider
 * releases the connection point and reconnects on the next add; Dispose or the finalizer unadvises
 * whatever is left, all under a lock on the provider instance.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;

namespace EvleDex
{
	/// <summary>
	/// Receives NewItemsArrived calls from the COM source on behalf of one handler. The provider
	/// creates one of these per added handler, so a sink and its cookie always belong to exactly
	/// one subscription.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _IOpenLiveStreamEvents_SinkHelper : _IOpenLiveStreamEvents
	{
		/// <summary>
		/// Cookie that Advise returned for this sink. Remove and the finalizer pass it to Unadvise
		/// to detach exactly this sink. It stays zero only between construction and the provider's
		/// assignment right after Advise.
		/// </summary>
		public int m_dwCookie;
		/// <summary>
		/// Handler this sink forwards to. The provider sets it only after Advise succeeds, so a
		/// callback reaching the sink before that finds it null and is dropped by the check below.
		/// </summary>
		public _IOpenLiveStreamEvents_NewItemsArrivedEventHandler m_NewItemsArrivedDelegate;

		internal _IOpenLiveStreamEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_NewItemsArrivedDelegate = null;
		}

		/// <summary>
		/// The source calls this through the outgoing interface. Both arguments are passed on
		/// unchanged, and with no handler set the call does nothing.
		/// </summary>
		public void NewItemsArrived([In, MarshalAs(UnmanagedType.IDispatch)] object A_1, [In, MarshalAs(UnmanagedType.Interface)] IOpenMediaItems A_2)
		{
			if (m_NewItemsArrivedDelegate != null)
				m_NewItemsArrivedDelegate(A_1, A_2);
		}
	}

	/// <summary>
	/// Exposes NewItemsArrived as a .NET event backed by COM subscriptions: one advised sink per
	/// added handler, all kept in one list under one connection point.
	/// </summary>
	internal sealed class _IOpenLiveStreamEvents_EventProvider : IDisposable, _IOpenLiveStreamEvents_Event
	{
		/// <summary>
		/// Holds the container only weakly, so the provider itself does not keep the source alive.
		/// Init reads Target each time it has to connect again.
		/// </summary>
		private System.WeakReference m_wkConnectionPointContainer;
		/// <summary>
		/// Sinks advised so far, in the order they were added. It is null before the first Init and
		/// again after the last remove or teardown.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Connection point found by Init. A null value means not connected, which makes the next
		/// add call Init again.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
		/// <summary>
		/// Looks up the connection point for the outgoing interface whose ID is built below, and
		/// starts a fresh, empty sink list. Only add calls it, under the lock, and only when no
		/// connection point is held.
		/// </summary>
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
			System.Guid connectionPointGuid = new Guid
			(unchecked((int)0x7DDA9060), unchecked((short)0x054F), unchecked((short)0x4DC4), (byte)0xAB, (byte)0x30, (byte)0xC5, (byte)0xA3, (byte)0x63, (byte)0x07, (byte)0x23, (byte)0xD5);
			((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref connectionPointGuid, out connectionPoint);
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)connectionPoint;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		public event _IOpenLiveStreamEvents_NewItemsArrivedEventHandler NewItemsArrived
		{
		add
		{
			try {
				System.Threading.Monitor.Enter(this);
				// Connects lazily. The first add, and the first add after the connection was
				// released, looks the connection point up again.
				if (m_ConnectionPoint == null)
					Init();

				_IOpenLiveStreamEvents_SinkHelper sinkHelper = new _IOpenLiveStreamEvents_SinkHelper();
				int cookie;
				// Advise hands the source a reference to the sink and returns the cookie. If it
				// throws, the finally block still exits the monitor and the sink is never added to
				// the list.
				m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_NewItemsArrivedDelegate = value;
				// A handler added twice gets two sinks and two cookies, so the source delivers
				// each event to it twice until it is removed twice.
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally {
				System.Threading.Monitor.Exit(this);
			}
		}
		remove
		{
			try {
				System.Threading.Monitor.Enter(this);
				// A null list means nothing is connected, so removing a handler then does nothing.
				if (m_aEventSinkHelpers != null) {
					// The count is read before RemoveAt, so it still includes the sink about to be
					// removed. The last-sink test below relies on this.
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count) {
						do {
							_IOpenLiveStreamEvents_SinkHelper sinkHelper = (_IOpenLiveStreamEvents_SinkHelper)m_aEventSinkHelpers[index];
							// Delegate Equals compares target and method, so a new delegate built
							// from the same method and object matches. The search stops at the
							// first match, so for a duplicate handler only one of its sinks is
							// removed per call. A handler never added matches nothing, and the
							// call has no effect.
							if (sinkHelper.m_NewItemsArrivedDelegate != null && sinkHelper.m_NewItemsArrivedDelegate.Equals(value)) {
								m_aEventSinkHelpers.RemoveAt(index);
								// The sink leaves the list before it is unadvised. If Unadvise
								// throws, the sink is already gone from the list and the monitor
								// is still released by finally.
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								// With count 1 the list has just become empty, so the provider
								// releases the connection point and goes back to the unconnected
								// state. Example: with two sinks, the first remove sees count 2
								// and keeps the connection; the second sees count 1 and releases
								// it.
								if (count <= 1) {
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							++index;
						} while (index < count);
					}
				}
			}
			finally {
				System.Threading.Monitor.Exit(this);
			}
		}
		}

		/// <summary>
		/// The container is cast to IConnectionPointContainer here, so an object that does not
		/// implement it fails at construction rather than at the first add.
		/// </summary>
		public _IOpenLiveStreamEvents_EventProvider(object connectionPointContainer)
		{
			m_wkConnectionPointContainer = new System.WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)connectionPointContainer);
		}

		/// <summary>
		/// Runs the finalizer body at once through reflection so teardown happens now. It then
		/// suppresses finalization so the collector does not run that body a second time.
		/// </summary>
		public void Dispose()
		{
			this.GetType().GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
			System.GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Unadvises every sink still attached and releases the connection point, leaving the
		/// provider as the last remove does. Dispose runs it at once, the collector otherwise.
		/// </summary>
		~_IOpenLiveStreamEvents_EventProvider()
		{
			// Takes the same monitor as add and remove, so teardown cannot interleave with a
			// subscription change on another thread.
			lock (this)
			{
				try
				{
					if (this.m_ConnectionPoint != null)
					{
						for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++)
						{
							this.m_ConnectionPoint.Unadvise(((_IOpenLiveStreamEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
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

	/// <summary>
	/// Same forwarding scheme as the NewItemsArrived sink, for the NewStreamItemsArrived callback,
	/// which carries IOpenStreamItems instead.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _IOpenLiveStreamEvents2_SinkHelper : _IOpenLiveStreamEvents2
	{
		public int m_dwCookie;
		public _IOpenLiveStreamEvents2_NewStreamItemsArrivedEventHandler m_NewStreamItemsArrivedDelegate;

		internal _IOpenLiveStreamEvents2_SinkHelper()
		{
			m_dwCookie = 0;
			m_NewStreamItemsArrivedDelegate = null;
		}

		public void NewStreamItemsArrived([In, MarshalAs(UnmanagedType.IDispatch)] object A_1, [In, MarshalAs(UnmanagedType.Interface)] IOpenStreamItems A_2)
		{
			if (m_NewStreamItemsArrivedDelegate != null)
				m_NewStreamItemsArrivedDelegate(A_1, A_2);
		}
	}

	/// <summary>
	/// Provider for NewStreamItemsArrived. It works like the NewItemsArrived provider but asks the
	/// container for a different outgoing interface.
	/// </summary>
	internal sealed class _IOpenLiveStreamEvents2_EventProvider : IDisposable, _IOpenLiveStreamEvents2_Event
	{
		private System.WeakReference m_wkConnectionPointContainer;
		private System.Collections.ArrayList m_aEventSinkHelpers;
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
			System.Guid connectionPointGuid = new Guid
			(unchecked((int)0x67AD0FD8), unchecked((short)0x9C32), unchecked((short)0x4DF9), (byte)0xB6, (byte)0x77, (byte)0x74, (byte)0xD6, (byte)0x49, (byte)0x26, (byte)0x20, (byte)0x82);
			((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref connectionPointGuid, out connectionPoint);
			// If the container has no connection point for that ID, FindConnectionPoint throws a
			// COMException. The add then fails before any sink is advised, and the provider stays
			// unconnected.
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)connectionPoint;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		public event _IOpenLiveStreamEvents2_NewStreamItemsArrivedEventHandler NewStreamItemsArrived
		{
		add
		{
			try {
				System.Threading.Monitor.Enter(this);
				if (m_ConnectionPoint == null)
					Init();

				_IOpenLiveStreamEvents2_SinkHelper sinkHelper = new _IOpenLiveStreamEvents2_SinkHelper();
				int cookie;
				// The sink is created before Advise because the source must get the object it will
				// call. Its delegate is filled in once the cookie is known.
				m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_NewStreamItemsArrivedDelegate = value;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally {
				System.Threading.Monitor.Exit(this);
			}
		}
		remove
		{
			try {
				System.Threading.Monitor.Enter(this);
				if (m_aEventSinkHelpers != null) {
					// As in the first provider, this count includes the sink about to be removed.
					// That makes the last-sink test below depend on the count before removal.
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count) {
						do {
							_IOpenLiveStreamEvents2_SinkHelper sinkHelper = (_IOpenLiveStreamEvents2_SinkHelper)m_aEventSinkHelpers[index];
							if (sinkHelper.m_NewStreamItemsArrivedDelegate != null && sinkHelper.m_NewStreamItemsArrivedDelegate.Equals(value)) {
								m_aEventSinkHelpers.RemoveAt(index);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								// Dropping the list along with the connection point means a later
								// remove finds a null list and returns without touching the
								// released connection point.
								if (count <= 1) {
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							++index;
						} while (index < count);
					}
				}
			}
			finally {
				System.Threading.Monitor.Exit(this);
			}
		}
		}

		public _IOpenLiveStreamEvents2_EventProvider(object connectionPointContainer)
		{
			m_wkConnectionPointContainer = new System.WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)connectionPointContainer);
		}

		public void Dispose()
		{
			this.GetType().GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
			System.GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Unadvises every sink still attached and releases the connection point, leaving the
		/// provider as the last remove does. Dispose runs it at once, the collector otherwise.
		/// </summary>
		~_IOpenLiveStreamEvents2_EventProvider()
		{
			lock (this)
			{
				try
				{
					if (this.m_ConnectionPoint != null)
					{
						// Unadvises in list order. The first exception skips the remaining sinks
						// and the release, and the empty catch below swallows it.
						for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++)
						{
							this.m_ConnectionPoint.Unadvise(((_IOpenLiveStreamEvents2_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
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

	/// <summary>
	/// Sink for ExclusiveROI. Its second argument is a plain bool passed to the handler by value.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _IOpenLiveStreamEvents3_SinkHelper : _IOpenLiveStreamEvents3
	{
		public int m_dwCookie;
		public _IOpenLiveStreamEvents3_ExclusiveROIEventHandler m_ExclusiveROIDelegate;

		internal _IOpenLiveStreamEvents3_SinkHelper()
		{
			m_dwCookie = 0;
			m_ExclusiveROIDelegate = null;
		}

		/// <summary>
		/// Forwards both arguments when a handler is set; otherwise the call from the source is
		/// ignored.
		/// </summary>
		public void ExclusiveROI([In, MarshalAs(UnmanagedType.IDispatch)] object A_1, [In] bool A_2)
		{
			if (m_ExclusiveROIDelegate != null)
				m_ExclusiveROIDelegate(A_1, A_2);
		}
	}

	/// <summary>
	/// Provider for ExclusiveROI, with the same lazy connect, per-handler sink and release on the
	/// last remove as the providers above.
	/// </summary>
	internal sealed class _IOpenLiveStreamEvents3_EventProvider : IDisposable, _IOpenLiveStreamEvents3_Event
	{
		private System.WeakReference m_wkConnectionPointContainer;
		private System.Collections.ArrayList m_aEventSinkHelpers;
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
			System.Guid connectionPointGuid = new Guid
			(unchecked((int)0xD611FBD6), unchecked((short)0x440D), unchecked((short)0x47FA), (byte)0xA1, (byte)0x85, (byte)0x77, (byte)0x74, (byte)0x91, (byte)0x21, (byte)0x4A, (byte)0x8A);
			((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref connectionPointGuid, out connectionPoint);
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)connectionPoint;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		public event _IOpenLiveStreamEvents3_ExclusiveROIEventHandler ExclusiveROI
		{
		add
		{
			try {
				System.Threading.Monitor.Enter(this);
				if (m_ConnectionPoint == null)
					Init();

				_IOpenLiveStreamEvents3_SinkHelper sinkHelper = new _IOpenLiveStreamEvents3_SinkHelper();
				int cookie;
				// Each add is a separate Advise, so the source sees one subscriber per added
				// handler, not one per provider.
				m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_ExclusiveROIDelegate = value;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally {
				System.Threading.Monitor.Exit(this);
			}
		}
		remove
		{
			try {
				System.Threading.Monitor.Enter(this);
				if (m_aEventSinkHelpers != null) {
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count) {
						do {
							_IOpenLiveStreamEvents3_SinkHelper sinkHelper = (_IOpenLiveStreamEvents3_SinkHelper)m_aEventSinkHelpers[index];
							if (sinkHelper.m_ExclusiveROIDelegate != null && sinkHelper.m_ExclusiveROIDelegate.Equals(value)) {
								m_aEventSinkHelpers.RemoveAt(index);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								// Example: with one handler added, removing it sees count 1, so
								// the provider releases the connection point and clears the list;
								// a later add looks the point up again.
								if (count <= 1) {
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							++index;
						} while (index < count);
					}
				}
			}
			finally {
				System.Threading.Monitor.Exit(this);
			}
		}
		}

		public _IOpenLiveStreamEvents3_EventProvider(object connectionPointContainer)
		{
			m_wkConnectionPointContainer = new System.WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)connectionPointContainer);
		}

		public void Dispose()
		{
			this.GetType().GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
			System.GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Unadvises every sink still attached and releases the connection point, leaving the
		/// provider as the last remove does. Dispose runs it at once, the collector otherwise.
		/// </summary>
		~_IOpenLiveStreamEvents3_EventProvider()
		{
			lock (this)
			{
				try
				{
					if (this.m_ConnectionPoint != null)
					{
						for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++)
						{
							this.m_ConnectionPoint.Unadvise(((_IOpenLiveStreamEvents3_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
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

	/// <summary>
	/// Sink for DataStreamAvailable. Its first argument is typed as OpenAsyncDataStream rather than
	/// a bare IDispatch object, and it goes to the handler as is.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _IOpenAsyncDataStreamEvents_SinkHelper : _IOpenAsyncDataStreamEvents
	{
		public int m_dwCookie;
		public _IOpenAsyncDataStreamEvents_DataStreamAvailableEventHandler m_DataStreamAvailableDelegate;

		internal _IOpenAsyncDataStreamEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_DataStreamAvailableDelegate = null;
		}

		public void DataStreamAvailable([In] OpenAsyncDataStream A_1, [In, MarshalAs(UnmanagedType.Interface)] IDataStream A_2)
		{
			if (m_DataStreamAvailableDelegate != null)
				m_DataStreamAvailableDelegate(A_1, A_2);
		}
	}

	/// <summary>
	/// Provider for DataStreamAvailable, following the same connect, advise and release rules as
	/// the other providers here.
	/// </summary>
	internal sealed class _IOpenAsyncDataStreamEvents_EventProvider : IDisposable, _IOpenAsyncDataStreamEvents_Event
	{
		private System.WeakReference m_wkConnectionPointContainer;
		private System.Collections.ArrayList m_aEventSinkHelpers;
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
			System.Guid connectionPointGuid = new Guid
			(unchecked((int)0x265E630C), unchecked((short)0x6986), unchecked((short)0x4249), (byte)0x8D, (byte)0xBA, (byte)0x26, (byte)0x52, (byte)0xEE, (byte)0xAD, (byte)0x12, (byte)0x25);
			((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref connectionPointGuid, out connectionPoint);
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)connectionPoint;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		public event _IOpenAsyncDataStreamEvents_DataStreamAvailableEventHandler DataStreamAvailable
		{
		add
		{
			try {
				System.Threading.Monitor.Enter(this);
				if (m_ConnectionPoint == null)
					Init();

				_IOpenAsyncDataStreamEvents_SinkHelper sinkHelper = new _IOpenAsyncDataStreamEvents_SinkHelper();
				int cookie;
				// The cookie is stored on the sink so that remove and teardown can find it later
				// without asking the source.
				m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_DataStreamAvailableDelegate = value;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally {
				System.Threading.Monitor.Exit(this);
			}
		}
		remove
		{
			try {
				System.Threading.Monitor.Enter(this);
				if (m_aEventSinkHelpers != null) {
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count) {
						do {
							_IOpenAsyncDataStreamEvents_SinkHelper sinkHelper = (_IOpenAsyncDataStreamEvents_SinkHelper)m_aEventSinkHelpers[index];
							if (sinkHelper.m_DataStreamAvailableDelegate != null && sinkHelper.m_DataStreamAvailableDelegate.Equals(value)) {
								m_aEventSinkHelpers.RemoveAt(index);
								// Unadvise takes the cookie saved when this sink was added. A
								// cookie is meaningful only to the connection point that issued
								// it, which is why the sink keeps it.
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if (count <= 1) {
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							++index;
						} while (index < count);
					}
				}
			}
			finally {
				System.Threading.Monitor.Exit(this);
			}
		}
		}

		public _IOpenAsyncDataStreamEvents_EventProvider(object connectionPointContainer)
		{
			m_wkConnectionPointContainer = new System.WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)connectionPointContainer);
		}

		public void Dispose()
		{
			// Invoking the finalizer through reflection makes Dispose and collection share one
			// teardown path under the same lock.
			this.GetType().GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
			System.GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Unadvises every sink still attached and releases the connection point, leaving the
		/// provider as the last remove does. Dispose runs it at once, the collector otherwise.
		/// </summary>
		~_IOpenAsyncDataStreamEvents_EventProvider()
		{
			lock (this)
			{
				try
				{
					if (this.m_ConnectionPoint != null)
					{
						for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++)
						{
							this.m_ConnectionPoint.Unadvise(((_IOpenAsyncDataStreamEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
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

	/// <summary>
	/// One sink type serves all three playback callbacks. Each add sets only its own event's
	/// delegate, so whichever method the source calls on a sink, only a sink whose matching
	/// delegate is set forwards it.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _IOpenPlaybackControllerEvents_SinkHelper : _IOpenPlaybackControllerEvents
	{
		public int m_dwCookie;
		public _IOpenPlaybackControllerEvents_SeekTimeEventHandler m_SeekTimeDelegate;
		public _IOpenPlaybackControllerEvents_StepCountEventHandler m_StepCountDelegate;
		public _IOpenPlaybackControllerEvents_PlaybackTime2EventHandler m_PlaybackTime2Delegate;

		internal _IOpenPlaybackControllerEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_SeekTimeDelegate = null;
			m_StepCountDelegate = null;
			m_PlaybackTime2Delegate = null;
		}

		/// <summary>
		/// SeekTime passes a Time64 and an int straight through to its handler.
		/// </summary>
		public void SeekTime([In] Time64 A_1, [In] int A_2)
		{
			if (m_SeekTimeDelegate != null)
				m_SeekTimeDelegate(A_1, A_2);
		}
		/// <summary>
		/// StepCount forwards the IDataStream together with the int.
		/// </summary>
		public void StepCount([In, MarshalAs(UnmanagedType.Interface)] IDataStream A_1, [In] int A_2)
		{
			if (m_StepCountDelegate != null)
				m_StepCountDelegate(A_1, A_2);
		}
		public void PlaybackTime2([In] Time64 A_1, [In] int A_2)
		{
			if (m_PlaybackTime2Delegate != null)
				m_PlaybackTime2Delegate(A_1, A_2);
		}
	}

	/// <summary>
	/// Three events share one connection point and one sink list, so sinks added for different
	/// events sit side by side in that list.
	/// </summary>
	internal sealed class _IOpenPlaybackControllerEvents_EventProvider : IDisposable, _IOpenPlaybackControllerEvents_Event
	{
		private System.WeakReference m_wkConnectionPointContainer;
		private System.Collections.ArrayList m_aEventSinkHelpers;
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
			System.Guid connectionPointGuid = new Guid
			(unchecked((int)0x414877E5), unchecked((short)0x0B6C), unchecked((short)0x4ADA), (byte)0xB0, (byte)0x5E, (byte)0x9E, (byte)0x7E, (byte)0xBD, (byte)0x25, (byte)0x8C, (byte)0x85);
			((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref connectionPointGuid, out connectionPoint);
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)connectionPoint;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>
		/// Each handler added here gets a sink that carries only a SeekTime delegate. Its other two
		/// delegates stay null.
		/// </summary>
		public event _IOpenPlaybackControllerEvents_SeekTimeEventHandler SeekTime
		{
		add
		{
			try {
				System.Threading.Monitor.Enter(this);
				if (m_ConnectionPoint == null)
					Init();

				_IOpenPlaybackControllerEvents_SinkHelper sinkHelper = new _IOpenPlaybackControllerEvents_SinkHelper();
				int cookie;
				m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_SeekTimeDelegate = value;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally {
				System.Threading.Monitor.Exit(this);
			}
		}
		remove
		{
			try {
				System.Threading.Monitor.Enter(this);
				if (m_aEventSinkHelpers != null) {
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count) {
						do {
							_IOpenPlaybackControllerEvents_SinkHelper sinkHelper = (_IOpenPlaybackControllerEvents_SinkHelper)m_aEventSinkHelpers[index];
							// Only sinks with a SeekTime delegate can match. Sinks added for
							// StepCount or PlaybackTime2 have it null and are skipped.
							if (sinkHelper.m_SeekTimeDelegate != null && sinkHelper.m_SeekTimeDelegate.Equals(value)) {
								m_aEventSinkHelpers.RemoveAt(index);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								// The count covers sinks of all three events. Example: with one
								// SeekTime sink and one StepCount sink, removing the SeekTime
								// handler sees count 2, so the connection stays open for
								// StepCount.
								if (count <= 1) {
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							++index;
						} while (index < count);
					}
				}
			}
			finally {
				System.Threading.Monitor.Exit(this);
			}
		}
		}
		/// <summary>
		/// Same add and remove logic as SeekTime, keyed on the StepCount delegate of each sink.
		/// </summary>
		public event _IOpenPlaybackControllerEvents_StepCountEventHandler StepCount
		{
		add
		{
			try {
				System.Threading.Monitor.Enter(this);
				if (m_ConnectionPoint == null)
					Init();

				_IOpenPlaybackControllerEvents_SinkHelper sinkHelper = new _IOpenPlaybackControllerEvents_SinkHelper();
				int cookie;
				m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_StepCountDelegate = value;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally {
				System.Threading.Monitor.Exit(this);
			}
		}
		remove
		{
			try {
				System.Threading.Monitor.Enter(this);
				if (m_aEventSinkHelpers != null) {
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count) {
						do {
							_IOpenPlaybackControllerEvents_SinkHelper sinkHelper = (_IOpenPlaybackControllerEvents_SinkHelper)m_aEventSinkHelpers[index];
							// A handler is matched only against StepCount delegates, so the same
							// delegate object added to another event is left alone.
							if (sinkHelper.m_StepCountDelegate != null && sinkHelper.m_StepCountDelegate.Equals(value)) {
								m_aEventSinkHelpers.RemoveAt(index);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if (count <= 1) {
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							++index;
						} while (index < count);
					}
				}
			}
			finally {
				System.Threading.Monitor.Exit(this);
			}
		}
		}
		/// <summary>
		/// Same add and remove logic again, keyed on the PlaybackTime2 delegate.
		/// </summary>
		public event _IOpenPlaybackControllerEvents_PlaybackTime2EventHandler PlaybackTime2
		{
		add
		{
			try {
				System.Threading.Monitor.Enter(this);
				if (m_ConnectionPoint == null)
					Init();

				_IOpenPlaybackControllerEvents_SinkHelper sinkHelper = new _IOpenPlaybackControllerEvents_SinkHelper();
				int cookie;
				m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_PlaybackTime2Delegate = value;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally {
				System.Threading.Monitor.Exit(this);
			}
		}
		remove
		{
			try {
				System.Threading.Monitor.Enter(this);
				if (m_aEventSinkHelpers != null) {
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count) {
						do {
							_IOpenPlaybackControllerEvents_SinkHelper sinkHelper = (_IOpenPlaybackControllerEvents_SinkHelper)m_aEventSinkHelpers[index];
							if (sinkHelper.m_PlaybackTime2Delegate != null && sinkHelper.m_PlaybackTime2Delegate.Equals(value)) {
								m_aEventSinkHelpers.RemoveAt(index);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								// After this release, adding a handler to any of the three events
								// connects again through Init.
								if (count <= 1) {
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							++index;
						} while (index < count);
					}
				}
			}
			finally {
				System.Threading.Monitor.Exit(this);
			}
		}
		}

		public _IOpenPlaybackControllerEvents_EventProvider(object connectionPointContainer)
		{
			m_wkConnectionPointContainer = new System.WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)connectionPointContainer);
		}

		public void Dispose()
		{
			this.GetType().GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
			System.GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Unadvises every sink still attached and releases the connection point, leaving the
		/// provider as the last remove does. Dispose runs it at once, the collector otherwise.
		/// </summary>
		~_IOpenPlaybackControllerEvents_EventProvider()
		{
			lock (this)
			{
				try
				{
					if (this.m_ConnectionPoint != null)
					{
						// The list mixes sinks from all three events. Each sink is unadvised by
						// its own cookie, whichever delegate it carries.
						for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++)
						{
							this.m_ConnectionPoint.Unadvise(((_IOpenPlaybackControllerEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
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

	/// <summary>
	/// Sink for the object tracker's three callbacks. Each method forwards only when its own
	/// delegate is set, and the constructor starts all three as null.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _IOpenObjectTrackerEvents_SinkHelper : _IOpenObjectTrackerEvents
	{
		public int m_dwCookie;
		public _IOpenObjectTrackerEvents_TrackModeChangedEventHandler m_TrackModeChangedDelegate;
		public _IOpenObjectTrackerEvents_ObjectTrackedEventHandler m_ObjectTrackedDelegate;
		public _IOpenObjectTrackerEvents_TrackStatusChangedEventHandler m_TrackStatusChangedDelegate;

		internal _IOpenObjectTrackerEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_TrackModeChangedDelegate = null;
			m_ObjectTrackedDelegate = null;
			m_TrackStatusChangedDelegate = null;
		}

		public void TrackModeChanged([In] ObjectTrackerModeEnum A_1)
		{
			if (m_TrackModeChangedDelegate != null)
				m_TrackModeChangedDelegate(A_1);
		}
		/// <summary>
		/// The handler receives A_1 by reference, so it works on this method's own parameter rather
		/// than on a copy.
		/// </summary>
		public void ObjectTracked([In] ref sbyte A_1, [In, MarshalAs(UnmanagedType.I4)] int A_2)
		{
			if (m_ObjectTrackedDelegate != null)
				m_ObjectTrackedDelegate(ref A_1, A_2);
		}
		/// <summary>
		/// The status value is passed to the handler unchanged.
		/// </summary>
		public void TrackStatusChanged([In] OpenObjectTrackerStatusEnum A_1)
		{
			if (m_TrackStatusChangedDelegate != null)
				m_TrackStatusChangedDelegate(A_1);
		}
	}
}
