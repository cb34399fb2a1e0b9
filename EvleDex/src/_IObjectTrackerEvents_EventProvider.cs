/*
 * Routes four object-tracker events (tracked, untracked, lost, track mode changed) from a COM
 * source to managed handlers. The first add looks up the connection point via Init; each add then
 * advises its own sink, stores the handler in the delegate field for that event, and appends the
 * sink to a list shared by all four events. Removes search that list for the first sink holding an
 * equal handler of the same kind, unadvise it, and release the connection point once the list
 * empties. Every accessor and the finalizer take the provider's own monitor.
 */
namespace EvleDex {
	using System.Runtime.InteropServices;
	using System.Collections;
	using System.Runtime.InteropServices.ComTypes;
	using System.Threading;
	using System;

	internal sealed class _IObjectTrackerEvents_EventProvider : _IObjectTrackerEvents_Event, IDisposable {

		/// <summary>
		/// Weak reference, so subscriptions here do not keep the tracker alive; read only by Init.
		/// </summary>
		private WeakReference m_wkConnectionPointContainer;

		/// <summary>
		/// Shared by all four events; null while no handler of any kind is attached.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;
		
		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Queries the container for the connection point matching the GUID and resets the sink
		/// list; called only when the connection point is null.
		/// </summary>
		private void Init() {
			IConnectionPoint connectionPoint = null;
			Guid refiid = new Guid( new byte[] {
				0x45, 0x9a, 0x73, 0x8b, 0x2e, 0xf5, 0x4d, 0x44, 0xa1, 0xf7, 0xdf, 0x41, 0x37, 0x3e, 0x3c, 0xaf
			});
			((IConnectionPointContainer)this.m_wkConnectionPointContainer.Target).FindConnectionPoint( ref refiid, out connectionPoint );
			this.m_ConnectionPoint = (IConnectionPoint)connectionPoint;
			this.m_aEventSinkHelpers = new ArrayList();
		}

		public event _IObjectTrackerEvents_ObjectTrackedEventHandler ObjectTracked {
		add {
			bool lockTaken = false;
			try {
				// Enter with lockTaken guarantees finally exits only a monitor that was actually
				// entered.
				Monitor.Enter( this, ref lockTaken );
				if( this.m_ConnectionPoint == null ) {
					this.Init();
				}
				_IObjectTrackerEvents_SinkHelper eventSinkHelper = new _IObjectTrackerEvents_SinkHelper();
				int dwCookie = 0;
				// Each handler gets its own advise and cookie, so the source keeps one connection
				// per subscribed handler.
				this.m_ConnectionPoint.Advise( eventSinkHelper, out dwCookie );
				eventSinkHelper.m_dwCookie = dwCookie;
				eventSinkHelper.m_ObjectTrackedDelegate = value;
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
					// With no sinks the loop is skipped and nothing changes.
					if( 0 < count ) {
						do {
							_IObjectTrackerEvents_SinkHelper eventSinkHelper = (_IObjectTrackerEvents_SinkHelper)this.m_aEventSinkHelpers[index];
							// The null check filters out sinks of the other three events; the
							// first sink whose delegate equals the handler is the one removed.
							if( eventSinkHelper.m_ObjectTrackedDelegate != null && eventSinkHelper.m_ObjectTrackedDelegate.Equals( value ) ) {
								// Removing at this index is safe because the loop breaks right
								// after and never revisits the list.
								this.m_aEventSinkHelpers.RemoveAt( index );
								this.m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie );
								// count is the size before RemoveAt, so any count above 1 leaves
								// sinks behind and the connection point stays.
								if( count > 1 ) {
									break;
								}
								// Last sink gone: release the COM connection point and clear both
								// fields so the next add runs Init again.
								Marshal.ReleaseComObject( (object)this.m_ConnectionPoint );
								this.m_ConnectionPoint = (IConnectionPoint)null;
								this.m_aEventSinkHelpers = (ArrayList)null;
								break;
							}
							// No match by the end means the handler was never added here and the
							// call does nothing.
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

		public event _IObjectTrackerEvents_ObjectUntrackedEventHandler ObjectUntracked {
		add {
			bool lockTaken = false;
			try {
				Monitor.Enter( this, ref lockTaken );
				if( this.m_ConnectionPoint == null ) {
					this.Init();
				}
				_IObjectTrackerEvents_SinkHelper eventSinkHelper = new _IObjectTrackerEvents_SinkHelper();
				int dwCookie = 0;
				// If Advise throws, the sink is not listed and the lock is still released by
				// finally.
				this.m_ConnectionPoint.Advise( eventSinkHelper, out dwCookie );
				eventSinkHelper.m_dwCookie = dwCookie;
				eventSinkHelper.m_ObjectUntrackedDelegate = value;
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
							_IObjectTrackerEvents_SinkHelper eventSinkHelper = (_IObjectTrackerEvents_SinkHelper)this.m_aEventSinkHelpers[index];
							// Example: ObjectTracked and ObjectUntracked each have one handler, so
							// count is 2; removing the untracked handler breaks right after
							// Unadvise, leaving the tracked sink advised.
							if( eventSinkHelper.m_ObjectUntrackedDelegate != null && eventSinkHelper.m_ObjectUntrackedDelegate.Equals( value ) ) {
								this.m_aEventSinkHelpers.RemoveAt( index );
								this.m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie );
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

		public event _IObjectTrackerEvents_ObjectLostEventHandler ObjectLost {
		add {
			bool lockTaken = false;
			try {
				Monitor.Enter( this, ref lockTaken );
				if( this.m_ConnectionPoint == null ) {
					this.Init();
				}
				_IObjectTrackerEvents_SinkHelper eventSinkHelper = new _IObjectTrackerEvents_SinkHelper();
				int dwCookie = 0;
				this.m_ConnectionPoint.Advise( eventSinkHelper, out dwCookie );
				eventSinkHelper.m_dwCookie = dwCookie;
				eventSinkHelper.m_ObjectLostDelegate = value;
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
							_IObjectTrackerEvents_SinkHelper eventSinkHelper = (_IObjectTrackerEvents_SinkHelper)this.m_aEventSinkHelpers[index];
							// Same search as the other removes, keyed on the ObjectLost delegate.
							if( eventSinkHelper.m_ObjectLostDelegate != null && eventSinkHelper.m_ObjectLostDelegate.Equals( value ) ) {
								this.m_aEventSinkHelpers.RemoveAt( index );
								this.m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie );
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
		
		public event _IObjectTrackerEvents_TrackModeChangedEventHandler TrackModeChanged {
		add {
			bool lockTaken = false;
			try {
				Monitor.Enter( this, ref lockTaken );
				if( this.m_ConnectionPoint == null ) {
					this.Init();
				}
				_IObjectTrackerEvents_SinkHelper eventSinkHelper = new _IObjectTrackerEvents_SinkHelper();
				int dwCookie = 0;
				this.m_ConnectionPoint.Advise( eventSinkHelper, out dwCookie );
				eventSinkHelper.m_dwCookie = dwCookie;
				eventSinkHelper.m_TrackModeChangedDelegate = value;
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
							_IObjectTrackerEvents_SinkHelper eventSinkHelper = (_IObjectTrackerEvents_SinkHelper)
							   this.m_aEventSinkHelpers[index];
							// A handler subscribed twice has two sinks; each remove takes out only
							// the first match.
							if( eventSinkHelper.m_TrackModeChangedDelegate != null && eventSinkHelper.m_TrackModeChangedDelegate.Equals( value ) ) {
								this.m_aEventSinkHelpers.RemoveAt( index );
								this.m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie );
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
		
		public _IObjectTrackerEvents_EventProvider( object connectionPointContainer ) : base() {
			this.m_wkConnectionPointContainer = new WeakReference( (object)(IConnectionPointContainer)connectionPointContainer, false );
		}
		public void Dispose() {
			// Invokes the destructor body now, then SuppressFinalize stops the collector running
			// it a second time.
			this.GetType().GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize( (object)this );
		}

		/// <summary>
		/// Unadvises every sink still attached and releases the connection point, leaving the
		/// provider as the last remove does. Dispose runs it at once, the collector otherwise.
		/// </summary>
		~_IObjectTrackerEvents_EventProvider() {
			// Takes the same monitor as the accessors, so teardown cannot overlap an add or
			// remove.
			lock (this) {
				try {
					// Null after the last remove or a prior Dispose, in which case there is
					// nothing to undo.
					if (this.m_ConnectionPoint != null) {
						// Unadvises sinks of every event kind by cookie before the connection
						// point itself is released.
						for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++) {
							this.m_ConnectionPoint.Unadvise(((_IObjectTrackerEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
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
