/*
 * Exposes the four callbacks of the source's outgoing interface as .NET events that share one COM
 * connection point and one list of sink helpers. The first add to any event finds the point via
 * Init. Every add, whatever the event, advises a new helper with only that event's delegate set,
 * so the source calls each helper for every callback and the helper passes on just the one it
 * carries. Remove searches the shared list by the matching event's delegate, and the last remove
 * of any event releases the point for all of them.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace EvleDex
{
	internal sealed partial class _ICameoEvents_EventProvider : _ICameoEvents_Event, IDisposable
	{
		/// <summary>
		/// Init relies on the container still being alive: the weak reference's Target is null once
		/// the container has been collected, and the call would then fail.
		/// </summary>
		private void Init()
		{
			IConnectionPoint iconnectionPoint = null;
			// The sixteen bytes are the outgoing interface's ID, passed by ref to
			// FindConnectionPoint.
			Guid guid = new Guid(new byte[]
			{
				212,
				231,
				46,
				192,
				24,
				1,
				78,
				69,
				135,
				105,
				120,
				87,
				26,
				177,
				61,
				44
			});
			((IConnectionPointContainer)this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref guid, out iconnectionPoint);
			this.m_ConnectionPoint = (IConnectionPoint)iconnectionPoint;
			this.m_aEventSinkHelpers = new ArrayList();
		}

		public event _ICameoEvents_MouseActionEventHandler MouseAction
		{
		add
		{
			// Locking on the provider serializes this add with the other adds, the removes and the
			// finalizer, so the list and the point are never seen half updated.
			Monitor.Enter(this);
			try
			{
				// The point is shared by all four events; it is null before the first add and
				// after the last remove, and either case leads here to Init.
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_ICameoEvents_SinkHelper icameoEvents_SinkHelper = new _ICameoEvents_SinkHelper();
				int pdwCookie = 0;
				this.m_ConnectionPoint.Advise(icameoEvents_SinkHelper, out pdwCookie);
				icameoEvents_SinkHelper.m_dwCookie = pdwCookie;
				// The delegate is set after Advise, so a callback arriving in between finds it
				// null and the helper skips it.
				icameoEvents_SinkHelper.m_MouseActionDelegate = value;
				this.m_aEventSinkHelpers.Add(icameoEvents_SinkHelper);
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
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int i = 0;
					if (i < count)
					{
						while (i < count)
						{
							_ICameoEvents_SinkHelper icameoEvents_SinkHelper = (_ICameoEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							// Helpers made for the other events have a null MouseAction delegate,
							// and the null test steps over them.
							if (icameoEvents_SinkHelper.m_MouseActionDelegate != null && icameoEvents_SinkHelper.m_MouseActionDelegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(icameoEvents_SinkHelper.m_dwCookie);
								// count covers helpers of all four events, so the point is
								// released only when this was the last helper of any kind. For
								// example, one MouseAction and one KeyAction handler give count 2,
								// and the point stays.
								if (count <= 1)
								{
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
									break;
								}
								break;
							}
							else
							{
								i++;
							}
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

		public event _ICameoEvents_VideoStatusEventHandler VideoStatus
		{
		add
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_ICameoEvents_SinkHelper icameoEvents_SinkHelper = new _ICameoEvents_SinkHelper();
				int pdwCookie = 0;
				this.m_ConnectionPoint.Advise(icameoEvents_SinkHelper, out pdwCookie);
				icameoEvents_SinkHelper.m_dwCookie = pdwCookie;
				// Each helper carries a single delegate, so adding the same handler to VideoStatus
				// twice advises two helpers and gets two calls per callback.
				icameoEvents_SinkHelper.m_VideoStatusDelegate = value;
				this.m_aEventSinkHelpers.Add(icameoEvents_SinkHelper);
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
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int i = 0;
					if (i < count)
					{
						while (i < count)
						{
							_ICameoEvents_SinkHelper icameoEvents_SinkHelper = (_ICameoEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							if (icameoEvents_SinkHelper.m_VideoStatusDelegate != null && icameoEvents_SinkHelper.m_VideoStatusDelegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								// The cookie saved at add time identifies this helper's connection
								// to the source.
								this.m_ConnectionPoint.Unadvise(icameoEvents_SinkHelper.m_dwCookie);
								if (count <= 1)
								{
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
									break;
								}
								break;
							}
							else
							{
								i++;
							}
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

		public event _ICameoEvents_InformationChangedEventHandler InformationChanged
		{
		add
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_ICameoEvents_SinkHelper icameoEvents_SinkHelper = new _ICameoEvents_SinkHelper();
				int pdwCookie = 0;
				this.m_ConnectionPoint.Advise(icameoEvents_SinkHelper, out pdwCookie);
				icameoEvents_SinkHelper.m_dwCookie = pdwCookie;
				icameoEvents_SinkHelper.m_InformationChangedDelegate = value;
				this.m_aEventSinkHelpers.Add(icameoEvents_SinkHelper);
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
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int i = 0;
					if (i < count)
					{
						while (i < count)
						{
							_ICameoEvents_SinkHelper icameoEvents_SinkHelper = (_ICameoEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							// Equals compares delegates by target and method, so a new delegate
							// for the same method on the same object still matches.
							if (icameoEvents_SinkHelper.m_InformationChangedDelegate != null && icameoEvents_SinkHelper.m_InformationChangedDelegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(icameoEvents_SinkHelper.m_dwCookie);
								if (count <= 1)
								{
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
									break;
								}
								break;
							}
							else
							{
								i++;
							}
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

		public event _ICameoEvents_KeyActionEventHandler KeyAction
		{
		add
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_ICameoEvents_SinkHelper icameoEvents_SinkHelper = new _ICameoEvents_SinkHelper();
				int pdwCookie = 0;
				this.m_ConnectionPoint.Advise(icameoEvents_SinkHelper, out pdwCookie);
				icameoEvents_SinkHelper.m_dwCookie = pdwCookie;
				icameoEvents_SinkHelper.m_KeyActionDelegate = value;
				this.m_aEventSinkHelpers.Add(icameoEvents_SinkHelper);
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
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int i = 0;
					if (i < count)
					{
						while (i < count)
						{
							_ICameoEvents_SinkHelper icameoEvents_SinkHelper = (_ICameoEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							if (icameoEvents_SinkHelper.m_KeyActionDelegate != null && icameoEvents_SinkHelper.m_KeyActionDelegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(icameoEvents_SinkHelper.m_dwCookie);
								if (count <= 1)
								{
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
									break;
								}
								break;
							}
							else
							{
								i++;
							}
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

		public _ICameoEvents_EventProvider(object connectionPointContainer)
		{
			// The cast here makes a source that is not an IConnectionPointContainer fail at
			// construction rather than at the first add.
			this.m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)connectionPointContainer, false);
		}

		public void Dispose()
		{
			this.GetType().GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Unadvises every sink still attached and releases the connection point, leaving the
		/// provider as the last remove does. Dispose runs it at once, the collector otherwise.
		/// </summary>
		~_ICameoEvents_EventProvider()
		{
			lock (this)
			{
				try
				{
					if (this.m_ConnectionPoint != null)
					{
						// All helpers share this list, so the sinks of every event are unadvised
						// in one pass before the point is released.
						for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++)
						{
							this.m_ConnectionPoint.Unadvise(((_ICameoEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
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

		private WeakReference m_wkConnectionPointContainer;

		/// <summary>
		/// Holds helpers of all event kinds in the order they were added; it is null whenever
		/// m_ConnectionPoint is null.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;

		/// <summary>
		/// Set by Init, and released when the last helper is removed or on finalization.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;
	}
}
