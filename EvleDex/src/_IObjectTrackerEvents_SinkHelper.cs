/*
 * Receives the tracker's four event callbacks as a COM sink and hands each to the delegate stored
 * for it, doing nothing when that delegate is null. Because the provider fills one field per sink,
 * a sink answers only the event it was advised for; the cookie lets the provider unadvise it.
 */
namespace EvleDex {
	using System.Runtime.InteropServices;

	[ClassInterface( ClassInterfaceType.None ), TypeLibType( TypeLibTypeFlags.FHidden )]
	public sealed class _IObjectTrackerEvents_SinkHelper : _IObjectTrackerEvents {

		public _IObjectTrackerEvents_ObjectTrackedEventHandler m_ObjectTrackedDelegate;

		public _IObjectTrackerEvents_ObjectUntrackedEventHandler m_ObjectUntrackedDelegate;

		public _IObjectTrackerEvents_ObjectLostEventHandler m_ObjectLostDelegate;
		
		public _IObjectTrackerEvents_TrackModeChangedEventHandler m_TrackModeChangedDelegate;

		public int m_dwCookie;

		/// <summary>
		/// The IObject argument is passed to the handler unchanged.
		/// </summary>
		public void ObjectTracked( IObject A_1 ) {
			if( m_ObjectTrackedDelegate != null ) {
				m_ObjectTrackedDelegate( A_1 );
				return;
			}
		}

		public void ObjectUntracked( IObject A_1 ) {
			if( m_ObjectUntrackedDelegate != null ) {
				m_ObjectUntrackedDelegate( A_1 );
				return;
			}
		}

		public void ObjectLost( IObject A_1 ) {
			if( m_ObjectLostDelegate != null ) {
				m_ObjectLostDelegate( A_1 );
				return;
			}
		}

		public void TrackModeChanged( ObjectTrackerModeEnum A_1 ) {
			if( m_TrackModeChangedDelegate != null ) {
				m_TrackModeChangedDelegate( A_1 );
				return;
			}
		}

		/// <summary>
		/// Starts with no cookie and no delegates; the provider fills them after Advise returns.
		/// </summary>
		internal _IObjectTrackerEvents_SinkHelper() : base() {
			this.m_dwCookie = 0;
			this.m_ObjectTrackedDelegate = (_IObjectTrackerEvents_ObjectTrackedEventHandler)null;
			this.m_ObjectUntrackedDelegate = (_IObjectTrackerEvents_ObjectUntrackedEventHandler)null;
			this.m_ObjectLostDelegate = (_IObjectTrackerEvents_ObjectLostEventHandler)null;
			this.m_TrackModeChangedDelegate = (_IObjectTrackerEvents_TrackModeChangedEventHandler)null;
		}
	}
}
