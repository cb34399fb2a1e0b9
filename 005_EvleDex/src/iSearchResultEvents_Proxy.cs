using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;
using System;

namespace EvleDex
{
	/// <summary>
	/// Sink with only the advise cookie; no search result handlers are forwarded.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _ISearchResultEvents_SinkHelper : _ISearchResultEvents
	{
		public int m_dwCookie;

		internal _ISearchResultEvents_SinkHelper()
		{
			m_dwCookie = 0;
		}
	}

	internal sealed partial class _ISearchResultEvents_EventProvider : _ISearchResultEvents_Event, IDisposable
	{
		private WeakReference m_wkConnectionPointContainer;

		private ArrayList m_aEventSinkHelpers;

		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Connection lookup only; nothing here subscribes sinks.
		/// </summary>
		private void Init()
		{
			IConnectionPoint ret = null;
			Guid riid = new Guid(new byte[16] { 135, 59, 117, 188, 29, 77, 9, 76, 178, 151, 134, 80, 111, 208, 241, 67 });
			((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref riid, out ret);
			m_ConnectionPoint = ret;
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// The weak reference lets the container be collected while this provider remains.
		/// </summary>
		public _ISearchResultEvents_EventProvider(object A_1)
		{
			m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)A_1);
		}

		/// <summary>
		/// Runs finalization now so that the GC finalizer is suppressed afterward.
		/// </summary>
		public void Dispose()
		{
			Finalize();
			GC.SuppressFinalize(this);
		}
	}
}
