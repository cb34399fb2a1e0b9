/*
 * Exposes sixteen .NET events that are all fed by one COM connection point, found on a container
 * object held only through a weak reference. Each subscription creates its own sink helper,
 * advises it on the connection point, and stores the returned cookie and the handler in that
 * helper. Helpers for every event share one list. The connection point is looked up on the first
 * add and released when the last helper of any event is removed; the next add after that looks it
 * up again. Dispose and the finalizer unadvise whatever helpers remain, and every add, remove and
 * finalizer run holds the lock on the instance.
 */
namespace EvleDex {
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Collections;
    using System.Security.Permissions;

    internal sealed partial class _IBVIPStreamHandlerEvents_EventProvider : _IBVIPStreamHandlerEvents_Event, IDisposable {

        /// <summary>
        /// Set once by the constructor. Because the reference is weak, the provider does not keep
        /// the COM source alive. Init reads Target, so the container must still be reachable when
        /// the first handler is added.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// One list for the helpers of all sixteen events, in the order they were added. It is null
        /// before the first add and again after the last remove; whenever m_ConnectionPoint is
        /// non-null, this list is non-null too.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null until the first add and again after the last remove. The add accessors use null
        /// here as the signal to call Init, and the finalizer uses it to decide whether anything is
        /// left to unadvise.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint = null;

        /// <summary>
        /// Finds the connection point for the outgoing interface and starts an empty helper list.
        /// The add accessors call it under the lock whenever m_ConnectionPoint is null, which
        /// covers the first subscription and any subscription made after the last one was removed.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;

            // The 16-byte table builds the IID of the event interface whose connection point is
            // requested. FindConnectionPoint takes it by ref, so it must be a local variable.
            Guid g = new Guid(new Byte[] { 131, 127, 168, 21, 198, 243, 171, 78, 165, 162, 133, 15, 183, 156, 185, 84 });
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref g, out pCP);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pCP;

            // A fresh list is made on every Init, so helpers from an earlier round, already
            // unadvised and dropped, never carry over into the new connection point.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Each add produces a separate COM subscription, even for a handler that is already
        /// attached. Every accessor of the other fifteen events below follows this same pattern;
        /// only the helper field that receives the delegate differs.
        /// </summary>
        public event _IBVIPStreamHandlerEvents_StreamConnectionStateChanged2EventHandler StreamConnectionStateChanged2
        {
        add
        {
            // The lock makes the null check, Init and the list update one step, so two concurrent
            // first adds cannot both run Init and leave one connection point unreleased.
            lock(this)
            {
                // Lazily looks up the connection point on the first subscription, or again after a
                // remove has released it. Worked order: add A runs Init; add B reuses the
                // connection point; removing both releases it; add C runs Init again.
                if (m_ConnectionPoint == null)
                    Init();

                // One helper per subscription, so each holds exactly one cookie and one non-null
                // delegate field. The remove accessors rely on that by checking only their own
                // event's field.
                _IBVIPStreamHandlerEvents_SinkHelper helper = new _IBVIPStreamHandlerEvents_SinkHelper();
                int cookie = 0;
                // Advise registers the helper as a sink and hands back the cookie that Unadvise
                // later needs to end this one subscription. If Advise throws, the helper is never
                // added to the list.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only this event's delegate field is set; all the helper's other event fields
                // stay null, which is what lets removes for other events skip it.
                helper.m_StreamConnectionStateChanged2Delegate = value;

                // The helper is kept in the list so the cookie survives for remove and the
                // finalizer, and so the list count reflects all live subscriptions across every
                // event.
                m_aEventSinkHelpers.Add(helper);
            }
        }
        
        remove
        {
            lock(this)
            {
                // A null list means nothing is subscribed, either before any add or after the last
                // remove, so removing then does nothing. A handler that is not found is likewise
                // ignored.
                if (m_aEventSinkHelpers != null)
                {
                    // The count covers helpers of every event, not just this one, so the release
                    // below happens only when no subscription of any event remains.
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IBVIPStreamHandlerEvents_SinkHelper helper = (_IBVIPStreamHandlerEvents_SinkHelper) m_aEventSinkHelpers[i];
                        // Helpers belonging to other events have a null field here and are
                        // skipped. Delegate Equals compares target and method, so a new delegate
                        // built from the same method on the same object matches the one that was
                        // added.
                        if ((helper.m_StreamConnectionStateChanged2Delegate != null) && (helper.m_StreamConnectionStateChanged2Delegate.Equals(value) == true))
                        {
                            // The helper leaves the list before Unadvise is called. The helper
                            // object is still held by the local variable, so its cookie can still
                            // be read.
                            m_aEventSinkHelpers.RemoveAt(i);
                            // The cookie is the one Advise returned for this helper alone, so only
                            // this subscription ends; other helpers stay advised.
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                            // count was read before RemoveAt, so count == 1 means the removed helper
                            // was the last one. The connection point is released only when no sink
                            // remains advised on it.
                            if (count == 1)
                            {
                                // Releases the runtime callable wrapper for the connection point.
                                // Once it is nulled, the next add must call Init to obtain it
                                // again.
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                // Resetting the list to null puts the provider back in its
                                // pre-subscription state, so both fields are null together.
                                m_aEventSinkHelpers = null;
                            }

                            // Stopping after the first match keeps the loop bound valid, because
                            // count is stale once RemoveAt has run. It also means a handler added
                            // twice must be removed twice, since each add made its own sink.
                            break;
                        }
                    }
                }
            }
        }
        }

        /// <summary>
        /// Same add and remove pattern as the first event, writing and matching
        /// m_SessionIdChanged2Delegate instead.
        /// </summary>
        public event _IBVIPStreamHandlerEvents_SessionIdChanged2EventHandler SessionIdChanged2
        {
        add
        {
            lock(this)
            {
                // Any event's add can be the first one, so each accessor carries its own lazy Init
                // check rather than relying on another event having subscribed.
                if (m_ConnectionPoint == null)
                    Init();

                _IBVIPStreamHandlerEvents_SinkHelper helper = new _IBVIPStreamHandlerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Stored after Advise has supplied the cookie, in the same order as every other
                // add accessor.
                helper.m_SessionIdChanged2Delegate = value;

                m_aEventSinkHelpers.Add(helper);
            }
        }
        
        remove
        {
            lock(this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    // Example: with one SessionIdChanged2 helper and one MouseAction2 helper in
                    // the list, count is 2. Removing the SessionIdChanged2 handler unadvises it
                    // but keeps the connection point for MouseAction2.
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IBVIPStreamHandlerEvents_SinkHelper helper = (_IBVIPStreamHandlerEvents_SinkHelper) m_aEventSinkHelpers[i];
                        if ((helper.m_SessionIdChanged2Delegate != null) && (helper.m_SessionIdChanged2Delegate.Equals(value) == true))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                            // Example: a single PlaybackTimeChanged2 helper gives count 1.
                            // Removing it empties the list, so the connection point is released.
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }
        }

        /// <summary>
        /// Handlers for this event are kept in m_PlaybackTimeChanged2Delegate on their own helpers,
        /// sharing the list and connection point with every other event.
        /// </summary>
        public event _IBVIPStreamHandlerEvents_PlaybackTimeChanged2EventHandler PlaybackTimeChanged2
        {
        add
        {
            lock(this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                _IBVIPStreamHandlerEvents_SinkHelper helper = new _IBVIPStreamHandlerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_PlaybackTimeChanged2Delegate = value;

                m_aEventSinkHelpers.Add(helper);
            }
        }
        
        remove
        {
            lock(this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IBVIPStreamHandlerEvents_SinkHelper helper = (_IBVIPStreamHandlerEvents_SinkHelper) m_aEventSinkHelpers[i];
                        // A delegate that was never added, or was already removed, finds no match;
                        // the loop ends at count and nothing changes.
                        if ((helper.m_PlaybackTimeChanged2Delegate != null) && (helper.m_PlaybackTimeChanged2Delegate.Equals(value) == true))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }
        }

        /// <summary>
        /// Same lifecycle as the other events. The shared connection point stays open as long as
        /// any handler of any event is attached.
        /// </summary>
        public event _IBVIPStreamHandlerEvents_StreamRecordingStopped2EventHandler StreamRecordingStopped2
        {
        add
        {
            lock(this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                _IBVIPStreamHandlerEvents_SinkHelper helper = new _IBVIPStreamHandlerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_StreamRecordingStopped2Delegate = value;

                m_aEventSinkHelpers.Add(helper);
            }
        }
        
        remove
        {
            lock(this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IBVIPStreamHandlerEvents_SinkHelper helper = (_IBVIPStreamHandlerEvents_SinkHelper) m_aEventSinkHelpers[i];
                        // Matching checks only m_StreamRecordingStopped2Delegate, so a helper
                        // created for another event is never removed through this accessor.
                        if ((helper.m_StreamRecordingStopped2Delegate != null) && (helper.m_StreamRecordingStopped2Delegate.Equals(value) == true))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }
        }

        /// <summary>
        /// Follows the shared add and remove pattern; each add is a separate Advise call returning
        /// its own cookie.
        /// </summary>
        public event _IBVIPStreamHandlerEvents_StreamRecordingProgressChanged2EventHandler StreamRecordingProgressChanged2
        {
        add
        {
            lock(this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                _IBVIPStreamHandlerEvents_SinkHelper helper = new _IBVIPStreamHandlerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_StreamRecordingProgressChanged2Delegate = value;

                m_aEventSinkHelpers.Add(helper);
            }
        }
        
        remove
        {
            lock(this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    // The loop stops at the first match. If the same handler was added several
                    // times, each remove unadvises one of those helpers, earliest added first.
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IBVIPStreamHandlerEvents_SinkHelper helper = (_IBVIPStreamHandlerEvents_SinkHelper) m_aEventSinkHelpers[i];
                        if ((helper.m_StreamRecordingProgressChanged2Delegate != null) && (helper.m_StreamRecordingProgressChanged2Delegate.Equals(value) == true))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }
        }

        /// <summary>
        /// Shares the single connection point and helper list with the other fifteen events.
        /// </summary>
        public event _IBVIPStreamHandlerEvents_NewMediaFileCreated2EventHandler NewMediaFileCreated2
        {
        add
        {
            lock(this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                _IBVIPStreamHandlerEvents_SinkHelper helper = new _IBVIPStreamHandlerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_NewMediaFileCreated2Delegate = value;

                m_aEventSinkHelpers.Add(helper);
            }
        }
        
        remove
        {
            lock(this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IBVIPStreamHandlerEvents_SinkHelper helper = (_IBVIPStreamHandlerEvents_SinkHelper) m_aEventSinkHelpers[i];
                        if ((helper.m_NewMediaFileCreated2Delegate != null) && (helper.m_NewMediaFileCreated2Delegate.Equals(value) == true))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                            // Count was read before RemoveAt, so 1 here means the list has just
                            // become empty.
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }
        }

        /// <summary>
        /// Same pattern; the subscription lives in m_SliceEndReached2Delegate of its own helper.
        /// </summary>
        public event _IBVIPStreamHandlerEvents_SliceEndReached2EventHandler SliceEndReached2
        {
        add
        {
            lock(this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                _IBVIPStreamHandlerEvents_SinkHelper helper = new _IBVIPStreamHandlerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_SliceEndReached2Delegate = value;

                m_aEventSinkHelpers.Add(helper);
            }
        }
        
        remove
        {
            lock(this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IBVIPStreamHandlerEvents_SinkHelper helper = (_IBVIPStreamHandlerEvents_SinkHelper) m_aEventSinkHelpers[i];
                        if ((helper.m_SliceEndReached2Delegate != null) && (helper.m_SliceEndReached2Delegate.Equals(value) == true))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                            // When count was 1, the list is now empty, so the connection point is
                            // released and both fields are nulled.
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }
        }

        /// <summary>
        /// Same pattern; the handler is stored in m_SearchResultAvailable2Delegate.
        /// </summary>
        public event _IBVIPStreamHandlerEvents_SearchResultAvailable2EventHandler SearchResultAvailable2
        {
        add
        {
            lock(this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                _IBVIPStreamHandlerEvents_SinkHelper helper = new _IBVIPStreamHandlerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_SearchResultAvailable2Delegate = value;

                m_aEventSinkHelpers.Add(helper);
            }
        }
        
        remove
        {
            lock(this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    // Example: three helpers in the list give count 3. A match at index 0 is
                    // removed and the loop breaks, so the stale bound of 3 is never used against
                    // the two remaining entries.
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IBVIPStreamHandlerEvents_SinkHelper helper = (_IBVIPStreamHandlerEvents_SinkHelper) m_aEventSinkHelpers[i];
                        if ((helper.m_SearchResultAvailable2Delegate != null) && (helper.m_SearchResultAvailable2Delegate.Equals(value) == true))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }
        }

        /// <summary>
        /// Same pattern; the handler is stored in m_SearchProgressChanged2Delegate.
        /// </summary>
        public event _IBVIPStreamHandlerEvents_SearchProgressChanged2EventHandler SearchProgressChanged2
        {
        add
        {
            lock(this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                _IBVIPStreamHandlerEvents_SinkHelper helper = new _IBVIPStreamHandlerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_SearchProgressChanged2Delegate = value;

                m_aEventSinkHelpers.Add(helper);
            }
        }
        
        remove
        {
            lock(this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IBVIPStreamHandlerEvents_SinkHelper helper = (_IBVIPStreamHandlerEvents_SinkHelper) m_aEventSinkHelpers[i];
                        if ((helper.m_SearchProgressChanged2Delegate != null) && (helper.m_SearchProgressChanged2Delegate.Equals(value) == true))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }
        }

        /// <summary>
        /// Same pattern; the handler is stored in m_VcaConfigStateChanged2Delegate.
        /// </summary>
        public event _IBVIPStreamHandlerEvents_VcaConfigStateChanged2EventHandler VcaConfigStateChanged2
        {
        add
        {
            lock(this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                _IBVIPStreamHandlerEvents_SinkHelper helper = new _IBVIPStreamHandlerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_VcaConfigStateChanged2Delegate = value;

                m_aEventSinkHelpers.Add(helper);
            }
        }
        
        remove
        {
            lock(this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IBVIPStreamHandlerEvents_SinkHelper helper = (_IBVIPStreamHandlerEvents_SinkHelper) m_aEventSinkHelpers[i];
                        if ((helper.m_VcaConfigStateChanged2Delegate != null) && (helper.m_VcaConfigStateChanged2Delegate.Equals(value) == true))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }
        }

        /// <summary>
        /// Same pattern; the handler is stored in m_VideoFrameSEITimeChanged2Delegate.
        /// </summary>
        public event _IBVIPStreamHandlerEvents_VideoFrameSEITimeChanged2EventHandler VideoFrameSEITimeChanged2
        {
        add
        {
            lock(this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                _IBVIPStreamHandlerEvents_SinkHelper helper = new _IBVIPStreamHandlerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_VideoFrameSEITimeChanged2Delegate = value;

                m_aEventSinkHelpers.Add(helper);
            }
        }
        
        remove
        {
            lock(this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IBVIPStreamHandlerEvents_SinkHelper helper = (_IBVIPStreamHandlerEvents_SinkHelper) m_aEventSinkHelpers[i];
                        if ((helper.m_VideoFrameSEITimeChanged2Delegate != null) && (helper.m_VideoFrameSEITimeChanged2Delegate.Equals(value) == true))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }
        }

        /// <summary>
        /// Same pattern; the handler is stored in m_ViewTypeChanged2Delegate.
        /// </summary>
        public event _IBVIPStreamHandlerEvents_ViewTypeChanged2EventHandler ViewTypeChanged2
        {
        add
        {
            lock(this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                _IBVIPStreamHandlerEvents_SinkHelper helper = new _IBVIPStreamHandlerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_ViewTypeChanged2Delegate = value;

                m_aEventSinkHelpers.Add(helper);
            }
        }
        
        remove
        {
            lock(this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IBVIPStreamHandlerEvents_SinkHelper helper = (_IBVIPStreamHandlerEvents_SinkHelper) m_aEventSinkHelpers[i];
                        if ((helper.m_ViewTypeChanged2Delegate != null) && (helper.m_ViewTypeChanged2Delegate.Equals(value) == true))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }
        }

        /// <summary>
        /// Same pattern; the handler is stored in m_FirstFrameReceived2Delegate.
        /// </summary>
        public event _IBVIPStreamHandlerEvents_FirstFrameReceived2EventHandler FirstFrameReceived2
        {
        add
        {
            lock(this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                _IBVIPStreamHandlerEvents_SinkHelper helper = new _IBVIPStreamHandlerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_FirstFrameReceived2Delegate = value;

                m_aEventSinkHelpers.Add(helper);
            }
        }
        
        remove
        {
            lock(this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IBVIPStreamHandlerEvents_SinkHelper helper = (_IBVIPStreamHandlerEvents_SinkHelper) m_aEventSinkHelpers[i];
                        if ((helper.m_FirstFrameReceived2Delegate != null) && (helper.m_FirstFrameReceived2Delegate.Equals(value) == true))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }
        }

        /// <summary>
        /// Same pattern; the handler is stored in m_MouseAction2Delegate.
        /// </summary>
        public event _IBVIPStreamHandlerEvents_MouseAction2EventHandler MouseAction2
        {
        add
        {
            lock(this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                _IBVIPStreamHandlerEvents_SinkHelper helper = new _IBVIPStreamHandlerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_MouseAction2Delegate = value;

                m_aEventSinkHelpers.Add(helper);
            }
        }
        
        remove
        {
            lock(this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IBVIPStreamHandlerEvents_SinkHelper helper = (_IBVIPStreamHandlerEvents_SinkHelper) m_aEventSinkHelpers[i];
                        if ((helper.m_MouseAction2Delegate != null) && (helper.m_MouseAction2Delegate.Equals(value) == true))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }
        }

        /// <summary>
        /// Same pattern; the handler is stored in m_VideoStatusChanged2Delegate.
        /// </summary>
        public event _IBVIPStreamHandlerEvents_VideoStatusChanged2EventHandler VideoStatusChanged2
        {
        add
        {
            lock(this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                _IBVIPStreamHandlerEvents_SinkHelper helper = new _IBVIPStreamHandlerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_VideoStatusChanged2Delegate = value;

                m_aEventSinkHelpers.Add(helper);
            }
        }
        
        remove
        {
            lock(this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IBVIPStreamHandlerEvents_SinkHelper helper = (_IBVIPStreamHandlerEvents_SinkHelper) m_aEventSinkHelpers[i];
                        if ((helper.m_VideoStatusChanged2Delegate != null) && (helper.m_VideoStatusChanged2Delegate.Equals(value) == true))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }
        }

        /// <summary>
        /// Last of the sixteen events, with the same add and remove pattern, storing the handler in
        /// m_FileNameChanged2Delegate.
        /// </summary>
        public event _IBVIPStreamHandlerEvents_FileNameChanged2EventHandler FileNameChanged2
        {
        add
        {
            lock(this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                _IBVIPStreamHandlerEvents_SinkHelper helper = new _IBVIPStreamHandlerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_FileNameChanged2Delegate = value;

                m_aEventSinkHelpers.Add(helper);
            }
        }
        
        remove
        {
            lock(this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IBVIPStreamHandlerEvents_SinkHelper helper = (_IBVIPStreamHandlerEvents_SinkHelper) m_aEventSinkHelpers[i];
                        if ((helper.m_FileNameChanged2Delegate != null) && (helper.m_FileNameChanged2Delegate.Equals(value) == true))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
        }
        }

        /// <summary>
        /// Only records the container. No connection point is looked up until a handler is added,
        /// so creating a provider that never gets a subscriber costs no COM calls.
        /// </summary>
        public _IBVIPStreamHandlerEvents_EventProvider(Object container)
        {
            // The cast runs here, so an object that is not an IConnectionPointContainer fails at
            // construction rather than at the first add. Passing false means the weak reference
            // stops tracking the container once it becomes eligible for finalization.
            m_wkConnectionPointContainer = new WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) container, false);
        }

        /// <summary>
        /// Runs the cleanup in the finalizer right away, on the caller's thread, then stops the
        /// collector from running it a second time.
        /// </summary>
        public void Dispose()
        {
            // Object.Finalize is fetched by reflection because C# code cannot call a finalizer
            // directly. The invoke uses virtual dispatch, so it runs this class's finalizer body.
            typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
            // Without this, the collector would run the finalizer again later. With both fields
            // already null, that second run would only skip the cleanup block.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Unadvises every sink still attached and releases the connection point, leaving the
        /// provider as the last remove does. Dispose runs it at once, the collector otherwise.
        /// </summary>
        ~_IBVIPStreamHandlerEvents_EventProvider()
        {
            // Takes the same lock as the add and remove accessors, so a Dispose call cannot
            // interleave with a subscription change.
            lock (this)
            {
                try
                {
                    // A null connection point means no helper is advised, so there is nothing to
                    // unadvise or release. This covers a provider that never had a handler, one
                    // whose last handler was removed, and a second run.
                    if (this.m_ConnectionPoint != null)
                    {
                        // Every remaining helper is unadvised, whatever event it belongs to; the
                        // list holds helpers of all sixteen events.
                        for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++)
                        {
                            // If any Unadvise throws, the loop stops and the catch below swallows
                            // the error, so the release and the nulling that follow are skipped
                            // for this run.
                            this.m_ConnectionPoint.Unadvise(((_IBVIPStreamHandlerEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
                        }
                        // Released only after all cookies have been unadvised, because Unadvise
                        // has to be called through this same connection point.
                        Marshal.ReleaseComObject(this.m_ConnectionPoint);
                        this.m_ConnectionPoint = null;
                        // Both fields end up null together, matching the state after the last
                        // remove, so another finalizer run, or any later remove, finds nothing to
                        // do.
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
