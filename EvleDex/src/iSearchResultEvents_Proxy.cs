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
		public _ISearchResultEvents_EventProvider(object connectionPointContainer)
		{
			m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)connectionPointContainer);
		}

		/// <summary>
		/// Runs finalization now so that the GC finalizer is suppressed afterward.
		/// </summary>
		public void Dispose()
		{
			this.GetType().GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Unadvises every sink still attached and releases the connection point, leaving the
		/// provider as the last remove does. Dispose runs it at once, the collector otherwise.
		/// </summary>
		~_ISearchResultEvents_EventProvider()
		{
			lock (this)
			{
				try
				{
					if (this.m_ConnectionPoint != null)
					{
						for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++)
						{
							this.m_ConnectionPoint.Unadvise(((_ISearchResultEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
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
