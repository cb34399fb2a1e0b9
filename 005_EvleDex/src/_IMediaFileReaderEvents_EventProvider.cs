namespace EvleDex
{
	using System.Runtime.InteropServices;
	using System.Collections;
	using System.Runtime.InteropServices.ComTypes;
	using System;

	/// <summary>
	/// Holds the connection point state for media reader events. It has no add or remove methods,
	/// so Init is never called from within this class.
	/// </summary>
	internal sealed class _IMediaFileReaderEvents_EventProvider : _IMediaFileReaderEvents_Event, IDisposable
	{
		private WeakReference m_wkConnectionPointContainer;

		private ArrayList m_aEventSinkHelpers;

		private IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			IConnectionPoint A_0 = null;
			Guid refiid = new Guid(new byte[16]
			{
				249,
				198,
				24,
				4,
				230,
				4,
				254,
				74,
				176,
				44,
				47,
				61,
				28,
				180,
				66,
				126
			});
			((IConnectionPointContainer) this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref refiid, out A_0);
			this.m_ConnectionPoint = (IConnectionPoint) A_0;
			this.m_aEventSinkHelpers = new ArrayList();
		}

		public _IMediaFileReaderEvents_EventProvider(object A_1) : base()
		{
			this.m_wkConnectionPointContainer = new WeakReference((object) (IConnectionPointContainer) A_1, false);
		}

		/// <summary>
		/// Runs the finalizer logic immediately and then suppresses the runtime's finalizer call.
		/// </summary>
		public void Dispose()
		{
			this.Finalize();
			GC.SuppressFinalize((object) this);
		}
	}
}
