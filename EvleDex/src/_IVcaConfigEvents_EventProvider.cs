/*
 * Connects the state-changed event of a COM source to managed handlers. Init finds the connection
 * point lazily on the first add; each add advises a new sink carrying the handler and records it
 * with its cookie. Remove unadvises the first sink holding an equal handler, and when it was the
 * only one releases the connection point so a later add begins again. All of it runs under the
 * provider's own monitor, as does the finalizer that Dispose triggers.
 */
namespace EvleDex
{
	using System.Runtime.InteropServices;
	using System.Collections;
	using System.Runtime.InteropServices.ComTypes;
	using System.Threading;
	using System;

	internal sealed class _IVcaConfigEvents_EventProvider : _IVcaConfigEvents_Event, IDisposable
	{
		/// <summary>
		/// Weak, so the provider never keeps the source alive; only Init reads it.
		/// </summary>
		private WeakReference m_wkConnectionPointContainer;

		private ArrayList m_aEventSinkHelpers;

		private IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			IConnectionPoint connectionPoint = null;
			// Event interface identifier passed to FindConnectionPoint.
			Guid refiid = new Guid(new byte[16]
			{
				240,
				136,
				152,
				246,
				164,
				57,
				175,
				67,
				148,
				146,
				183,
				84,
				75,
				160,
				123,
				178
			});
			((IConnectionPointContainer) this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref refiid, out connectionPoint);
			this.m_ConnectionPoint = (IConnectionPoint) connectionPoint;
			this.m_aEventSinkHelpers = new ArrayList();
		}

		public event _IVcaConfigEvents_StateChangedEventHandler StateChanged
		{
		add
		{
			bool lockTaken = false;
			try
			{
				Monitor.Enter((object) this, ref lockTaken);
				if (this.m_ConnectionPoint == null)
					this.Init();
				_IVcaConfigEvents_SinkHelper eventSinkHelper = new _IVcaConfigEvents_SinkHelper();
				int dwCookie = 0;
				// Advise returns the cookie that remove and the finalizer later hand back to
				// Unadvise.
				this.m_ConnectionPoint.Advise((object) eventSinkHelper, out dwCookie);
				eventSinkHelper.m_dwCookie = dwCookie;
				eventSinkHelper.m_StateChangedDelegate = value;
				this.m_aEventSinkHelpers.Add((object) eventSinkHelper);
			}
			finally
			{
				if (lockTaken)
					Monitor.Exit((object) this);
			}
		}

		remove
		{
			bool lockTaken = false;
			try
			{
				Monitor.Enter((object) this, ref lockTaken);
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int index = 0;
					// No sinks: return at once, with finally still releasing the lock.
					if (0 >= count)
						return;
					do
					{
						_IVcaConfigEvents_SinkHelper eventSinkHelper = (_IVcaConfigEvents_SinkHelper) this.m_aEventSinkHelpers[index];
						// Delegate Equals compares target and method, so the same method on
						// another instance is not a match.
						if (eventSinkHelper.m_StateChangedDelegate != null && eventSinkHelper.m_StateChangedDelegate.Equals((object) value))
						{
							this.m_aEventSinkHelpers.RemoveAt(index);
							this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            // count predates RemoveAt: with one handler count is 1, so the release
                            // runs; with two, the connection point stays for the other.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject((object)this.m_ConnectionPoint);
                                this.m_ConnectionPoint = (IConnectionPoint)null;
                                this.m_aEventSinkHelpers = (ArrayList)null;
                            }
							break;
						}
						++index;
					}
					while (index < count);
				}
			}
			finally
			{
				if (lockTaken)
					Monitor.Exit((object) this);
			}
		}
		}

		public _IVcaConfigEvents_EventProvider(object connectionPointContainer) : base()
		{
			this.m_wkConnectionPointContainer = new WeakReference((object) (IConnectionPointContainer) connectionPointContainer, false);
		}

		public void Dispose()
		{
			// Runs the destructor body at once, then SuppressFinalize stops the collector from
			// repeating it.
			this.GetType().GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize((object) this);
		}

		/// <summary>
		/// Unadvises every sink still attached and releases the connection point, leaving the
		/// provider as the last remove does. Dispose runs it at once, the collector otherwise.
		/// </summary>
		~_IVcaConfigEvents_EventProvider()
		{
			lock (this)
			{
				try
				{
					// Skipped when the last remove already released everything.
					if (this.m_ConnectionPoint != null)
					{
						for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++)
						{
							this.m_ConnectionPoint.Unadvise(((_IVcaConfigEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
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
