using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;

namespace EvleDex
{
	/// <summary>
	/// Sink holding only the advise cookie; no handlers are forwarded for this event source.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _IMediaSessionEvents_SinkHelper : _IMediaSessionEvents
	{
		public int m_dwCookie;

		internal _IMediaSessionEvents_SinkHelper()
		{
			m_dwCookie = 0;
		}
	}

	internal sealed partial class _IMediaSessionEvents_EventProvider : _IMediaSessionEvents_Event, IDisposable
	{
		private WeakReference m_wkConnectionPointContainer;

		private ArrayList m_aEventSinkHelpers;

		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Looks up the connection point and creates the sink list; no add method is shown that
		/// would call it.
		/// </summary>
		private void Init()
		{
			IConnectionPoint ret = null;
			Guid riid = new Guid(new byte[16] { 162, 235, 136, 233, 60, 160, 84, 73, 134, 176, 155, 225, 251, 75, 138, 185 });
			((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref riid, out ret);
			m_ConnectionPoint = ret;
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// The container is held weakly and cast once, so a non-container argument throws here.
		/// </summary>
		public _IMediaSessionEvents_EventProvider(object A_1)
		{
			m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)A_1);
		}

		/// <summary>
		/// Finalization runs eagerly, and the finalizer is then suppressed.
		/// </summary>
		public void Dispose()
		{
			Finalize();
			GC.SuppressFinalize(this);
		}
	}
}
