/*
 * Serves as the COM sink for the writer's three events, forwarding each call to its delegate when
 * that delegate is set and dropping it otherwise. The provider sets one delegate per sink, so a
 * sink relays a single event kind; the cookie is what Unadvise needs.
 */
namespace EvleDex {
	using System.Runtime.InteropServices;

	[ClassInterface( ClassInterfaceType.None ), TypeLibType( TypeLibTypeFlags.FHidden )]
	public sealed class _IMediaFileWriterEvents_SinkHelper : _IMediaFileWriterEvents {
		
		public _IMediaFileWriterEvents_RecordingStoppedEventHandler m_RecordingStoppedDelegate;

		public _IMediaFileWriterEvents_ProgressEventHandler m_ProgressDelegate;

		public _IMediaFileWriterEvents_NewFileCreatedEventHandler m_NewFileCreatedDelegate;

		public int m_dwCookie;

		public void RecordingStopped( RecordingStoppedEnum A_1 ) {
			if( m_RecordingStoppedDelegate != null ) {
				m_RecordingStoppedDelegate( A_1 );
				return;
			}
		}

		/// <summary>
		/// The five values, including the Time64, pass through unchanged in the same order.
		/// </summary>
		public void Progress( int A_1, int A_2, int A_3, Time64 A_4, int A_5 ) {
			if( m_ProgressDelegate != null ) {
				m_ProgressDelegate( A_1, A_2, A_3, A_4, A_5 );
				return;
			}
		}

		public void NewFileCreated( string A_1 ) {
			if( m_NewFileCreatedDelegate != null ) {
				m_NewFileCreatedDelegate( A_1 );
				return;
			}
		}

		internal _IMediaFileWriterEvents_SinkHelper() : base() {
			this.m_dwCookie = 0;
			this.m_RecordingStoppedDelegate = (_IMediaFileWriterEvents_RecordingStoppedEventHandler)null;
			this.m_ProgressDelegate = (_IMediaFileWriterEvents_ProgressEventHandler)null;
			this.m_NewFileCreatedDelegate = (_IMediaFileWriterEvents_NewFileCreatedEventHandler)null;
		}
	}
}
