/*
 * Implements the configuration event interface as a COM sink. It passes VcaConfigState and
 * VcaConfigDownloadedInfo on to whichever delegate the provider stored and ignores calls whose
 * delegate is null.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _IOpenVcaConfigurationEvents_SinkHelper : _IOpenVcaConfigurationEvents
	{
		public void VcaConfigState(VcaConfigStateEnum A_1)
		{
			if (this.m_VcaConfigStateDelegate != null)
			{
				this.m_VcaConfigStateDelegate(A_1);
			}
		}

		public void VcaConfigDownloadedInfo(int A_1, byte[] A_2)
		{
			if (this.m_VcaConfigDownloadedInfoDelegate != null)
			{
				this.m_VcaConfigDownloadedInfoDelegate(A_1, A_2);
			}
		}

		/// <summary>
		/// Both delegates start null and the cookie starts at 0 until the provider sets them after
		/// Advise.
		/// </summary>
		internal _IOpenVcaConfigurationEvents_SinkHelper()
		{
			this.m_dwCookie = 0;
			this.m_VcaConfigStateDelegate = null;
			this.m_VcaConfigDownloadedInfoDelegate = null;
		}

		public _IOpenVcaConfigurationEvents_VcaConfigStateEventHandler m_VcaConfigStateDelegate;

		public _IOpenVcaConfigurationEvents_VcaConfigDownloadedInfoEventHandler m_VcaConfigDownloadedInfoDelegate;

		public int m_dwCookie;
	}
}
