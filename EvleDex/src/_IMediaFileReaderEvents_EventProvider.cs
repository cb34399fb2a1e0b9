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
			IConnectionPoint connectionPoint = null;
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
			((IConnectionPointContainer) this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref refiid, out connectionPoint);
			this.m_ConnectionPoint = (IConnectionPoint) connectionPoint;
			this.m_aEventSinkHelpers = new ArrayList();
		}

		public _IMediaFileReaderEvents_EventProvider(object connectionPointContainer) : base()
		{
			this.m_wkConnectionPointContainer = new WeakReference((object) (IConnectionPointContainer) connectionPointContainer, false);
		}

		/// <summary>
		/// Runs the finalizer logic immediately and then suppresses the runtime's finalizer call.
		/// </summary>
		public void Dispose()
		{
			this.GetType().GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize((object) this);
		}

		/// <summary>
		/// Unadvises every sink still attached and releases the connection point, leaving the
		/// provider as the last remove does. Dispose runs it at once, the collector otherwise.
		/// </summary>
		~_IMediaFileReaderEvents_EventProvider()
		{
			lock (this)
			{
				try
				{
					if (this.m_ConnectionPoint != null)
					{
						for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++)
						{
							this.m_ConnectionPoint.Unadvise(((_IMediaFileReaderEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
						}
						Marshal.ReleaseComObject(this.m_ConnectionPoint);
						this.m_ConnectionPoint = null;
						this.m_aEventSinkHelpers = null;
					}
				}
				// A finalizer must not throw; a sink the source already dropped is left as it is.
				catch (Exception)
				{
				}
			}
		}
	}
}
