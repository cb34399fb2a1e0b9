/*
 * Declares a sink helper that implements _ITimelineEvents and holds only the cookie from advising
 * it, which starts at zero.
 */
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace EvleDex
{
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _ITimelineEvents_SinkHelper : _ITimelineEvents
	{
		public int m_dwCookie;

		internal _ITimelineEvents_SinkHelper()
		{
			m_dwCookie = 0;
		}
	}
}
