/*
 * Bridges COM connection-point events to .NET events. Each event provider holds a weak reference
 * to a COM connection-point container. When the first handler is added, it asks the container for
 * one connection point, then advises a new sink helper for every handler and keeps the helpers,
 * with their cookies, in a list. Sink helpers receive the COM callbacks and pass them to the one
 * delegate each holds. Removing the last handler releases the connection point, so the next add
 * starts over. Dispose and the finalizer share one teardown, and the accessors and teardown all
 * lock on the provider itself.
 */
namespace EvleDex
{


    internal sealed partial class _IOpenObjectTrackerEvents_EventProvider : _IOpenObjectTrackerEvents_Event, System.IDisposable
    {
#region IOpenObjectTrackerEvents


        /// <summary>
        /// All three events of this provider share one connection point and one helper list. Each
        /// add creates its own helper and its own COM connection, and sets only the delegate field
        /// for its event. Two handlers on different events therefore mean two Advise calls and two
        /// cookies in the same list.
        /// </summary>
        public event _IOpenObjectTrackerEvents_TrackModeChangedEventHandler TrackModeChanged
        {
        add
        {
            // Declared outside the try so both values are set under the lock and stored together
            // on the helper before it joins the list.
            _IOpenObjectTrackerEvents_SinkHelper sinkHelper;
            int cookie;
            // lockTaken lets the finally block call Exit only when Enter really acquired the
            // monitor, so a failure inside Enter never releases a lock that was not held.
            bool lockTaken = false;
            try
            {
                // Taking the monitor on this object makes add, remove and teardown mutually
                // exclusive, because all of them lock the same instance.
                System.Threading.Monitor.Enter((object)this, ref lockTaken);
                // The connection point is null before the first add and again after the last
                // remove or teardown. Init therefore runs each time the provider goes from zero
                // handlers to one.
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                // A fresh helper is made for every subscription, even when the same delegate is
                // added twice. Each one gets its own connection and cookie.
                sinkHelper = new _IOpenObjectTrackerEvents_SinkHelper();
                cookie = 0;
                // Advise registers the helper as a sink and returns the cookie that Unadvise needs
                // later. If Advise throws, the lines below do not run, so the list holds only
                // helpers that were advised.
                m_ConnectionPoint.Advise((object)sinkHelper, out cookie);
                // The cookie is stored on the helper because remove and teardown find the
                // connection to cut only through this field.
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_TrackModeChangedDelegate = value;
                // Helpers stay in add order, and remove scans from the front, so the earliest
                // matching subscription is removed first.
                m_aEventSinkHelpers.Add((object)sinkHelper);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit((object)this);
                }
            }
        }

        // Detaches at most one subscription per call: the first helper whose TrackModeChanged
        // delegate equals the given handler.
        remove
        {
            bool lockTaken = false;
            try
            {
                // Same monitor as add, so the list cannot change while it is being scanned here.
                System.Threading.Monitor.Enter((object)this, ref lockTaken);
                // The list is null before any add and after the last handler has gone. Removing a
                // handler in that state is a silent no-op.
                if (m_aEventSinkHelpers != null)
                {
                    // count is read before RemoveAt and is not refreshed, so below it still
                    // includes the matched helper. A count of 1 means the matched helper was the
                    // only one left.
                    int count = m_aEventSinkHelpers.Count;
                    int i = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _IOpenObjectTrackerEvents_SinkHelper sinkHelper = (_IOpenObjectTrackerEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // Helpers created for ObjectTracked or TrackStatusChanged were given
                            // no TrackModeChanged delegate by their add and are passed over.
                            // Delegate equality compares target and method, so a handler
                            // subscribed twice needs two removes.
                            if (sinkHelper.m_TrackModeChangedDelegate != null && sinkHelper.m_TrackModeChangedDelegate.Equals((object)value))
                            {
                                // The helper leaves the list before Unadvise, and the loop stops
                                // right after. The shifted indices after RemoveAt are never used.
                                m_aEventSinkHelpers.RemoveAt(i);
                                // The cookie saved at add time names exactly this helper's
                                // connection, leaving the others advised.
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // Example: with count 3, two helpers remain, so the connection
                                // point is kept for them. With count 1 the list is now empty, and
                                // execution falls through to release it.
                                if (count > 1)
                                {
                                    break;
                                }
                                // Releasing the wrapper and nulling both fields puts the provider
                                // back in its starting state, so the next add calls Init and asks
                                // the container again.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject((object)m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                            // Reached only when helper i did not match. If no helper matches, the
                            // loop ends after count steps and nothing changes.
                            i++;
                        }
                        while (i < count);
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit((object)this);
                }
            }
        }
        }

        /// <summary>
        /// Same add and remove scheme as TrackModeChanged. Helpers made here carry only the
        /// ObjectTracked delegate and share the list and connection point with the other two
        /// events.
        /// </summary>
        public event _IOpenObjectTrackerEvents_ObjectTrackedEventHandler ObjectTracked
        {
        add
        {
            _IOpenObjectTrackerEvents_SinkHelper sinkHelper;
            int cookie;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref lockTaken);
                // A provider that already has a connection point for another event reuses it. Init
                // is skipped, and only a new Advise is made.
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                sinkHelper = new _IOpenObjectTrackerEvents_SinkHelper();
                cookie = 0;
                // The new helper gets its own cookie even if a helper for another event is already
                // advised on the same connection point.
                m_ConnectionPoint.Advise((object)sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_ObjectTrackedDelegate = value;
                m_aEventSinkHelpers.Add((object)sinkHelper);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit((object)this);
                }
            }
        }

        remove
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref lockTaken);
                // A null list means no connection exists, so there is nothing to unadvise for this
                // handler.
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int i = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _IOpenObjectTrackerEvents_SinkHelper sinkHelper = (_IOpenObjectTrackerEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // Only helpers added through ObjectTracked have this field set, so
                            // handlers of the other two events never match here.
                            if (sinkHelper.m_ObjectTrackedDelegate != null && sinkHelper.m_ObjectTrackedDelegate.Equals((object)value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // Any remaining helpers may belong to any of the three events. The
                                // connection point survives as long as at least one of them is
                                // left.
                                if (count > 1)
                                {
                                    break;
                                }
                                // Reached only when the matched helper was the sole entry, so no
                                // other cookie still depends on this connection point.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject((object)m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                            i++;
                        }
                        while (i < count);
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit((object)this);
                }
            }
        }
        }

        /// <summary>
        /// Third event on the shared connection point. Add and remove follow the same steps as the
        /// other two, using the TrackStatusChanged delegate field.
        /// </summary>
        public event _IOpenObjectTrackerEvents_TrackStatusChangedEventHandler TrackStatusChanged
        {
        add
        {
            _IOpenObjectTrackerEvents_SinkHelper sinkHelper;
            int cookie;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref lockTaken);
                // Init runs under the monitor, so two threads adding their first handlers at once
                // cannot both create a connection point.
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                sinkHelper = new _IOpenObjectTrackerEvents_SinkHelper();
                cookie = 0;
                // Advise runs before the helper is listed. A failed Advise leaves the list as it
                // was, with no entry that has an unused cookie.
                m_ConnectionPoint.Advise((object)sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_TrackStatusChangedDelegate = value;
                m_aEventSinkHelpers.Add((object)sinkHelper);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit((object)this);
                }
            }
        }

        remove
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref lockTaken);
                // Guards the scan for a provider that has no handlers or has been torn down.
                // Teardown also nulls this list.
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int i = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _IOpenObjectTrackerEvents_SinkHelper sinkHelper = (_IOpenObjectTrackerEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // Matching is by delegate equality, not by identity. An equal delegate
                            // built anew still removes the subscription.
                            if (sinkHelper.m_TrackStatusChangedDelegate != null && sinkHelper.m_TrackStatusChangedDelegate.Equals((object)value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // count counts helpers of all three events, so removing the last
                                // TrackStatusChanged handler keeps the connection point if any
                                // handler of another event remains.
                                if (count > 1)
                                {
                                    break;
                                }
                                // Same release path as in the other removes. After it,
                                // m_ConnectionPoint and m_aEventSinkHelpers are null together.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject((object)m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                            i++;
                        }
                        while (i < count);
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit((object)this);
                }
            }
        }
        }

#endregion

        /// <summary>
        /// The argument is cast to IConnectionPointContainer right away, so an object without that
        /// interface fails here rather than at the first add. The weak reference does not track
        /// resurrection and does not keep the container alive.
        /// </summary>
        public _IOpenObjectTrackerEvents_EventProvider(object connectionPointContainer)
        {
            m_wkConnectionPointContainer = new System.WeakReference((object)(System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)connectionPointContainer, false);
        }

        /// <summary>
        /// Runs the finalizer body by looking up the non-public Finalize method through reflection
        /// and invoking it. SuppressFinalize then stops the collector from running it again. A
        /// second Dispose finds m_ConnectionPoint null and makes no COM calls.
        /// </summary>
        public void Dispose()
        {
            this.GetType().GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize((object)this);
        }

        /// <summary>
        /// Unadvises every sink still attached and releases the connection point, leaving the
        /// provider as the last remove does. Dispose runs it at once, the collector otherwise.
        /// </summary>
        ~_IOpenObjectTrackerEvents_EventProvider()
        {
            // The lock is taken on the same instance the accessors lock, so teardown cannot
            // interleave with an add or remove running at the same time.
            lock (this)
            {
                try
                {
                    // Null when no handler was ever added or the last one was removed. Whenever it
                    // is set, Init has also created the list read below.
                    if (this.m_ConnectionPoint != null)
                    {
                        // Every helper still listed, from any of the three events, is unadvised by
                        // the cookie stored when it was added.
                        for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++)
                        {
                            this.m_ConnectionPoint.Unadvise(((_IOpenObjectTrackerEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
                        }
                        // The connection point is released only after the loop, because each
                        // Unadvise is called through it.
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                    }
                }
                // A finalizer must not throw; a sink the source already dropped is left as it is.
                catch (System.Exception)
                {
                }
            }
        }

        /// <summary>
        /// Called only under the monitor and only while m_ConnectionPoint is null. The container
        /// must still be alive, because a collected container makes Target null before
        /// FindConnectionPoint is reached.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint ppCP = null;
            // riid is the interface ID of the outgoing event interface this provider serves. A
            // container without a connection point for it fails in FindConnectionPoint, leaving
            // both fields as they were.
            System.Guid riid = new System.Guid(new byte[16]
            {
        197,
        236,
        55,
        134,
        55,
        6,
        195,
        68,
        169,
        5,
        237,
        143,
        191,
        2,
        58,
        182
            });
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref riid, out ppCP);
            // The list is created only after the lookup succeeds. A failed lookup therefore leaves
            // both fields null, and the next add tries Init again.
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)(object)ppCP;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Held weakly so that a live provider does not stop the COM container from being
        /// collected.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;

        /// <summary>
        /// Sink helpers in add order, one per subscribed handler. Within this class it is null
        /// exactly when m_ConnectionPoint is null.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Obtained lazily by Init and shared by every event of this provider. Each cookie in the
        /// list was issued by it.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
    }

    /// <summary>
    /// Sink object that the COM source calls back on IdChanged. ClassInterface None exposes only
    /// the implemented event interface to COM, and FHidden hides the type in type library browsers.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _IOpenDatastreamSessionEvents_SinkHelper : _IOpenDatastreamSessionEvents
    {
        /// <summary>
        /// Cookie from Advise, kept so the provider can unadvise this exact connection. It is 0
        /// until the provider stores it.
        /// </summary>
        public int m_dwCookie;

        public _IOpenDatastreamSessionEvents_IdChangedEventHandler m_IdChangedDelegate;

        /// <summary>
        /// Both arguments are passed on unchanged. With no delegate set, the callback is dropped,
        /// so a call that comes before the provider assigns the delegate does nothing.
        /// </summary>
        public void IdChanged(object A_1, bool A_2)
        {
            if (m_IdChangedDelegate != null)
            {
                m_IdChangedDelegate(A_1, A_2);
            }
        }

        /// <summary>
        /// Internal, so only this assembly creates helpers. The provider fills in the cookie and
        /// the delegate right after Advise.
        /// </summary>
        internal _IOpenDatastreamSessionEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_IdChangedDelegate = null;
        }
    }

    internal sealed partial class _IOpenDatastreamSessionEvents_EventProvider : _IOpenDatastreamSessionEvents_Event, System.IDisposable
    {
#region IOpenDatastreamSessionEvents


        /// <summary>
        /// The only event of this provider. Every helper in its list is created by this add, one
        /// per subscribed handler.
        /// </summary>
        public event _IOpenDatastreamSessionEvents_IdChangedEventHandler IdChanged
        {
        add
        {
            _IOpenDatastreamSessionEvents_SinkHelper sinkHelper;
            int cookie;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref lockTaken);
                // Lazily sets up the connection point on the first handler, or on the first after
                // the last was removed.
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                sinkHelper = new _IOpenDatastreamSessionEvents_SinkHelper();
                cookie = 0;
                // Each handler gets its own COM connection. Three handlers mean three Advise calls
                // and three cookies.
                m_ConnectionPoint.Advise((object)sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_IdChangedDelegate = value;
                m_aEventSinkHelpers.Add((object)sinkHelper);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit((object)this);
                }
            }
        }

        remove
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref lockTaken);
                // Null list means nothing is connected, so the remove returns without COM calls.
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int i = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _IOpenDatastreamSessionEvents_SinkHelper sinkHelper = (_IOpenDatastreamSessionEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // Finds the first helper whose delegate equals the given one. A
                            // handler added twice must be removed twice.
                            if (sinkHelper.m_IdChangedDelegate != null && sinkHelper.m_IdChangedDelegate.Equals((object)value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // With count 2 one helper is still listed and keeps the connection
                                // point in use. With count 1 the provider releases it below.
                                if (count > 1)
                                {
                                    break;
                                }
                                // After this the provider looks as it did when constructed, apart
                                // from the container reference, which is still held weakly.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject((object)m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                            i++;
                        }
                        while (i < count);
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit((object)this);
                }
            }
        }
        }

#endregion

        /// <summary>
        /// Fails with an invalid cast right here if the object is not a connection-point container.
        /// The weak reference leaves the container's lifetime to its other owners.
        /// </summary>
        public _IOpenDatastreamSessionEvents_EventProvider(object connectionPointContainer)
        {
            m_wkConnectionPointContainer = new System.WeakReference((object)(System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)connectionPointContainer, false);
        }

        /// <summary>
        /// Invokes the finalizer body through reflection, then suppresses finalization so the
        /// teardown runs at most once per Dispose and never again from the collector.
        /// </summary>
        public void Dispose()
        {
            this.GetType().GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize((object)this);
        }

        /// <summary>
        /// Unadvises every sink still attached and releases the connection point, leaving the
        /// provider as the last remove does. Dispose runs it at once, the collector otherwise.
        /// </summary>
        ~_IOpenDatastreamSessionEvents_EventProvider()
        {
            // Shares the monitor with the IdChanged accessors, so teardown waits for an add or
            // remove in progress.
            lock (this)
            {
                try
                {
                    if (this.m_ConnectionPoint != null)
                    {
                        // Unadvises each listed helper by its stored cookie before the connection
                        // point itself is released.
                        for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++)
                        {
                            this.m_ConnectionPoint.Unadvise(((_IOpenDatastreamSessionEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
                        }
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                    }
                }
                // A finalizer must not throw; a sink the source already dropped is left as it is.
                catch (System.Exception)
                {
                }
            }
        }

        /// <summary>
        /// Needs a live container, because Target is null once it has been collected. The lookup
        /// must succeed before the list is created.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint ppCP = null;
            // Interface ID of the outgoing event interface whose connection point is requested
            // from the container.
            System.Guid riid = new System.Guid(new byte[16]
            {
        88,
        213,
        117,
        186,
        159,
        55,
        140,
        70,
        175,
        101,
        235,
        125,
        52,
        254,
        203,
        155
            });
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref riid, out ppCP);
            // Stored only after the lookup returned, so a failed lookup leaves m_ConnectionPoint
            // null for the next add to retry.
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)(object)ppCP;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Weak, so the provider does not extend the container's lifetime.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;

        /// <summary>
        /// One entry per subscribed IdChanged handler, in add order. It is null together with
        /// m_ConnectionPoint.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Set by Init and cleared by the last remove or by teardown. All cookies in the list
        /// belong to it.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
    }

    /// <summary>
    /// Sink the COM source calls back on OnFinalState. Only the event interface is exposed to COM,
    /// and the type is hidden in type libraries.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _IOpenRequestEvents_SinkHelper : _IOpenRequestEvents
    {
        /// <summary>
        /// The handler to run on callback. The provider sets it right after Advise, and until then
        /// it is null.
        /// </summary>
        public _IOpenRequestEvents_OnFinalStateEventHandler m_OnFinalStateDelegate;

        /// <summary>
        /// Cookie the provider needs to unadvise this helper's connection. It stays 0 until Advise
        /// has returned.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Takes no arguments from the source and runs the stored delegate if there is one.
        /// Otherwise the callback is ignored.
        /// </summary>
        public void OnFinalState()
        {
            if (m_OnFinalStateDelegate != null)
            {
                m_OnFinalStateDelegate();
            }
        }

        internal _IOpenRequestEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnFinalStateDelegate = null;
        }
    }

    internal sealed partial class _IOpenRequestEvents_EventProvider : _IOpenRequestEvents_Event, System.IDisposable
    {
#region IOpenRequestEvents


        /// <summary>
        /// Each handler added here gets its own helper, Advise call and cookie on the provider's
        /// single connection point.
        /// </summary>
        public event _IOpenRequestEvents_OnFinalStateEventHandler OnFinalState
        {
        add
        {
            _IOpenRequestEvents_SinkHelper sinkHelper;
            int cookie;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref lockTaken);
                // The first handler, or the first after the last remove, triggers Init to fetch
                // the connection point.
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                sinkHelper = new _IOpenRequestEvents_SinkHelper();
                cookie = 0;
                // The cookie comes back through the out parameter and is stored on the helper
                // before it is listed.
                m_ConnectionPoint.Advise((object)sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnFinalStateDelegate = value;
                m_aEventSinkHelpers.Add((object)sinkHelper);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit((object)this);
                }
            }
        }

        remove
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref lockTaken);
                // A null list means no handlers and no connection point, so removing is a no-op.
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int i = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _IOpenRequestEvents_SinkHelper sinkHelper = (_IOpenRequestEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // Removes the first helper whose delegate equals the given handler. A
                            // handler not found leaves everything unchanged.
                            if (sinkHelper.m_OnFinalStateDelegate != null && sinkHelper.m_OnFinalStateDelegate.Equals((object)value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // count was taken before removal, so a value above 1 means other
                                // handlers are still advised and the connection point must stay.
                                if (count > 1)
                                {
                                    break;
                                }
                                // The last handler is gone, so the wrapper is released and both
                                // fields are reset for a later Init.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject((object)m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                            i++;
                        }
                        while (i < count);
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit((object)this);
                }
            }
        }
        }

#endregion

        /// <summary>
        /// Casts the argument to IConnectionPointContainer and keeps it only through a weak
        /// reference.
        /// </summary>
        public _IOpenRequestEvents_EventProvider(object connectionPointContainer)
        {
            m_wkConnectionPointContainer = new System.WeakReference((object)(System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)connectionPointContainer, false);
        }

        /// <summary>
        /// Runs the finalizer body immediately through reflection and then suppresses it, so the
        /// collector does not repeat the teardown.
        /// </summary>
        public void Dispose()
        {
            this.GetType().GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize((object)this);
        }

        /// <summary>
        /// Unadvises every sink still attached and releases the connection point, leaving the
        /// provider as the last remove does. Dispose runs it at once, the collector otherwise.
        /// </summary>
        ~_IOpenRequestEvents_EventProvider()
        {
            // Same monitor as the accessors, so no add or remove runs during teardown.
            lock (this)
            {
                try
                {
                    if (this.m_ConnectionPoint != null)
                    {
                        // Iterates the list as it stands. Each entry's cookie is passed back to
                        // the connection point that issued it.
                        for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++)
                        {
                            this.m_ConnectionPoint.Unadvise(((_IOpenRequestEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
                        }
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                    }
                }
                // A finalizer must not throw; a sink the source already dropped is left as it is.
                catch (System.Exception)
                {
                }
            }
        }

        /// <summary>
        /// Requires m_ConnectionPoint to be null and the monitor held, as the add accessor ensures.
        /// It also requires the container to be alive.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint ppCP = null;
            // Interface ID passed to FindConnectionPoint to select this provider's event interface
            // on the container.
            System.Guid riid = new System.Guid(new byte[16]
            {
        122,
        23,
        135,
        132,
        28,
        184,
        201,
        72,
        176,
        26,
        31,
        91,
        185,
        201,
        62,
        191
            });
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref riid, out ppCP);
            // The list is made after the connection point, so either both are set or, on a failed
            // lookup, neither.
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)(object)ppCP;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Weak so the provider does not keep the container reachable.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;

        /// <summary>
        /// Helpers for OnFinalState subscriptions, in add order. It is null whenever
        /// m_ConnectionPoint is null.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// The connection point all helpers of this provider are advised on. It is null while there
        /// are no handlers.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
    }

    /// <summary>
    /// Sink for AvailabilityChanged callbacks. It exposes only its event interface to COM and is
    /// hidden in type libraries.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _ITranscoderSessionsEvents_SinkHelper : _ITranscoderSessionsEvents
    {
        /// <summary>
        /// Set by the provider after Advise and used to unadvise this connection later.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Delegate to forward to. It is null until the provider assigns it after Advise.
        /// </summary>
        public _ITranscoderSessionsEvents_AvailabilityChangedEventHandler m_AvailabilityChangedDelegate;

        /// <summary>
        /// Passes the TranscoderSessions argument through unchanged, or does nothing when no
        /// delegate is set.
        /// </summary>
        public void AvailabilityChanged(TranscoderSessions A_1)
        {
            if (m_AvailabilityChangedDelegate != null)
            {
                m_AvailabilityChangedDelegate(A_1);
            }
        }

        internal _ITranscoderSessionsEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_AvailabilityChangedDelegate = null;
        }
    }

    internal sealed partial class _ITranscoderSessionsEvents_EventProvider : _ITranscoderSessionsEvents_Event, System.IDisposable
    {
#region ITranscoderSessionsEvents


        /// <summary>
        /// One helper and one COM connection per handler added, all on the same lazily created
        /// connection point.
        /// </summary>
        public event _ITranscoderSessionsEvents_AvailabilityChangedEventHandler AvailabilityChanged
        {
        add
        {
            _ITranscoderSessionsEvents_SinkHelper sinkHelper;
            int cookie;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref lockTaken);
                // Null before the first handler and after the last remove or teardown. Init runs
                // in both cases.
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                sinkHelper = new _ITranscoderSessionsEvents_SinkHelper();
                cookie = 0;
                // Advise must succeed before the helper is listed, so a failure leaves the list
                // untouched.
                m_ConnectionPoint.Advise((object)sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_AvailabilityChangedDelegate = value;
                m_aEventSinkHelpers.Add((object)sinkHelper);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit((object)this);
                }
            }
        }

        remove
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref lockTaken);
                // Without a list there is no connection to cut, so the call returns quietly.
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int i = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _ITranscoderSessionsEvents_SinkHelper sinkHelper = (_ITranscoderSessionsEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // Only the first equal delegate is detached per call, and the scan
                            // stops after it.
                            if (sinkHelper.m_AvailabilityChangedDelegate != null && sinkHelper.m_AvailabilityChangedDelegate.Equals((object)value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // Other helpers remain when count exceeds 1, so the connection
                                // point is kept for them.
                                if (count > 1)
                                {
                                    break;
                                }
                                // Releasing here, when the list has become empty, lets the next
                                // add reconnect through Init.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject((object)m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                            i++;
                        }
                        while (i < count);
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit((object)this);
                }
            }
        }
        }

#endregion

        /// <summary>
        /// An object that is not a connection-point container fails the cast in the constructor.
        /// The container is then tracked only weakly.
        /// </summary>
        public _ITranscoderSessionsEvents_EventProvider(object connectionPointContainer)
        {
            m_wkConnectionPointContainer = new System.WeakReference((object)(System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)connectionPointContainer, false);
        }

        /// <summary>
        /// Invokes the finalizer logic through reflection, then tells the collector not to run it
        /// again.
        /// </summary>
        public void Dispose()
        {
            this.GetType().GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize((object)this);
        }

        /// <summary>
        /// Unadvises every sink still attached and releases the connection point, leaving the
        /// provider as the last remove does. Dispose runs it at once, the collector otherwise.
        /// </summary>
        ~_ITranscoderSessionsEvents_EventProvider()
        {
            // Takes the same monitor the accessors use before touching the list or the connection
            // point.
            lock (this)
            {
                try
                {
                    if (this.m_ConnectionPoint != null)
                    {
                        // Unadvises each remaining helper with its own cookie, in list order.
                        for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++)
                        {
                            this.m_ConnectionPoint.Unadvise(((_ITranscoderSessionsEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
                        }
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                    }
                }
                // A finalizer must not throw; a sink the source already dropped is left as it is.
                catch (System.Exception)
                {
                }
            }
        }

        /// <summary>
        /// Fetches the connection point for this provider's event interface and creates an empty
        /// list. The container behind the weak reference must still exist.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint ppCP = null;
            // Interface ID identifying the event interface; it is passed by reference to
            // FindConnectionPoint.
            System.Guid riid = new System.Guid(new byte[16]
            {
        227,
        181,
        2,
        148,
        198,
        42,
        15,
        64,
        169,
        123,
        99,
        143,
        160,
        179,
        107,
        11
            });
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref riid, out ppCP);
            // A failed lookup throws before this assignment, so the provider stays without a
            // connection point and a later add retries.
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)(object)ppCP;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Weak reference to the container, so the provider does not keep it alive.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;

        /// <summary>
        /// Helpers for AvailabilityChanged handlers, in add order. It is null together with
        /// m_ConnectionPoint.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Shared connection point. Every cookie in the list was issued by it.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
    }

    /// <summary>
    /// Sink for StatisticAvailable callbacks. Only the event interface is visible to COM, and the
    /// type is hidden in type libraries.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _IBVIPStatisticProviderEvents_SinkHelper : _IBVIPStatisticProviderEvents
    {
        /// <summary>
        /// Filled in by the provider from Advise and used later to unadvise this connection.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Handler the callback is forwarded to. It is null until the provider sets it.
        /// </summary>
        public _IBVIPStatisticProviderEvents_StatisticAvailableEventHandler m_StatisticAvailableDelegate;

        /// <summary>
        /// Both the uint and the double arrive as the source sent them. The helper neither checks
        /// nor converts them and drops the call when no delegate is set.
        /// </summary>
        public void StatisticAvailable(uint A_1, double A_2)
        {
            if (m_StatisticAvailableDelegate != null)
            {
                m_StatisticAvailableDelegate(A_1, A_2);
            }
        }

        internal _IBVIPStatisticProviderEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_StatisticAvailableDelegate = null;
        }
    }

    internal sealed partial class _IBVIPStatisticProviderEvents_EventProvider : _IBVIPStatisticProviderEvents_Event, System.IDisposable
    {
#region IBVIPStatisticProviderEvents


        /// <summary>
        /// Each handler gets its own helper and COM connection, which are removed one at a time by
        /// equal delegate.
        /// </summary>
        public event _IBVIPStatisticProviderEvents_StatisticAvailableEventHandler StatisticAvailable
        {
        add
        {
            _IBVIPStatisticProviderEvents_SinkHelper sinkHelper;
            int cookie;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref lockTaken);
                // Connects lazily. Nothing is asked of the container until the first handler
                // arrives.
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                sinkHelper = new _IBVIPStatisticProviderEvents_SinkHelper();
                cookie = 0;
                // The cookie returned here is the only handle the provider keeps for this
                // connection.
                m_ConnectionPoint.Advise((object)sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_StatisticAvailableDelegate = value;
                m_aEventSinkHelpers.Add((object)sinkHelper);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit((object)this);
                }
            }
        }

        remove
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter((object)this, ref lockTaken);
                // A null list means the provider has no connection, so removing does nothing.
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int i = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _IBVIPStatisticProviderEvents_SinkHelper sinkHelper = (_IBVIPStatisticProviderEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // Stops at the first helper whose delegate equals the handler. If none
                            // does, the list is left as it is.
                            if (sinkHelper.m_StatisticAvailableDelegate != null && sinkHelper.m_StatisticAvailableDelegate.Equals((object)value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // Example: two handlers subscribed, one removed; count is 2, so
                                // the connection point stays for the other.
                                if (count > 1)
                                {
                                    break;
                                }
                                // The sole helper has been unadvised, so the connection point is
                                // released and both fields are reset.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject((object)m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                            i++;
                        }
                        while (i < count);
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit((object)this);
                }
            }
        }
        }

#endregion

        /// <summary>
        /// Casts to IConnectionPointContainer at construction and keeps only a weak reference to
        /// it.
        /// </summary>
        public _IBVIPStatisticProviderEvents_EventProvider(object connectionPointContainer)
        {
            m_wkConnectionPointContainer = new System.WeakReference((object)(System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)connectionPointContainer, false);
        }

        /// <summary>
        /// Runs the same teardown as the finalizer through reflection, then suppresses finalization
        /// so it happens once.
        /// </summary>
        public void Dispose()
        {
            this.GetType().GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize((object)this);
        }

        /// <summary>
        /// Unadvises every sink still attached and releases the connection point, leaving the
        /// provider as the last remove does. Dispose runs it at once, the collector otherwise.
        /// </summary>
        ~_IBVIPStatisticProviderEvents_EventProvider()
        {
            // Locks the instance, as the accessors do, so teardown does not overlap an add or
            // remove.
            lock (this)
            {
                try
                {
                    if (this.m_ConnectionPoint != null)
                    {
                        // Every helper still listed is unadvised with the cookie it received when
                        // it was added.
                        for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++)
                        {
                            this.m_ConnectionPoint.Unadvise(((_IBVIPStatisticProviderEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
                        }
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                    }
                }
                // A finalizer must not throw; a sink the source already dropped is left as it is.
                catch (System.Exception)
                {
                }
            }
        }

        /// <summary>
        /// Runs under the monitor when m_ConnectionPoint is null. The container must still be alive
        /// for the lookup.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint ppCP = null;
            // Interface ID that selects this provider's event interface on the container.
            System.Guid riid = new System.Guid(new byte[16]
            {
        175,
        93,
        14,
        246,
        234,
        96,
        132,
        75,
        168,
        12,
        206,
        193,
        246,
        123,
        165,
        195
            });
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref riid, out ppCP);
            // Assigned only after a successful lookup. The list follows, so both fields are set
            // together.
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)(object)ppCP;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Weak, so the provider does not hold the container alive.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;

        /// <summary>
        /// One helper per StatisticAvailable handler, in add order. It is null whenever
        /// m_ConnectionPoint is null.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Connection point shared by all handlers of this provider. It is set by Init and cleared
        /// by the last remove or by teardown.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
    }

    /// <summary>
    /// Sink type for this event interface. It declares no callback method or delegate, only the
    /// cookie, and is hidden from type libraries with only its interface exposed to COM.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _IBVIPStreamItemProviderEvents_SinkHelper : _IBVIPStreamItemProviderEvents
    {
        /// <summary>
        /// Cookie slot a provider would fill from Advise. It is 0 after construction.
        /// </summary>
        public int m_dwCookie;

        internal _IBVIPStreamItemProviderEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    internal sealed partial class _IBVIPStreamItemProviderEvents_EventProvider : _IBVIPStreamItemProviderEvents_Event, System.IDisposable
    {
#region IBVIPStreamItemProviderEvents
#endregion

        /// <summary>
        /// The event region of this provider declares no events, so no accessor in it calls Init.
        /// Teardown does COM work only if m_ConnectionPoint has been set.
        /// </summary>
        public _IBVIPStreamItemProviderEvents_EventProvider(object connectionPointContainer)
        {
            m_wkConnectionPointContainer = new System.WeakReference((object)(System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)connectionPointContainer, false);
        }

        /// <summary>
        /// Reflectively invokes the finalizer body and then suppresses finalization. With
        /// m_ConnectionPoint null, the call makes no COM calls.
        /// </summary>
        public void Dispose()
        {
            this.GetType().GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize((object)this);
        }

        /// <summary>
        /// Unadvises every sink still attached and releases the connection point, leaving the
        /// provider as the last remove does. Dispose runs it at once, the collector otherwise.
        /// </summary>
        ~_IBVIPStreamItemProviderEvents_EventProvider()
        {
            // Same locking as the other providers, so teardown is serialized with any access to
            // the fields.
            lock (this)
            {
                try
                {
                    if (this.m_ConnectionPoint != null)
                    {
                        // Runs only when a connection point exists. It then unadvises each listed
                        // helper by cookie.
                        for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++)
                        {
                            this.m_ConnectionPoint.Unadvise(((_IBVIPStreamItemProviderEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
                        }
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                    }
                }
                // A finalizer must not throw; a sink the source already dropped is left as it is.
                catch (System.Exception)
                {
                }
            }
        }

        /// <summary>
        /// Looks up this provider's connection point by interface ID and creates an empty helper
        /// list. The container must still be alive.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint ppCP = null;
            // Interface ID requested from the container for this provider's event interface.
            System.Guid riid = new System.Guid(new byte[16]
            {
        182,
        237,
        70,
        192,
        23,
        153,
        59,
        68,
        131,
        124,
        12,
        31,
        224,
        14,
        66,
        154
            });
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref riid, out ppCP);
            // The list is created only after the connection point is stored, so a failed lookup
            // leaves both null.
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)(object)ppCP;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Weak reference to the container given to the constructor.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;

        /// <summary>
        /// Helper list, created by Init and cleared together with m_ConnectionPoint.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Connection point used by teardown. It stays null unless Init has run.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
    }

    /// <summary>
    /// Sink type with only a cookie field. It exposes only its event interface to COM and is hidden
    /// in type libraries.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _IBVIPLiveStreamEvents_SinkHelper : _IBVIPLiveStreamEvents
    {
        /// <summary>
        /// Cookie slot, 0 after construction until a provider stores an Advise result.
        /// </summary>
        public int m_dwCookie;

        internal _IBVIPLiveStreamEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    internal sealed partial class _IBVIPLiveStreamEvents_EventProvider : _IBVIPLiveStreamEvents_Event, System.IDisposable
    {
#region IBVIPLiveStreamEvents
#endregion

        /// <summary>
        /// Keeps the container weakly. This provider's event region is empty, so none of its
        /// accessors connect.
        /// </summary>
        public _IBVIPLiveStreamEvents_EventProvider(object connectionPointContainer)
        {
            m_wkConnectionPointContainer = new System.WeakReference((object)(System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)connectionPointContainer, false);
        }

        /// <summary>
        /// Runs the finalizer body through reflection and then suppresses it. A repeated call finds
        /// nothing to release.
        /// </summary>
        public void Dispose()
        {
            this.GetType().GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize((object)this);
        }

        /// <summary>
        /// Unadvises every sink still attached and releases the connection point, leaving the
        /// provider as the last remove does. Dispose runs it at once, the collector otherwise.
        /// </summary>
        ~_IBVIPLiveStreamEvents_EventProvider()
        {
            // Locks the provider instance before reading or clearing the connection fields.
            lock (this)
            {
                try
                {
                    if (this.m_ConnectionPoint != null)
                    {
                        // Unadvises each listed helper by cookie, then releases the connection
                        // point afterwards.
                        for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++)
                        {
                            this.m_ConnectionPoint.Unadvise(((_IBVIPLiveStreamEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
                        }
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                    }
                }
                // A finalizer must not throw; a sink the source already dropped is left as it is.
                catch (System.Exception)
                {
                }
            }
        }

        /// <summary>
        /// Fetches the connection point for this provider's interface ID. It expects the monitor
        /// held, m_ConnectionPoint null and the container alive.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint ppCP = null;
            // Interface ID selecting the event interface on the container.
            System.Guid riid = new System.Guid(new byte[16]
            {
        22,
        209,
        85,
        254,
        182,
        117,
        99,
        64,
        159,
        51,
        36,
        140,
        93,
        246,
        48,
        41
            });
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref riid, out ppCP);
            // Stored only after FindConnectionPoint returns, followed by the new empty list.
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)(object)ppCP;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Weak, so the provider never keeps the container reachable.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;

        /// <summary>
        /// Helper list, null whenever m_ConnectionPoint is null.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Connection point that teardown unadvises and releases when set.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
    }

    /// <summary>
    /// Sink type for this event interface that carries only a cookie. ClassInterface None and
    /// FHidden limit what COM and type library tools see.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _IBVIPLiveEmulationStreamEvents_SinkHelper : _IBVIPLiveEmulationStreamEvents
    {
        /// <summary>
        /// Cookie a provider would store after Advise. It is 0 until then.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Internal constructor, so only this assembly creates instances. The cookie starts at 0.
        /// </summary>
        internal _IBVIPLiveEmulationStreamEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }
}
