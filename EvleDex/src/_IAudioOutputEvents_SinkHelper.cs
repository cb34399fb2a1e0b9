/*
 * Receives the connection-state callback as a COM sink and forwards its result value to the
 * delegate stored on it, ignoring the call while none is set; the cookie identifies its
 * registration.
 */
namespace EvleDex
{
	using System.Runtime.InteropServices;

	[ClassInterface( ClassInterfaceType.None ), TypeLibType( TypeLibTypeFlags.FHidden )]
	public sealed class _IAudioOutputEvents_SinkHelper : _IAudioOutputEvents
	{
		public _IAudioOutputEvents_ConnectionStateChangedEventHandler m_ConnectionStateChangedDelegate;
		
		public int m_dwCookie;

		public void ConnectionStateChanged(ConnectResultEnum A_1)
		{
			if (m_ConnectionStateChangedDelegate != null)
			{
				m_ConnectionStateChangedDelegate(A_1);
				return;
			}
		}

		internal _IAudioOutputEvents_SinkHelper() : base()
		{
			this.m_dwCookie = 0;
			this.m_ConnectionStateChangedDelegate = (_IAudioOutputEvents_ConnectionStateChangedEventHandler)null;
		}
	}
}
