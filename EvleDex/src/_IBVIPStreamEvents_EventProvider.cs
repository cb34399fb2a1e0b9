/*
 * Routes subscriptions on a set of .NET events to a COM event source through a single connection
 * point. The provider keeps the source's connection point container only weakly, and the first add
 * on any event looks up the connection point for a fixed interface id and keeps it. Each add
 * advises a new sink helper on that connection point and stores the returned cookie and the
 * handler on it, one helper per handler, in a list shared by all events. Each remove finds the
 * first helper whose field for that event equals the handler and unadvises it; when that was the
 * list's only entry, it releases the connection point, so the next add starts over. Adds, removes,
 * Dispose and the finalizer all work under a lock on the instance.
 */
using System;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;
using System.Runtime.InteropServices;
namespace EvleDex
{
	//Helper class for generic processing of COM connection points.

	internal sealed partial class _IBVIPStreamEvents_EventProvider : _IBVIPStreamEvents_Event, IDisposable
	{

		/// <summary>
		/// Held weakly so the provider does not by itself keep the source alive; Init reads Target,
		/// so the source must still be reachable when a handler is added while no connection point
		/// is held.
		/// </summary>
		private WeakReference m_wkConnectionPointContainer;

		/// <summary>
		/// One sink helper per added handler, in the order they were added and across all events.
		/// It is null before the first add and again after the last remove or the finalizer body,
		/// which is why every remove tests it first.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;

		/// <summary>
		/// Shared by every event. Null means either not looked up yet or already released, and each
		/// add tests it to decide whether Init must run.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Called only under the lock, from an add accessor, when no connection point is held. It
		/// asks the container for the connection point of the event interface and then starts an
		/// empty helper list.
		/// </summary>
		private void Init()
		{
			IConnectionPoint connectionPoint = null;
			// The interface id handed to FindConnectionPoint, built from a fixed 16-byte array; it
			// is passed by ref because the interop signature declares it that way.
			Guid g = new Guid(new byte[16]
			{
				218,
				141,
				71,
				77,
				125,
				95,
				15,
				79,
				136,
				238,
				4,
				254,
				136,
				153,
				114,
				186
			});
			((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref g, out connectionPoint);
			// FindConnectionPoint's interop signature turns a failure result into an exception
			// before this line, so when this runs the connection point and the list below are both
			// set together.
			m_ConnectionPoint = (IConnectionPoint)connectionPoint;
			// The list is created only here, so it exists exactly while a connection point is
			// held.
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Each add becomes its own COM advise rather than being combined into one multicast
		/// delegate. The same handler added twice therefore gets two helpers and two cookies, and
		/// one remove drops only one of them.
		/// </summary>
		public event _IBVIPStreamEvents_StreamConnectionStateChangedEventHandler StreamConnectionStateChanged
		{
			add
			{
				_IBVIPStreamEvents_SinkHelper sinkHelper = null;
				int dwCookie = 0;
				// The lock serialises adds, removes and the finalizer body, which all read and
				// replace the two shared fields.
				lock (this)
				{
					// True on the very first add for any event, and again after the last remove
					// released the connection point.
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					sinkHelper = new _IBVIPStreamEvents_SinkHelper();
					// Advise hands the helper to the source as the receiver of its events and
					// returns a cookie for this one connection. If Advise throws, the helper never
					// reaches the list, so no remove or cleanup sees it.
					m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
					sinkHelper.m_dwCookie = dwCookie;
					// Only this event's field is set. The remove accessors of other events skip
					// any helper whose field for them is null, which keeps each event's handlers
					// apart in the shared list.
					sinkHelper.m_StreamConnectionStateChangedDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
			}
			remove
			{
				lock (this)
				{
					// Nothing was ever added, or everything has been removed; the connection point
					// is not touched.
					if (m_aEventSinkHelpers == null)
					{
						return;
					}
					// Captured before any removal. It serves both as the loop bound and as the
					// test for whether the removed helper was the only one left.
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					// An empty list has nothing to remove, and the indexing below needs an entry.
					if (count == 0)
					{
						return;
					}
					// Linear search from index 0. The first match is removed, so with duplicates
					// the earliest added one goes first, and a handler that was never added leaves
					// the loop with nothing changed.
					while (true)
					{
						_IBVIPStreamEvents_SinkHelper sinkHelper = (_IBVIPStreamEvents_SinkHelper)m_aEventSinkHelpers[index];
						// Delegate Equals compares target and method, so a new delegate built from
						// the same method on the same object matches one added earlier.
						if (sinkHelper.m_StreamConnectionStateChangedDelegate != null && sinkHelper.m_StreamConnectionStateChangedDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							// The cookie stored at add time tells the source which of its
							// connections to drop.
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							// Count covers helpers for every event, so the connection point is
							// kept while any other event still has a handler. Example: with three
							// helpers, count is 3 and only the matching entry goes; with one
							// helper, count is 1, the list becomes empty, both fields turn null,
							// and the next add calls Init again.
							if (count <= 1)
							{
								// Releases the runtime callable wrapper's reference to the
								// connection point only after its last cookie has been unadvised.
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
						// The index is advanced before the bound check. Example: with count 2 and
						// the match at index 1, the loop reads entry 0, moves to 1, matches and
						// breaks; with no match it stops after reading index 1.
						index++;
						if (index < count)
						{
							continue;
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Follows the same add and remove scheme, using the helper's SessionIdChanged field and
		/// the same shared connection point and list.
		/// </summary>
		public event _IBVIPStreamEvents_SessionIdChangedEventHandler SessionIdChanged
		{
			add
			{
				_IBVIPStreamEvents_SinkHelper sinkHelper = null;
				int dwCookie = 0;
				lock (this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					sinkHelper = new _IBVIPStreamEvents_SinkHelper();
					m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
					sinkHelper.m_dwCookie = dwCookie;
					sinkHelper.m_SessionIdChangedDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
			}
			remove
			{
				lock (this)
				{
					if (m_aEventSinkHelpers == null)
					{
						return;
					}
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					// An empty list that is not null remains only when Init succeeded but the
					// Advise that followed threw, because every path that removes the last entry
					// also nulls the list.
					if (count == 0)
					{
						return;
					}
					while (true)
					{
						_IBVIPStreamEvents_SinkHelper sinkHelper = (_IBVIPStreamEvents_SinkHelper)m_aEventSinkHelpers[index];
						if (sinkHelper.m_SessionIdChangedDelegate != null && sinkHelper.m_SessionIdChangedDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
						index++;
						if (index < count)
						{
							continue;
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// A remove here matches only on this event's field, so helpers added for other events are
		/// never dropped by it, even when they hold the same delegate object.
		/// </summary>
		public event _IBVIPStreamEvents_PlaybackTimeChangedEventHandler PlaybackTimeChanged
		{
			add
			{
				_IBVIPStreamEvents_SinkHelper sinkHelper = null;
				int dwCookie = 0;
				lock (this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					sinkHelper = new _IBVIPStreamEvents_SinkHelper();
					m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
					sinkHelper.m_dwCookie = dwCookie;
					sinkHelper.m_PlaybackTimeChangedDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
			}
			remove
			{
				lock (this)
				{
					if (m_aEventSinkHelpers == null)
					{
						return;
					}
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (count == 0)
					{
						return;
					}
					while (true)
					{
						_IBVIPStreamEvents_SinkHelper sinkHelper = (_IBVIPStreamEvents_SinkHelper)m_aEventSinkHelpers[index];
						if (sinkHelper.m_PlaybackTimeChangedDelegate != null && sinkHelper.m_PlaybackTimeChangedDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
						index++;
						if (index < count)
						{
							continue;
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Handlers are kept apart per helper instead of in a delegate field on the provider; the
		/// helpers carry them.
		/// </summary>
		public event _IBVIPStreamEvents_StreamRecordingStoppedEventHandler StreamRecordingStopped
		{
			add
			{
				_IBVIPStreamEvents_SinkHelper sinkHelper = null;
				int dwCookie = 0;
				lock (this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					sinkHelper = new _IBVIPStreamEvents_SinkHelper();
					m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
					sinkHelper.m_dwCookie = dwCookie;
					sinkHelper.m_StreamRecordingStoppedDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
			}
			remove
			{
				lock (this)
				{
					if (m_aEventSinkHelpers == null)
					{
						return;
					}
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (count == 0)
					{
						return;
					}
					while (true)
					{
						_IBVIPStreamEvents_SinkHelper sinkHelper = (_IBVIPStreamEvents_SinkHelper)m_aEventSinkHelpers[index];
						if (sinkHelper.m_StreamRecordingStoppedDelegate != null && sinkHelper.m_StreamRecordingStoppedDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
						index++;
						if (index < count)
						{
							continue;
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Adding null still advises a new helper with a null field. A remove never matches a null
		/// field, so that helper stays until Dispose or the finalizer unadvises it.
		/// </summary>
		public event _IBVIPStreamEvents_StreamRecordingProgressChangedEventHandler StreamRecordingProgressChanged
		{
			add
			{
				_IBVIPStreamEvents_SinkHelper sinkHelper = null;
				int dwCookie = 0;
				lock (this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					sinkHelper = new _IBVIPStreamEvents_SinkHelper();
					m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
					sinkHelper.m_dwCookie = dwCookie;
					sinkHelper.m_StreamRecordingProgressChangedDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
			}
			remove
			{
				lock (this)
				{
					if (m_aEventSinkHelpers == null)
					{
						return;
					}
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (count == 0)
					{
						return;
					}
					while (true)
					{
						_IBVIPStreamEvents_SinkHelper sinkHelper = (_IBVIPStreamEvents_SinkHelper)m_aEventSinkHelpers[index];
						if (sinkHelper.m_StreamRecordingProgressChangedDelegate != null && sinkHelper.m_StreamRecordingProgressChangedDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
						index++;
						if (index < count)
						{
							continue;
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// A remove with null as the value matches nothing, since Equals is only called on non-null
		/// stored delegates and returns false for null.
		/// </summary>
		public event _IBVIPStreamEvents_NewMediaFileCreatedEventHandler NewMediaFileCreated
		{
			add
			{
				_IBVIPStreamEvents_SinkHelper sinkHelper = null;
				int dwCookie = 0;
				lock (this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					sinkHelper = new _IBVIPStreamEvents_SinkHelper();
					m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
					sinkHelper.m_dwCookie = dwCookie;
					sinkHelper.m_NewMediaFileCreatedDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
			}
			remove
			{
				lock (this)
				{
					if (m_aEventSinkHelpers == null)
					{
						return;
					}
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (count == 0)
					{
						return;
					}
					while (true)
					{
						_IBVIPStreamEvents_SinkHelper sinkHelper = (_IBVIPStreamEvents_SinkHelper)m_aEventSinkHelpers[index];
						if (sinkHelper.m_NewMediaFileCreatedDelegate != null && sinkHelper.m_NewMediaFileCreatedDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
						index++;
						if (index < count)
						{
							continue;
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// The lock is taken on the provider object itself, the same monitor every accessor and the
		/// finalizer use.
		/// </summary>
		public event _IBVIPStreamEvents_SliceEndReachedEventHandler SliceEndReached
		{
			add
			{
				_IBVIPStreamEvents_SinkHelper sinkHelper = null;
				int dwCookie = 0;
				lock (this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					sinkHelper = new _IBVIPStreamEvents_SinkHelper();
					m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
					sinkHelper.m_dwCookie = dwCookie;
					sinkHelper.m_SliceEndReachedDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
			}
			remove
			{
				lock (this)
				{
					if (m_aEventSinkHelpers == null)
					{
						return;
					}
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (count == 0)
					{
						return;
					}
					while (true)
					{
						_IBVIPStreamEvents_SinkHelper sinkHelper = (_IBVIPStreamEvents_SinkHelper)m_aEventSinkHelpers[index];
						if (sinkHelper.m_SliceEndReachedDelegate != null && sinkHelper.m_SliceEndReachedDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
						index++;
						if (index < count)
						{
							continue;
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Same scheme, with the handler kept in the helper's SearchResultAvailable field.
		/// </summary>
		public event _IBVIPStreamEvents_SearchResultAvailableEventHandler SearchResultAvailable
		{
			add
			{
				_IBVIPStreamEvents_SinkHelper sinkHelper = null;
				int dwCookie = 0;
				lock (this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					sinkHelper = new _IBVIPStreamEvents_SinkHelper();
					m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
					sinkHelper.m_dwCookie = dwCookie;
					sinkHelper.m_SearchResultAvailableDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
			}
			remove
			{
				lock (this)
				{
					if (m_aEventSinkHelpers == null)
					{
						return;
					}
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (count == 0)
					{
						return;
					}
					while (true)
					{
						_IBVIPStreamEvents_SinkHelper sinkHelper = (_IBVIPStreamEvents_SinkHelper)m_aEventSinkHelpers[index];
						if (sinkHelper.m_SearchResultAvailableDelegate != null && sinkHelper.m_SearchResultAvailableDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
						index++;
						if (index < count)
						{
							continue;
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Only one connection point is held at a time, so each cookie is handed back to the
		/// connection point that issued it.
		/// </summary>
		public event _IBVIPStreamEvents_SearchProgressChangedEventHandler SearchProgressChanged
		{
			add
			{
				_IBVIPStreamEvents_SinkHelper sinkHelper = null;
				int dwCookie = 0;
				lock (this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					sinkHelper = new _IBVIPStreamEvents_SinkHelper();
					m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
					sinkHelper.m_dwCookie = dwCookie;
					sinkHelper.m_SearchProgressChangedDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
			}
			remove
			{
				lock (this)
				{
					if (m_aEventSinkHelpers == null)
					{
						return;
					}
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (count == 0)
					{
						return;
					}
					while (true)
					{
						_IBVIPStreamEvents_SinkHelper sinkHelper = (_IBVIPStreamEvents_SinkHelper)m_aEventSinkHelpers[index];
						if (sinkHelper.m_SearchProgressChangedDelegate != null && sinkHelper.m_SearchProgressChangedDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
						index++;
						if (index < count)
						{
							continue;
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Same scheme, with the handler kept in the helper's VcaConfigStateChanged field.
		/// </summary>
		public event _IBVIPStreamEvents_VcaConfigStateChangedEventHandler VcaConfigStateChanged
		{
			add
			{
				_IBVIPStreamEvents_SinkHelper sinkHelper = null;
				int dwCookie = 0;
				lock (this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					sinkHelper = new _IBVIPStreamEvents_SinkHelper();
					m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
					sinkHelper.m_dwCookie = dwCookie;
					sinkHelper.m_VcaConfigStateChangedDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
			}
			remove
			{
				lock (this)
				{
					if (m_aEventSinkHelpers == null)
					{
						return;
					}
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (count == 0)
					{
						return;
					}
					while (true)
					{
						_IBVIPStreamEvents_SinkHelper sinkHelper = (_IBVIPStreamEvents_SinkHelper)m_aEventSinkHelpers[index];
						if (sinkHelper.m_VcaConfigStateChangedDelegate != null && sinkHelper.m_VcaConfigStateChangedDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
						index++;
						if (index < count)
						{
							continue;
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Same scheme, with the handler kept in the helper's VideoFrameSEITimeChanged field.
		/// </summary>
		public event _IBVIPStreamEvents_VideoFrameSEITimeChangedEventHandler VideoFrameSEITimeChanged
		{
			add
			{
				_IBVIPStreamEvents_SinkHelper sinkHelper = null;
				int dwCookie = 0;
				lock (this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					sinkHelper = new _IBVIPStreamEvents_SinkHelper();
					m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
					sinkHelper.m_dwCookie = dwCookie;
					sinkHelper.m_VideoFrameSEITimeChangedDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
			}
			remove
			{
				lock (this)
				{
					if (m_aEventSinkHelpers == null)
					{
						return;
					}
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (count == 0)
					{
						return;
					}
					while (true)
					{
						_IBVIPStreamEvents_SinkHelper sinkHelper = (_IBVIPStreamEvents_SinkHelper)m_aEventSinkHelpers[index];
						if (sinkHelper.m_VideoFrameSEITimeChangedDelegate != null && sinkHelper.m_VideoFrameSEITimeChangedDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
						index++;
						if (index < count)
						{
							continue;
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Same scheme, with the handler kept in the helper's ViewTypeChanged field.
		/// </summary>
		public event _IBVIPStreamEvents_ViewTypeChangedEventHandler ViewTypeChanged
		{
			add
			{
				_IBVIPStreamEvents_SinkHelper sinkHelper = null;
				int dwCookie = 0;
				lock (this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					sinkHelper = new _IBVIPStreamEvents_SinkHelper();
					m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
					sinkHelper.m_dwCookie = dwCookie;
					sinkHelper.m_ViewTypeChangedDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
			}
			remove
			{
				lock (this)
				{
					if (m_aEventSinkHelpers == null)
					{
						return;
					}
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (count == 0)
					{
						return;
					}
					while (true)
					{
						_IBVIPStreamEvents_SinkHelper sinkHelper = (_IBVIPStreamEvents_SinkHelper)m_aEventSinkHelpers[index];
						if (sinkHelper.m_ViewTypeChangedDelegate != null && sinkHelper.m_ViewTypeChangedDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
						index++;
						if (index < count)
						{
							continue;
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Same scheme, with the handler kept in the helper's FirstFrameReceived field.
		/// </summary>
		public event _IBVIPStreamEvents_FirstFrameReceivedEventHandler FirstFrameReceived
		{
			add
			{
				_IBVIPStreamEvents_SinkHelper sinkHelper = null;
				int dwCookie = 0;
				lock (this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					sinkHelper = new _IBVIPStreamEvents_SinkHelper();
					m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
					sinkHelper.m_dwCookie = dwCookie;
					sinkHelper.m_FirstFrameReceivedDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
			}
			remove
			{
				lock (this)
				{
					if (m_aEventSinkHelpers == null)
					{
						return;
					}
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (count == 0)
					{
						return;
					}
					while (true)
					{
						_IBVIPStreamEvents_SinkHelper sinkHelper = (_IBVIPStreamEvents_SinkHelper)m_aEventSinkHelpers[index];
						if (sinkHelper.m_FirstFrameReceivedDelegate != null && sinkHelper.m_FirstFrameReceivedDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
						index++;
						if (index < count)
						{
							continue;
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Same scheme, with the handler kept in the helper's MouseAction field.
		/// </summary>
		public event _IBVIPStreamEvents_MouseActionEventHandler MouseAction
		{
			add
			{
				_IBVIPStreamEvents_SinkHelper sinkHelper = null;
				int dwCookie = 0;
				lock (this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					sinkHelper = new _IBVIPStreamEvents_SinkHelper();
					m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
					sinkHelper.m_dwCookie = dwCookie;
					sinkHelper.m_MouseActionDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
			}
			remove
			{
				lock (this)
				{
					if (m_aEventSinkHelpers == null)
					{
						return;
					}
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (count == 0)
					{
						return;
					}
					while (true)
					{
						_IBVIPStreamEvents_SinkHelper sinkHelper = (_IBVIPStreamEvents_SinkHelper)m_aEventSinkHelpers[index];
						if (sinkHelper.m_MouseActionDelegate != null && sinkHelper.m_MouseActionDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
						index++;
						if (index < count)
						{
							continue;
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Same scheme, with the handler kept in the helper's VideoStatusChanged field.
		/// </summary>
		public event _IBVIPStreamEvents_VideoStatusChangedEventHandler VideoStatusChanged
		{
			add
			{
				_IBVIPStreamEvents_SinkHelper sinkHelper = null;
				int dwCookie = 0;
				lock (this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					sinkHelper = new _IBVIPStreamEvents_SinkHelper();
					m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
					sinkHelper.m_dwCookie = dwCookie;
					sinkHelper.m_VideoStatusChangedDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
			}
			remove
			{
				lock (this)
				{
					if (m_aEventSinkHelpers == null)
					{
						return;
					}
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (count == 0)
					{
						return;
					}
					while (true)
					{
						_IBVIPStreamEvents_SinkHelper sinkHelper = (_IBVIPStreamEvents_SinkHelper)m_aEventSinkHelpers[index];
						if (sinkHelper.m_VideoStatusChangedDelegate != null && sinkHelper.m_VideoStatusChangedDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
						index++;
						if (index < count)
						{
							continue;
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Same scheme, with the handler kept in the helper's FileNameChanged field.
		/// </summary>
		public event _IBVIPStreamEvents_FileNameChangedEventHandler FileNameChanged
		{
			add
			{
				_IBVIPStreamEvents_SinkHelper sinkHelper = null;
				int dwCookie = 0;
				lock (this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					sinkHelper = new _IBVIPStreamEvents_SinkHelper();
					m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
					sinkHelper.m_dwCookie = dwCookie;
					sinkHelper.m_FileNameChangedDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
			}
			remove
			{
				lock (this)
				{
					if (m_aEventSinkHelpers == null)
					{
						return;
					}
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (count == 0)
					{
						return;
					}
					while (true)
					{
						_IBVIPStreamEvents_SinkHelper sinkHelper = (_IBVIPStreamEvents_SinkHelper)m_aEventSinkHelpers[index];
						if (sinkHelper.m_FileNameChangedDelegate != null && sinkHelper.m_FileNameChangedDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
						index++;
						if (index < count)
						{
							continue;
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// No connection is made here; that waits for the first add. The cast throws
		/// InvalidCastException at construction when the object does not implement
		/// IConnectionPointContainer, while null passes and is stored as a dead target.
		/// </summary>
		public _IBVIPStreamEvents_EventProvider(object pContainer)
		{
			m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)pContainer, false);
		}

		public void Dispose()
		{
			// Runs the finalizer body through reflection, so every remaining sink is unadvised now
			// rather than whenever the collector gets to it. A second call finds the connection
			// point null and does nothing.
			this.GetType().GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
			// Stops the collector from running the same body again after Dispose has already done
			// it.
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Unadvises every sink still attached and releases the connection point, leaving the
		/// provider as the last remove does. Dispose runs it at once, the collector otherwise.
		/// </summary>
		~_IBVIPStreamEvents_EventProvider()
		{
			// Taken so the cleanup cannot interleave with an add or remove running on another
			// thread.
			lock (this)
			{
				try
				{
					// Null means no add ever succeeded or the last remove already cleaned up, so
					// there is nothing to unadvise.
					if (this.m_ConnectionPoint != null)
					{
						// Unadvises every helper still in the list, whichever event it serves,
						// using the cookie each one got from Advise.
						for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++)
						{
							this.m_ConnectionPoint.Unadvise(((_IBVIPStreamEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
						}
						// Released only after the loop, because each Unadvise call above goes
						// through this same connection point.
						Marshal.ReleaseComObject(this.m_ConnectionPoint);
						this.m_ConnectionPoint = null;
						// Leaves both fields null, the same state as before the first add, so a
						// later add would look the connection point up again.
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
