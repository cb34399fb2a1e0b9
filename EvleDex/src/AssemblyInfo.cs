using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

[assembly: AssemblyTitle("EvleDex")]
[assembly: AssemblyVersion("1.1.12.0")]
namespace EvleDex
{
	internal sealed partial class _ISearchSessionEvents_EventProvider : _ISearchSessionEvents_Event, IDisposable
	{
		private WeakReference m_wkConnectionPointContainer;

		private ArrayList m_aEventSinkHelpers;

		private IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			IConnectionPoint result = null;
			Guid riid = new Guid("87E551D6-DD11-499B-B7F4-B38DA22B2FDE");
			((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref riid, out result);
			m_ConnectionPoint = result;
			m_aEventSinkHelpers = new ArrayList();
		}

		public event _ISearchSessionEvents_ProgressEventHandler Progress
		{
		add
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_ISearchSessionEvents_SinkHelper sinkHelper = new _ISearchSessionEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				sinkHelper.m_ProgressDelegate = value;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		remove
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int index = 0; index <= count - 1; index = checked(index + 1))
					{
						_ISearchSessionEvents_SinkHelper sinkHelper = (_ISearchSessionEvents_SinkHelper)m_aEventSinkHelpers[index];
						if (sinkHelper.m_ProgressDelegate != null && sinkHelper.m_ProgressDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count > 1)
							{
								break;
							}
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
							break;
						}
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		}

		public event _ISearchSessionEvents_ResultAvailableEventHandler ResultAvailable
		{
		add
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_ISearchSessionEvents_SinkHelper sinkHelper = new _ISearchSessionEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				sinkHelper.m_ResultAvailableDelegate = value;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		remove
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int index = 0; index <= count - 1; index = checked(index + 1))
					{
						_ISearchSessionEvents_SinkHelper sinkHelper = (_ISearchSessionEvents_SinkHelper)m_aEventSinkHelpers[index];
						if (sinkHelper.m_ResultAvailableDelegate != null && sinkHelper.m_ResultAvailableDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count > 1)
							{
								break;
							}
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
							break;
						}
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		}

		public event _ISearchSessionEvents_TimelineAvailableEventHandler TimelineAvailable
		{
		add
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_ISearchSessionEvents_SinkHelper sinkHelper = new _ISearchSessionEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				sinkHelper.m_TimelineAvailableDelegate = value;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		remove
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int index = 0; index <= count - 1; index = checked(index + 1))
					{
						_ISearchSessionEvents_SinkHelper sinkHelper = (_ISearchSessionEvents_SinkHelper)m_aEventSinkHelpers[index];
						if (sinkHelper.m_TimelineAvailableDelegate != null && sinkHelper.m_TimelineAvailableDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count > 1)
							{
								break;
							}
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
							break;
						}
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		}

		public event _ISearchSessionEvents_TrackAvailableEventHandler TrackAvailable
		{
		add
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_ISearchSessionEvents_SinkHelper sinkHelper = new _ISearchSessionEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				sinkHelper.m_TrackAvailableDelegate = value;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		remove
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int index = 0; index <= count - 1; index = checked(index + 1))
					{
						_ISearchSessionEvents_SinkHelper sinkHelper = (_ISearchSessionEvents_SinkHelper)m_aEventSinkHelpers[index];
						if (sinkHelper.m_TrackAvailableDelegate != null && sinkHelper.m_TrackAvailableDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count > 1)
							{
								break;
							}
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
							break;
						}
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		}

		public event _ISearchSessionEvents_VcaConfigResultAvailableEventHandler VcaConfigResultAvailable
		{
		add
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_ISearchSessionEvents_SinkHelper sinkHelper = new _ISearchSessionEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				sinkHelper.m_VcaConfigResultAvailableDelegate = value;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		remove
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int index = 0; index <= count - 1; index = checked(index + 1))
					{
						_ISearchSessionEvents_SinkHelper sinkHelper = (_ISearchSessionEvents_SinkHelper)m_aEventSinkHelpers[index];
						if (sinkHelper.m_VcaConfigResultAvailableDelegate != null && sinkHelper.m_VcaConfigResultAvailableDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count > 1)
							{
								break;
							}
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
							break;
						}
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		}

		public event _ISearchSessionEvents_DataSizeResultAvailableEventHandler DataSizeResultAvailable
		{
		add
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_ISearchSessionEvents_SinkHelper sinkHelper = new _ISearchSessionEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				sinkHelper.m_DataSizeResultAvailableDelegate = value;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		remove
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int index = 0; index <= count - 1; index = checked(index + 1))
					{
						_ISearchSessionEvents_SinkHelper sinkHelper = (_ISearchSessionEvents_SinkHelper)m_aEventSinkHelpers[index];
						if (sinkHelper.m_DataSizeResultAvailableDelegate != null && sinkHelper.m_DataSizeResultAvailableDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count > 1)
							{
								break;
							}
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
							break;
						}
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		}

		public _ISearchSessionEvents_EventProvider(object connectionPointContainer)
		{
			checked
			{
				m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)connectionPointContainer);
			}
		}

		public void Dispose()
		{
			this.GetType().GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Unadvises every sink still attached and releases the connection point, leaving the
		/// provider as the last remove does. Dispose runs it at once, the collector otherwise.
		/// </summary>
		~_ISearchSessionEvents_EventProvider()
		{
			lock (this)
			{
				try
				{
					if (this.m_ConnectionPoint != null)
					{
						for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++)
						{
							this.m_ConnectionPoint.Unadvise(((_ISearchSessionEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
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
namespace EvleDex
{
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _IRelaysEvents_SinkHelper : _IRelaysEvents
	{
		public int m_dwCookie;

		internal _IRelaysEvents_SinkHelper()
		{
			m_dwCookie = 0;
		}
	}
}
namespace EvleDex
{
	internal sealed partial class _IRelaysEvents_EventProvider : _IRelaysEvents_Event, IDisposable
	{
		private WeakReference m_wkConnectionPointContainer;

		private ArrayList m_aEventSinkHelpers;

		private IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			IConnectionPoint result = null;
			Guid riid = new Guid("8A08750D-E4E4-42FF-BEF0-B212F72239EE");
			((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref riid, out result);
			m_ConnectionPoint = result;
			m_aEventSinkHelpers = new ArrayList();
		}

		public _IRelaysEvents_EventProvider(object connectionPointContainer)
		{
			checked
			{
				m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)connectionPointContainer);
			}
		}

		public void Dispose()
		{
			this.GetType().GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Unadvises every sink still attached and releases the connection point, leaving the
		/// provider as the last remove does. Dispose runs it at once, the collector otherwise.
		/// </summary>
		~_IRelaysEvents_EventProvider()
		{
			lock (this)
			{
				try
				{
					if (this.m_ConnectionPoint != null)
					{
						for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++)
						{
							this.m_ConnectionPoint.Unadvise(((_IRelaysEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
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
namespace EvleDex
{
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _IAlarmInputEvents_SinkHelper : _IAlarmInputEvents
	{
		public _IAlarmInputEvents_StateChangedEventHandler m_StateChangedDelegate;

		public int m_dwCookie;

		public void StateChanged(IAlarmInput A_1, bool A_2)
		{
			if (m_StateChangedDelegate != null)
			{
				m_StateChangedDelegate(A_1, A_2);
			}
		}

		internal _IAlarmInputEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_StateChangedDelegate = null;
		}
	}
}
namespace EvleDex
{
	internal sealed partial class _IAlarmInputEvents_EventProvider : _IAlarmInputEvents_Event, IDisposable
	{
		private WeakReference m_wkConnectionPointContainer;

		private ArrayList m_aEventSinkHelpers;

		private IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			IConnectionPoint result = null;
			Guid riid = new Guid("28CAFFE7-C950-45D7-B103-66534DDBB19B");
			((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref riid, out result);
			m_ConnectionPoint = result;
			m_aEventSinkHelpers = new ArrayList();
		}

		public event _IAlarmInputEvents_StateChangedEventHandler StateChanged
		{
		add
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IAlarmInputEvents_SinkHelper sinkHelper = new _IAlarmInputEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				sinkHelper.m_StateChangedDelegate = value;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		remove
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int index = 0; index <= count - 1; index = checked(index + 1))
					{
						_IAlarmInputEvents_SinkHelper sinkHelper = (_IAlarmInputEvents_SinkHelper)m_aEventSinkHelpers[index];
						if (sinkHelper.m_StateChangedDelegate != null && sinkHelper.m_StateChangedDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count > 1)
							{
								break;
							}
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
							break;
						}
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		}

		public _IAlarmInputEvents_EventProvider(object connectionPointContainer)
		{
			checked
			{
				m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)connectionPointContainer);
			}
		}

		public void Dispose()
		{
			this.GetType().GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Unadvises every sink still attached and releases the connection point, leaving the
		/// provider as the last remove does. Dispose runs it at once, the collector otherwise.
		/// </summary>
		~_IAlarmInputEvents_EventProvider()
		{
			lock (this)
			{
				try
				{
					if (this.m_ConnectionPoint != null)
					{
						for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++)
						{
							this.m_ConnectionPoint.Unadvise(((_IAlarmInputEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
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
namespace EvleDex
{
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _IAlarmInputsEvents_SinkHelper : _IAlarmInputsEvents
	{
		public int m_dwCookie;

		internal _IAlarmInputsEvents_SinkHelper()
		{
			m_dwCookie = 0;
		}
	}
}
namespace EvleDex
{
	internal sealed partial class _IAlarmInputsEvents_EventProvider : _IAlarmInputsEvents_Event, IDisposable
	{
		private WeakReference m_wkConnectionPointContainer;

		private ArrayList m_aEventSinkHelpers;

		private IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			IConnectionPoint result = null;
			Guid riid = new Guid("D44F8D92-FC53-47B6-AB8A-45D434C149DD");
			((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref riid, out result);
			m_ConnectionPoint = result;
			m_aEventSinkHelpers = new ArrayList();
		}

		public _IAlarmInputsEvents_EventProvider(object connectionPointContainer)
		{
			checked
			{
				m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)connectionPointContainer);
			}
		}

		public void Dispose()
		{
			this.GetType().GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Unadvises every sink still attached and releases the connection point, leaving the
		/// provider as the last remove does. Dispose runs it at once, the collector otherwise.
		/// </summary>
		~_IAlarmInputsEvents_EventProvider()
		{
			lock (this)
			{
				try
				{
					if (this.m_ConnectionPoint != null)
					{
						for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++)
						{
							this.m_ConnectionPoint.Unadvise(((_IAlarmInputsEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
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
namespace EvleDex
{
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _IAuxCommandsEvents_SinkHelper : _IAuxCommandsEvents
	{
		public int m_dwCookie;

		internal _IAuxCommandsEvents_SinkHelper()
		{
			m_dwCookie = 0;
		}
	}
}
namespace EvleDex
{
	internal sealed partial class _IAuxCommandsEvents_EventProvider : _IAuxCommandsEvents_Event, IDisposable
	{
		private WeakReference m_wkConnectionPointContainer;

		private ArrayList m_aEventSinkHelpers;

		private IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			IConnectionPoint result = null;
			Guid riid = new Guid("DB4365AB-26E8-42D8-B6AE-754F210DA072");
			((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref riid, out result);
			m_ConnectionPoint = result;
			m_aEventSinkHelpers = new ArrayList();
		}

		public _IAuxCommandsEvents_EventProvider(object connectionPointContainer)
		{
			checked
			{
				m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)connectionPointContainer);
			}
		}

		public void Dispose()
		{
			this.GetType().GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Unadvises every sink still attached and releases the connection point, leaving the
		/// provider as the last remove does. Dispose runs it at once, the collector otherwise.
		/// </summary>
		~_IAuxCommandsEvents_EventProvider()
		{
			lock (this)
			{
				try
				{
					if (this.m_ConnectionPoint != null)
					{
						for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++)
						{
							this.m_ConnectionPoint.Unadvise(((_IAuxCommandsEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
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
namespace EvleDex
{
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _INameValuePairsEvents_SinkHelper : _INameValuePairsEvents
	{
		public int m_dwCookie;

		internal _INameValuePairsEvents_SinkHelper()
		{
			m_dwCookie = 0;
		}
	}
}
namespace EvleDex
{
	internal sealed partial class _INameValuePairsEvents_EventProvider : _INameValuePairsEvents_Event, IDisposable
	{
		private WeakReference m_wkConnectionPointContainer;

		private ArrayList m_aEventSinkHelpers;

		private IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			IConnectionPoint result = null;
			Guid riid = new Guid("25401089-B948-4ABD-999E-010DDAB42F8F");
			((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref riid, out result);
			m_ConnectionPoint = result;
			m_aEventSinkHelpers = new ArrayList();
		}

		public _INameValuePairsEvents_EventProvider(object connectionPointContainer)
		{
			checked
			{
				m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)connectionPointContainer);
			}
		}

		public void Dispose()
		{
			this.GetType().GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Unadvises every sink still attached and releases the connection point, leaving the
		/// provider as the last remove does. Dispose runs it at once, the collector otherwise.
		/// </summary>
		~_INameValuePairsEvents_EventProvider()
		{
			lock (this)
			{
				try
				{
					if (this.m_ConnectionPoint != null)
					{
						for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++)
						{
							this.m_ConnectionPoint.Unadvise(((_INameValuePairsEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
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
namespace EvleDex
{
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _INameValuePairEvents_SinkHelper : _INameValuePairEvents
	{
		public int m_dwCookie;

		internal _INameValuePairEvents_SinkHelper()
		{
			m_dwCookie = 0;
		}
	}
}
namespace EvleDex
{
	internal sealed partial class _INameValuePairEvents_EventProvider : _INameValuePairEvents_Event, IDisposable
	{
		private WeakReference m_wkConnectionPointContainer;

		private ArrayList m_aEventSinkHelpers;

		private IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			IConnectionPoint result = null;
			Guid riid = new Guid("5AB03E00-E25B-46F7-A883-1E7171CC7ACF");
			((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref riid, out result);
			m_ConnectionPoint = result;
			m_aEventSinkHelpers = new ArrayList();
		}

		public _INameValuePairEvents_EventProvider(object connectionPointContainer)
		{
			checked
			{
				m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)connectionPointContainer);
			}
		}

		public void Dispose()
		{
			this.GetType().GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Unadvises every sink still attached and releases the connection point, leaving the
		/// provider as the last remove does. Dispose runs it at once, the collector otherwise.
		/// </summary>
		~_INameValuePairEvents_EventProvider()
		{
			lock (this)
			{
				try
				{
					if (this.m_ConnectionPoint != null)
					{
						for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++)
						{
							this.m_ConnectionPoint.Unadvise(((_INameValuePairEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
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
namespace EvleDex
{
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _IDeviceConnectorEvents_SinkHelper : _IDeviceConnectorEvents
	{
		public _IDeviceConnectorEvents_ConnectResultEventHandler m_ConnectResultDelegate;

		public int m_dwCookie;

		public void ConnectResult(ConnectResultEnum A_1, string A_2, IDeviceProxy A_3)
		{
			if (m_ConnectResultDelegate != null)
			{
				m_ConnectResultDelegate(A_1, A_2, A_3);
			}
		}

		internal _IDeviceConnectorEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_ConnectResultDelegate = null;
		}
	}
}
