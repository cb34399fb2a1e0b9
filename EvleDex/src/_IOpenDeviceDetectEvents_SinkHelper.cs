/*
 * Serves as the COM sink for device notifications. It forwards DeviceDetected, DeviceRemoved and
 * DeviceDetected2 calls, with their arguments unchanged, to the delegates set by the provider; a
 * call whose delegate is null does nothing.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _IOpenDeviceDetectEvents_SinkHelper : _IOpenDeviceDetectEvents
	{
		public void DeviceDetected(string A_1, string A_2, string A_3, string A_4, string A_5, DeviceTypeEnum A_6, DeviceSubtypeEnum A_7, int A_8)
		{
			if (this.m_DeviceDetectedDelegate != null)
			{
				this.m_DeviceDetectedDelegate(A_1, A_2, A_3, A_4, A_5, A_6, A_7, A_8);
			}
		}

		public void DeviceRemoved(string A_1, AddressTypeEnum A_2)
		{
			if (this.m_DeviceRemovedDelegate != null)
			{
				this.m_DeviceRemovedDelegate(A_1, A_2);
			}
		}

		public void DeviceDetected2(IDeviceInfo A_1)
		{
			if (this.m_DeviceDetected2Delegate != null)
			{
				this.m_DeviceDetected2Delegate(A_1);
			}
		}

		/// <summary>
		/// All delegates start null and the cookie starts at 0; the provider fills in one delegate
		/// and the cookie after Advise.
		/// </summary>
		internal _IOpenDeviceDetectEvents_SinkHelper()
		{
			this.m_dwCookie = 0;
			this.m_DeviceDetectedDelegate = null;
			this.m_DeviceRemovedDelegate = null;
			this.m_DeviceDetected2Delegate = null;
		}

		public _IOpenDeviceDetectEvents_DeviceDetectedEventHandler m_DeviceDetectedDelegate;

		public _IOpenDeviceDetectEvents_DeviceRemovedEventHandler m_DeviceRemovedDelegate;

		public _IOpenDeviceDetectEvents_DeviceDetected2EventHandler m_DeviceDetected2Delegate;

		/// <summary>
		/// The cookie returned by Advise.
		/// </summary>
		public int m_dwCookie;
	}
}
