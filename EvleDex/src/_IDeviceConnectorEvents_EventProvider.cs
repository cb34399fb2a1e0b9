/*
 * Lets managed code subscribe to a COM object's connect-result event. Each added handler gets its
 * own sink, advised on a connection point that Init finds lazily, and is kept with its cookie in a
 * list. Removing the last handler releases the connection point and clears both fields, so a later
 * add starts again from Init. Add, remove and the finalizer all lock on the provider itself.
 */
namespace EvleDex {
	using System.Runtime.InteropServices;
	using System.Collections;
	using System.Runtime.InteropServices.ComTypes;
	using System.Threading;
	using System;

	internal sealed class _IDeviceConnectorEvents_EventProvider : _IDeviceConnectorEvents_Event, IDisposable {
		
		/// <summary>
		/// Held weakly so this provider does not keep the source object alive; only Init reads the
		/// target.
		/// </summary>
		private WeakReference m_wkConnectionPointContainer;

		private ArrayList m_aEventSinkHelpers;
		
		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Looks up the connection point for the interface named by the GUID and starts an empty
		/// sink list; add calls it whenever the connection point is null.
		/// </summary>
		private void Init() {
			IConnectionPoint connectionPoint = null;
			Guid refiid = new Guid( new byte[]
			{
				0x19, 0x63, 0xb5, 0xf1, 0xaf, 0xac, 0x4a, 0x4e, 0xb4, 0x47, 0x15, 0xff, 0x90, 0x9f, 0x1c, 0xc2
			});
			((IConnectionPointContainer)this.m_wkConnectionPointContainer.Target).FindConnectionPoint( ref refiid, out connectionPoint );
			this.m_ConnectionPoint = (IConnectionPoint)connectionPoint;
			this.m_aEventSinkHelpers = new ArrayList();
		}

		public event _IDeviceConnectorEvents_ConnectResultEventHandler ConnectResult {
		add {
			// The lockTaken form lets finally release the monitor only if Enter really acquired
			// it.
			bool lockTaken = false;
			try {
				Monitor.Enter( this, ref lockTaken );
				if( this.m_ConnectionPoint == null ) {
					this.Init();
				}
				_IDeviceConnectorEvents_SinkHelper eventSinkHelper = new _IDeviceConnectorEvents_SinkHelper();
				int dwCookie = 0;
				// If Advise throws, the sink never reaches the list and finally still releases the
				// lock.
				this.m_ConnectionPoint.Advise( eventSinkHelper, out dwCookie );
				eventSinkHelper.m_dwCookie = dwCookie;
				eventSinkHelper.m_ConnectResultDelegate = value;
				this.m_aEventSinkHelpers.Add( eventSinkHelper );
			}
			finally {
				if( lockTaken ) {
					Monitor.Exit( this );
				}
			}
		}

		remove {
			bool lockTaken = false;
			try {
				Monitor.Enter( this, ref lockTaken );
				if( this.m_aEventSinkHelpers != null ) {
					int count = this.m_aEventSinkHelpers.Count;
					int index = 0;
					if( 0 < count ) {
						do {
							_IDeviceConnectorEvents_SinkHelper eventSinkHelper = (_IDeviceConnectorEvents_SinkHelper)this.m_aEventSinkHelpers[index];
							if( eventSinkHelper.m_ConnectResultDelegate != null && eventSinkHelper.m_ConnectResultDelegate.Equals( value ) ) {
								this.m_aEventSinkHelpers.RemoveAt( index );
								this.m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie );
								// count was read before RemoveAt, so count 1 means the list is now
								// empty: with two sinks, the first remove breaks here and the
								// second releases the connection point.
								if( count > 1 ) {
									break;
								}
								Marshal.ReleaseComObject( (object)this.m_ConnectionPoint );
								this.m_ConnectionPoint = (IConnectionPoint)null;
								this.m_aEventSinkHelpers = (ArrayList)null;
								break;
							}
							++index;
						} while( index < count );
					}
				}
			}
			finally {
				if( lockTaken ) {
					Monitor.Exit( this );
				}
			}
		}
		}

		public _IDeviceConnectorEvents_EventProvider( object connectionPointContainer )
			: base() {
			this.m_wkConnectionPointContainer = new WeakReference( (object)(IConnectionPointContainer)connectionPointContainer, false );
		}
		public void Dispose() {
			// SuppressFinalize after the reflected call keeps the collector from running the same
			// teardown a second time.
			this.GetType().GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize( (object)this );
		}

		/// <summary>
		/// Unadvises every sink still attached and releases the connection point, leaving the
		/// provider as the last remove does. Dispose runs it at once, the collector otherwise.
		/// </summary>
		~_IDeviceConnectorEvents_EventProvider() {
			lock (this) {
				try {
					if (this.m_ConnectionPoint != null) {
						for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++) {
							this.m_ConnectionPoint.Unadvise(((_IDeviceConnectorEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
						}
						Marshal.ReleaseComObject(this.m_ConnectionPoint);
						this.m_ConnectionPoint = null;
						this.m_aEventSinkHelpers = null;
					}
				}
				// A finalizer must not throw; a sink the source already dropped is left as it is.
				catch (Exception) {
				}
			}
		}
	}
}
