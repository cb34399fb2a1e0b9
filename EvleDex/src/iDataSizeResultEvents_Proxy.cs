using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;

namespace EvleDex
{
	/// <summary>
	/// Sink that only carries the advise cookie; no data size handlers are forwarded.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _IDataSizeResultEvents_SinkHelper : _IDataSizeResultEvents
	{
		public int m_dwCookie;

		internal _IDataSizeResultEvents_SinkHelper()
		{
			m_dwCookie = 0;
		}
	}

	internal sealed partial class _IDataSizeResultEvents_EventProvider : _IDataSizeResultEvents_Event, IDisposable
	{
		private WeakReference m_wkConnectionPointContainer;

		private ArrayList m_aEventSinkHelpers;

		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Finds the connection point and creates an empty sink list; nothing here calls it.
		/// </summary>
		private void Init()
		{
			IConnectionPoint ret = null;
			Guid riid = new Guid(new byte[16] { 20, 68, 16, 59, 221, 155, 182, 74, 179, 50, 83, 246, 109, 187, 172, 198 });
			((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref riid, out ret);
			m_ConnectionPoint = ret;
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Keeps a weak reference only; the cast throws if the argument is not a connection point
		/// container.
		/// </summary>
		public _IDataSizeResultEvents_EventProvider(object connectionPointContainer)
		{
			m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)connectionPointContainer);
		}

		/// <summary>
		/// Finalization runs eagerly, then the GC finalizer is suppressed.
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
		~_IDataSizeResultEvents_EventProvider()
		{
			lock (this)
			{
				try
				{
					if (this.m_ConnectionPoint != null)
					{
						for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++)
						{
							this.m_ConnectionPoint.Unadvise(((_IDataSizeResultEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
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
