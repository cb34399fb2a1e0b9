/*
 * COM sink for the config state-changed event: passes the config object and its new state to the
 * stored delegate, or drops the call when none is set; the cookie identifies its advise.
 */
namespace EvleDex
{
	using System.Runtime.InteropServices;

	[ClassInterface( ClassInterfaceType.None ), TypeLibType( TypeLibTypeFlags.FHidden )]
	public sealed class _IVcaConfigEvents_SinkHelper : _IVcaConfigEvents
	{
		public _IVcaConfigEvents_StateChangedEventHandler m_StateChangedDelegate;

		public int m_dwCookie;

		public void StateChanged(IVcaConfig A_1, VcaConfigStateEnum A_2)
		{
			if (m_StateChangedDelegate != null)
			{
				m_StateChangedDelegate(A_1, A_2);
				return;
			}
		}

		internal _IVcaConfigEvents_SinkHelper() : base()
		{
			this.m_dwCookie = 0;
			this.m_StateChangedDelegate = (_IVcaConfigEvents_StateChangedEventHandler)null;
		}
	}
}
