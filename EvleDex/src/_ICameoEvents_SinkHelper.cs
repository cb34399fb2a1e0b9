/*
 * Receives the source's callbacks through the outgoing interface and forwards each one to the
 * delegate stored for it, skipping any delegate that is null. A provider sets just one of the four
 * delegates per helper and keeps the cookie here for Unadvise.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
	/// <summary>
	/// No class interface is generated, so COM sees only the implemented event interface, and the
	/// type is hidden in type libraries.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _ICameoEvents_SinkHelper : _ICameoEvents
	{
		public void MouseAction(MouseEventEnum A_1, int A_2, int A_3)
		{
			if (this.m_MouseActionDelegate != null)
			{
				this.m_MouseActionDelegate(A_1, A_2, A_3);
			}
		}

		public void VideoStatus(VideoStatusEnum A_1, object A_2, object A_3)
		{
			if (this.m_VideoStatusDelegate != null)
			{
				this.m_VideoStatusDelegate(A_1, A_2, A_3);
			}
		}

		public void InformationChanged(CameoInformation A_1)
		{
			if (this.m_InformationChangedDelegate != null)
			{
				this.m_InformationChangedDelegate(A_1);
			}
		}

		public void KeyAction(KeyEventEnum A_1, ulong A_2, ulong A_3)
		{
			if (this.m_KeyActionDelegate != null)
			{
				this.m_KeyActionDelegate(A_1, A_2, A_3);
			}
		}

		internal _ICameoEvents_SinkHelper()
		{
			this.m_dwCookie = 0;
			this.m_MouseActionDelegate = null;
			this.m_VideoStatusDelegate = null;
			this.m_InformationChangedDelegate = null;
			this.m_KeyActionDelegate = null;
		}

		public _ICameoEvents_MouseActionEventHandler m_MouseActionDelegate;

		public _ICameoEvents_VideoStatusEventHandler m_VideoStatusDelegate;

		public _ICameoEvents_InformationChangedEventHandler m_InformationChangedDelegate;

		public _ICameoEvents_KeyActionEventHandler m_KeyActionDelegate;

		public int m_dwCookie;
	}
}
