/*
 * Bridges COM connection-point events to .NET delegates for the video input, recording, state,
 * motion-detector, input collection, audio input, video output and timeline event interfaces. An
 * event provider holds its source container through a weak reference and looks up the connection
 * point only when the first handler is added. Each add creates a sink helper, advises it to the
 * connection point and keeps it, with its cookie, in a list that add, remove and teardown guard
 * with one monitor on the provider. The COM source calls the helper's interface method, which
 * forwards the arguments to the single delegate the helper stores. Removing the last helper, or
 * disposing or finalizing the provider, unadvises and releases the connection point, so a later
 * add starts again with a fresh lookup.
 */
namespace EvleDex
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Security.Permissions;
    using System.Collections;
    using System.Reflection;
    using System.Threading;

#pragma warning disable 649

    internal sealed partial class _ITimelineEvents_EventProvider : _ITimelineEvents_Event, IDisposable
    {
        /// <summary>
        /// Held weakly so the provider does not keep the source object alive. Init reads Target, so
        /// the container must still be reachable when the lookup runs; if it has been collected,
        /// the cast yields null and FindConnectionPoint throws NullReferenceException.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Sink helpers in the order they were added. It is null before Init has run and after
        /// teardown, and the finalizer indexes it only when the connection point is non-null.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Set by Init and reset to null by teardown, always together with the helper list.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Asks the container for the connection point of this provider's outgoing interface and
        /// starts an empty helper list. Any sinks from an earlier connection have already been
        /// unadvised, so none carry over.
        /// </summary>
        private void Init()
        {
            IConnectionPoint ppCP = null;
            // IID of the outgoing event interface, given as the 16 bytes in the layout that the
            // Guid byte-array constructor expects.
            Guid riid = new Guid(new byte[] { 0xdc, 0x8e, 0x65, 0x0d, 0xff, 0x42, 0x5d, 0x4f, 0xa9, 0x10, 0x8e, 0x4a, 0x92, 0xd1, 0x44, 0xd4 });
            ((IConnectionPointContainer)this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref riid, out ppCP);
            this.m_ConnectionPoint = (IConnectionPoint)ppCP;
            // A new list for each connection keeps cookies from a released connection point out of
            // the new one.
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Only stores the container, so no COM call happens until the connection point is first
        /// needed. The explicit cast throws InvalidCastException here if the object does not
        /// implement IConnectionPointContainer, instead of failing later in Init.
        /// </summary>
        public _ITimelineEvents_EventProvider(object connectionPointContainer)
        {
            this.m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)connectionPointContainer, false);
        }

        public void Dispose()
        {
            // Looks up the destructor, which is this type's non-public Finalize override, and
            // invokes it directly to tear down now. The collector is then told not to run it
            // again. A second Dispose repeats the teardown, which does nothing because the
            // connection point is already null.
            this.GetType().GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Unadvises every sink still attached and releases the connection point, leaving the
        /// provider as the last remove does. Dispose runs it at once, the collector otherwise.
        /// </summary>
        ~_ITimelineEvents_EventProvider()
        {
            // Takes the same monitor as the add and remove accessors, so teardown cannot
            // interleave with a subscription change.
            lock (this)
            {
                try
                {
                    // Null when the lookup never ran or the connection was already released; then
                    // there is nothing to unadvise or release.
                    if (this.m_ConnectionPoint != null)
                    {
                        for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++)
                        {
                            // Each cookie is the one Advise returned for that helper. An exception
                            // from any Unadvise jumps straight to the catch, which also skips the
                            // release and the field reset below.
                            this.m_ConnectionPoint.Unadvise(((_ITimelineEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
                        }
                        // Drops the runtime's reference to the connection point before the field
                        // is cleared.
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
   
    /// <summary>
    /// ClassInterfaceType.None exposes to COM only the event interface the class implements.
    /// FHidden marks the class as hidden in type-library browsers.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IVideoInputEvents_SinkHelper : _IVideoInputEvents
    {
        /// <summary>
        /// Cookie from Advise, which the provider passes back to Unadvise. It stays 0 until add
        /// stores it.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// The one handler this helper forwards to; every added handler gets its own helper.
        /// </summary>
        public _IVideoInputEvents_SignalStateChangedEventHandler m_SignalStateChangedDelegate;

        /// <summary>
        /// The COM source calls this. The null check covers the moment in add between Advise and
        /// the delegate being stored, when the source can already raise the event.
        /// </summary>
        public void SignalStateChanged(IVideoInput A_1, bool A_2, bool A_3, bool A_4)
        {
            if (m_SignalStateChangedDelegate != null)
            {
                m_SignalStateChangedDelegate(A_1, A_2, A_3, A_4);
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly, such as the provider's add accessor, creates
        /// helpers.
        /// </summary>
        internal _IVideoInputEvents_SinkHelper() 
        {
            m_dwCookie = 0;
            m_SignalStateChangedDelegate = null;
        }
    }


    internal sealed partial class _IVideoInputEvents_EventProvider : _IVideoInputEvents_Event, IDisposable
    {
        /// <summary>
        /// Weak link to the source; it must still be alive when the first handler is added, because
        /// Init dereferences Target.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Null both before the first add and after the last remove; remove treats null as "nothing
        /// subscribed".
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null tells add that Init must run before Advise.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Runs under the provider's monitor from add, and only when the connection point is null.
        /// </summary>
        private void Init()
        {
            IConnectionPoint ppCP = null;
            // IID of the outgoing event interface in Guid byte-array layout.
            Guid riid = new Guid(new byte[] { 0x96, 0xbb, 0x67, 0xf9, 0x54, 0xd0, 0xa1, 0x41, 0xad, 0x80, 0x8d, 0x49, 0x32, 0xcb, 0x87, 0xb9 });
            ((IConnectionPointContainer)this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref riid, out ppCP);
            this.m_ConnectionPoint = (IConnectionPoint)ppCP;
            // Started empty; add appends to it only after Advise succeeds.
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// One helper per added handler, so adding the same handler twice advises twice and needs
        /// two removes to detach fully.
        /// </summary>
        public event _IVideoInputEvents_SignalStateChangedEventHandler SignalStateChanged
        {
        add
        {
            // Monitor.Enter sets lockTaken only once the lock is held, so the finally block never
            // exits a monitor this thread does not own, even if Enter itself is interrupted.
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);

                // First add, or first add after the last remove released the connection: look up
                // the connection point again.
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }

                _IVideoInputEvents_SinkHelper item = new _IVideoInputEvents_SinkHelper();
                int dwCookie = 0;
                // If Advise throws, the helper is never listed, and the list and connection point
                // stay as Init left them. A later remove then sees an empty list and does nothing.
                this.m_ConnectionPoint.Advise(item, out dwCookie);
                // The cookie is kept on the helper so remove and teardown can unadvise exactly
                // this subscription.
                item.m_dwCookie = dwCookie;
                item.m_SignalStateChangedDelegate = value; 
                // Appended only after Advise succeeded, so every listed helper carries a cookie
                // the source issued.
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes only the first helper whose delegate equals value, using delegate equality (same
        /// method and target). A handler that was never added, or a null value, matches nothing and
        /// the call does nothing.
        /// </summary>
        remove
        {
            // Same lockTaken pattern as add, guarding the list and the connection point.
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);

                // Null means no connection is open, so there is nothing to unadvise.
                if (this.m_aEventSinkHelpers != null)
                {
                    // The count is read before RemoveAt, so the later test count <= 1 means the
                    // list held one helper and is now empty.
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    // The list can be non-null but empty if Init ran and Advise then threw; the
                    // scan is skipped in that case.
                    if (0 < count)
                    {
                        while (true)
                        {
                            _IVideoInputEvents_SinkHelper helper = (_IVideoInputEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                            // The scan starts at index 0, so if one handler was added twice, the
                            // earlier helper is removed first.
                            if ((helper.m_SignalStateChangedDelegate != null) && helper.m_SignalStateChangedDelegate.Equals((_IVideoInputEvents_SignalStateChangedEventHandler) value))
                            {
                                // The helper leaves the list before Unadvise, so it is gone even
                                // if Unadvise throws, and the exception then leaves the accessor.
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);     
                                // Example: with two helpers, count is 2 and the connection stays
                                // open with one helper left. With one helper, count is 1 and the
                                // connection point is released.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    // Clearing both fields makes the next add go through Init
                                    // again.
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                            // Ends the scan after all count helpers were checked without a match.
                            if (index >= count)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }
        }

        /// <summary>
        /// No lookup happens here; a cast failure surfaces as InvalidCastException at construction.
        /// </summary>
        public _IVideoInputEvents_EventProvider(object connectionPointContainer)
        {
            this.m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)connectionPointContainer, false);
        }

        public void Dispose()
        {
            // Runs the destructor body now through reflection, and then suppresses the collector's
            // later run of it.
            this.GetType().GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Unadvises every sink still attached and releases the connection point, leaving the
        /// provider as the last remove does. Dispose runs it at once, the collector otherwise.
        /// </summary>
        ~_IVideoInputEvents_EventProvider()
        {
            // Shares the accessors' monitor, so add or remove cannot modify the list while it is
            // being walked.
            lock (this)
            {
                try
                {
                    // Null after the last remove already released everything, or when no handler
                    // was ever added.
                    if (this.m_ConnectionPoint != null)
                    {
                        for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++)
                        {
                            // Unadvises by the stored cookie. The first exception abandons the
                            // rest of the loop and the release.
                            this.m_ConnectionPoint.Unadvise(((_IVideoInputEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
                        }
                        // Releases the runtime wrapper's reference before both fields are cleared.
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
    
    /// <summary>
    /// Hidden, and without a class interface, so COM sees only the recording event interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IVideoInputRecordingEvents_SinkHelper : _IVideoInputRecordingEvents
    {
        /// <summary>
        /// Filled in by add from Advise; 0 until then.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// The single handler this helper forwards recording state changes to.
        /// </summary>
        public _IVideoInputRecordingEvents_RecordingStateChangedEventHandler m_RecordingStateChangedDelegate;

        /// <summary>
        /// Forwards the video input and its new recording state unchanged. Calls that arrive before
        /// add stores the delegate are dropped by the null check.
        /// </summary>
        public void RecordingStateChanged(IVideoInput A_1, RecordingStateEnum A_2)
        {
            if (m_RecordingStateChangedDelegate != null)
            {
                m_RecordingStateChangedDelegate(A_1, A_2);
            }
        }

        /// <summary>
        /// Creates the helper with no cookie and no handler; add fills both after Advise.
        /// </summary>
        internal _IVideoInputRecordingEvents_SinkHelper() 
        {
            m_dwCookie = 0;
            m_RecordingStateChangedDelegate = null;
        }
    }
    

    internal sealed partial class _IVideoInputRecordingEvents_EventProvider : _IVideoInputRecordingEvents_Event, IDisposable
    {
        /// <summary>
        /// Weak link to the source, which Init needs alive at the first add.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Null between connections; remove reads null as "no subscribers".
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null triggers Init in add.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Called from add under the monitor whenever no connection point is held.
        /// </summary>
        private void Init()
        {
            IConnectionPoint ppCP = null;
            // IID of the recording event interface in Guid byte-array form.
            Guid riid = new Guid(new byte[] { 0x35, 0x26, 0x85, 0x07, 0xb0, 0x2f, 0x22, 0x46, 0xa4, 0xc5, 0x1a, 0x7b, 0x4a, 0xdc, 0xeb, 0xf5 });
            ((IConnectionPointContainer)this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref riid, out ppCP);
            this.m_ConnectionPoint = (IConnectionPoint)ppCP;
            // Empty until the first successful Advise.
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Each add creates one helper and one advise; each remove detaches at most one.
        /// </summary>
        public event _IVideoInputRecordingEvents_RecordingStateChangedEventHandler RecordingStateChanged
        {
        add
        {
            // Becomes true only once Monitor.Enter has the lock, which the finally block checks.
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);

                // Reconnects after a remove that released the previous connection point.
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }

                _IVideoInputRecordingEvents_SinkHelper item = new _IVideoInputRecordingEvents_SinkHelper();
                int dwCookie = 0;
                // Subscribes the helper; a throw here leaves nothing listed.
                this.m_ConnectionPoint.Advise(item, out dwCookie);
                item.m_dwCookie = dwCookie;
                // Stored after Advise, so an early callback finds the delegate null and is
                // ignored.
                item.m_RecordingStateChangedDelegate = value;
                // Only successfully advised helpers enter the list.
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        // Removes only the first helper whose delegate equals the given handler; a handler that
        // was never added, or null, matches none and the call does nothing.
        remove
        {
            // Same guarded locking as add.
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);

                // No list means no connection to detach from.
                if (this.m_aEventSinkHelpers != null)
                {
                    // Taken before RemoveAt so it still holds the pre-removal size.
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    // An empty but non-null list, left when Advise threw after Init, skips the
                    // scan.
                    if (0 < count)
                    {
                        while (true)
                        {
                            _IVideoInputRecordingEvents_SinkHelper helper = (_IVideoInputRecordingEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                            // Delegate equality compares the target and the method, so a new
                            // delegate built from the same method and instance still matches.
                            if ((helper.m_RecordingStateChangedDelegate != null) && helper.m_RecordingStateChangedDelegate.Equals((_IVideoInputRecordingEvents_RecordingStateChangedEventHandler)value))
                            {
                                // Removed from the list first, then unadvised.
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // True only when the removed helper was the last one, for example
                                // count 1.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    // The next add will look up the connection point again.
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                            // Stops after all count entries were checked without a match.
                            if (index >= count)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }
        }

        /// <summary>
        /// Stores the container only; the first add performs the lookup.
        /// </summary>
        public _IVideoInputRecordingEvents_EventProvider(object connectionPointContainer)
        {
            this.m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)connectionPointContainer, false);
        }

        public void Dispose()
        {
            // Invokes the destructor directly and then suppresses the collector's call. Repeated
            // calls find a null connection point and do nothing.
            this.GetType().GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Unadvises every sink still attached and releases the connection point, leaving the
        /// provider as the last remove does. Dispose runs it at once, the collector otherwise.
        /// </summary>
        ~_IVideoInputRecordingEvents_EventProvider()
        {
            // Serialised with add and remove through the same monitor.
            lock (this)
            {
                try
                {
                    // Skips everything when no connection is open.
                    if (this.m_ConnectionPoint != null)
                    {
                        for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++)
                        {
                            // Uses each helper's stored cookie. One failure ends the loop and also
                            // skips the release.
                            this.m_ConnectionPoint.Unadvise(((_IVideoInputRecordingEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
                        }
                        // Lets go of the connection point before the fields are reset.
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
    
    /// <summary>
    /// Exposed to COM only through the video input state event interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IVideoInputStateEvents_SinkHelper : _IVideoInputStateEvents
    {
        /// <summary>
        /// Cookie for Unadvise; 0 until add stores the Advise result.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// The single handler for state changes of a video input.
        /// </summary>
        public _IVideoInputStateEvents_VideoInputStateChangedEventHandler m_VideoInputStateChangedDelegate;

        /// <summary>
        /// Passes the input and its new state straight to the stored handler, if one is set.
        /// </summary>
        public void VideoInputStateChanged(IVideoInput A_1, VideoInputStateEnum A_2)
        {
            if (m_VideoInputStateChangedDelegate != null)
            {
                m_VideoInputStateChangedDelegate(A_1, A_2);
            }
        }

        /// <summary>
        /// Starts empty; add assigns the cookie and then the handler.
        /// </summary>
        internal _IVideoInputStateEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_VideoInputStateChangedDelegate = null;
        }
    }


    internal sealed partial class _IVideoInputStateEvents_EventProvider : _IVideoInputStateEvents_Event, IDisposable
    {
        /// <summary>
        /// Weakly held source; a collected source makes the first add fail in Init.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Helpers for this event; null when no connection is open.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Drives the lazy Init in add.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Opens the connection for the state event interface and resets the helper list.
        /// </summary>
        private void Init()
        {
            IConnectionPoint ppCP = null;
            // IID of the state event interface in Guid byte-array form.
            Guid riid = new Guid(new byte[] { 0xc6, 0x91, 0xdf, 0x47, 0x8b, 0x0b, 0x37, 0x43, 0x9e, 0x7f, 0x55, 0xaa, 0x80, 0x07, 0x18, 0xa5 });
            ((IConnectionPointContainer)this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref riid, out ppCP);
            this.m_ConnectionPoint = (IConnectionPoint)ppCP;
            // Empty until Advise succeeds in add.
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Handlers are kept as separate helpers, not combined into one multicast delegate.
        /// </summary>
        public event _IVideoInputStateEvents_VideoInputStateChangedEventHandler VideoInputStateChanged
        {
        add
        {
            // Ensures that only a monitor actually entered is exited.
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);

                // Lazily connects on the first add after construction or after the list was
                // emptied.
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }

                _IVideoInputStateEvents_SinkHelper item = new _IVideoInputStateEvents_SinkHelper();
                int dwCookie = 0;
                // A failing Advise throws before anything is listed.
                this.m_ConnectionPoint.Advise(item, out dwCookie);
                item.m_dwCookie = dwCookie;
                // Assigned after Advise, which the helper's null check covers.
                item.m_VideoInputStateChangedDelegate = value;
                // Listing only advised helpers keeps every cookie in the list valid for Unadvise.
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        // Detaches at most one matching helper; a handler that was never added, or null, matches
        // nothing.
        remove
        {
            // Taken with the same guard as add.
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);

                // With no list there is no connection and nothing to match.
                if (this.m_aEventSinkHelpers != null)
                {
                    // The size before removal, which the last-helper test relies on.
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    // An empty list is possible after Init when Advise threw; then no scan runs.
                    if (0 < count)
                    {
                        while (true)
                        {
                            _IVideoInputStateEvents_SinkHelper helper = (_IVideoInputStateEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                            // The first matching helper in add order wins.
                            if ((helper.m_VideoInputStateChangedDelegate != null) && helper.m_VideoInputStateChangedDelegate.Equals((_IVideoInputStateEvents_VideoInputStateChangedEventHandler)value))
                            {
                                // Taken out of the list even if the following Unadvise throws.
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Example: count 3 removes one and keeps the connection open with
                                // 2 left; count 1 releases it.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    // Both fields go null together, so add re-runs Init.
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                            // Exits once index reaches the original count.
                            if (index >= count)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }
        }

        /// <summary>
        /// Construction makes no COM call; the cast validates the argument at once.
        /// </summary>
        public _IVideoInputStateEvents_EventProvider(object connectionPointContainer)
        {
            this.m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)connectionPointContainer, false);
        }

        public void Dispose()
        {
            // Reflection reaches the protected Finalize override so Dispose can run the teardown
            // synchronously.
            this.GetType().GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Unadvises every sink still attached and releases the connection point, leaving the
        /// provider as the last remove does. Dispose runs it at once, the collector otherwise.
        /// </summary>
        ~_IVideoInputStateEvents_EventProvider()
        {
            // Same monitor as the accessors.
            lock (this)
            {
                try
                {
                    // Nothing to do when no connection is open.
                    if (this.m_ConnectionPoint != null)
                    {
                        for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++)
                        {
                            // A throw here abandons the remaining unadvises and the release.
                            this.m_ConnectionPoint.Unadvise(((_IVideoInputStateEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
                        }
                        // Releases the connection point before both fields are cleared.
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
    
    /// <summary>
    /// Only the VCA event interface is visible to COM on this class.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IVideoInputVCAEvents_SinkHelper : _IVideoInputVCAEvents
    {
        /// <summary>
        /// Set from Advise by add; used by remove and teardown.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// The one handler this helper forwards motion-detector state changes to.
        /// </summary>
        public _IVideoInputVCAEvents_MotionDetectorsStateChangedEventHandler m_MotionDetectorsStateChangedDelegate;

        /// <summary>
        /// Forwards the input and both integer arguments unchanged when a handler is set.
        /// </summary>
        public void MotionDetectorsStateChanged(IVideoInput A_1, int A_2, int A_3)
        {
            if (m_MotionDetectorsStateChangedDelegate != null)
            {
                m_MotionDetectorsStateChangedDelegate(A_1, A_2, A_3);
            }
        }

        /// <summary>
        /// Internal constructor; the provider fills cookie and handler.
        /// </summary>
        internal _IVideoInputVCAEvents_SinkHelper() 
        {
            m_dwCookie = 0;
            m_MotionDetectorsStateChangedDelegate = null;
        }
    }
    


    internal sealed partial class _IVideoInputVCAEvents_EventProvider : _IVideoInputVCAEvents_Event, IDisposable
    {
        /// <summary>
        /// Weak link to the source object; Init needs it alive.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// List of advised helpers, null while disconnected.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null tells add to run Init first.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Looks up the VCA connection point and starts an empty list.
        /// </summary>
        private void Init()
        {
            IConnectionPoint ppCP = null;
            // IID of the VCA event interface in Guid byte-array form.
            Guid riid = new Guid(new byte[] { 0xcc, 0x49, 0x7f, 0xe0, 0x53, 0x88, 0xc2, 0x42, 0xa4, 0x1a, 0x05, 0x62, 0xc3, 0x6c, 0x12, 0x6f });
            ((IConnectionPointContainer)this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref riid, out ppCP);
            this.m_ConnectionPoint = (IConnectionPoint)ppCP;
            // Filled only by successful adds.
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// One helper and one cookie per added handler.
        /// </summary>
        public event _IVideoInputVCAEvents_MotionDetectorsStateChangedEventHandler MotionDetectorsStateChanged
        {
        add
        {
            // Set by Monitor.Enter only once the lock is held.
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);

                // Connects lazily on the first add, and again after the last remove.
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }

                _IVideoInputVCAEvents_SinkHelper item = new _IVideoInputVCAEvents_SinkHelper();
                int dwCookie = 0;
                // If Advise throws, nothing is added to the list.
                this.m_ConnectionPoint.Advise(item, out dwCookie);
                item.m_dwCookie = dwCookie;
                // Until this assignment, callbacks reach a helper whose delegate is null and are
                // ignored.
                item.m_MotionDetectorsStateChangedDelegate = value;
                // The list contains only helpers with valid cookies.
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        // Drops the first helper whose handler equals the given one; no match means no change.
        remove
        {
            // Guarded locking identical to add.
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);

                // Null list: not connected, so nothing to do.
                if (this.m_aEventSinkHelpers != null)
                {
                    // Size before removal; count <= 1 later means this was the last helper.
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    // Skips the scan when the list is empty.
                    if (0 < count)
                    {
                        while (true)
                        {
                            _IVideoInputVCAEvents_SinkHelper helper = (_IVideoInputVCAEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                            // Delegate equality, not reference identity, decides the match.
                            if ((helper.m_MotionDetectorsStateChangedDelegate != null) && helper.m_MotionDetectorsStateChangedDelegate.Equals((_IVideoInputVCAEvents_MotionDetectorsStateChangedEventHandler)value))
                            {
                                // List entry removed before unadvising.
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // True for count 1, so the last remove closes the connection.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    // Forces Init on the next add.
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                            // No match among the count entries ends the loop.
                            if (index >= count)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }
        }

        /// <summary>
        /// Stores the container without contacting it.
        /// </summary>
        public _IVideoInputVCAEvents_EventProvider(object connectionPointContainer)
        {
            this.m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)connectionPointContainer, false);
        }

        public void Dispose()
        {
            // Runs the destructor's teardown immediately and suppresses the later finalizer call.
            this.GetType().GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Unadvises every sink still attached and releases the connection point, leaving the
        /// provider as the last remove does. Dispose runs it at once, the collector otherwise.
        /// </summary>
        ~_IVideoInputVCAEvents_EventProvider()
        {
            // Serialised with subscription changes.
            lock (this)
            {
                try
                {
                    // Skips teardown if never connected or already released.
                    if (this.m_ConnectionPoint != null)
                    {
                        for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++)
                        {
                            // Unadvise by cookie; the first failure ends the teardown here.
                            this.m_ConnectionPoint.Unadvise(((_IVideoInputVCAEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
                        }
                        // Drops the connection point reference before the fields are reset.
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
    
    /// <summary>
    /// COM sees only the video inputs event interface on this helper.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IVideoInputsEvents_SinkHelper : _IVideoInputsEvents
    {
        /// <summary>
        /// The only state this helper has; 0 until a cookie is stored.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Starts with cookie 0.
        /// </summary>
        internal _IVideoInputsEvents_SinkHelper() 
        {
            m_dwCookie = 0;
        }
    }
    

    internal sealed partial class _IVideoInputsEvents_EventProvider : _IVideoInputsEvents_Event, IDisposable
    {
        /// <summary>
        /// Weakly held source for the video inputs events.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Null until Init; the finalizer walks it only when the connection point is set.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Paired with the list: both null or both set.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Connects to the video inputs event interface and starts an empty list.
        /// </summary>
        private void Init()
        {
            IConnectionPoint ppCP = null;
            // IID of the video inputs event interface in Guid byte-array form.
            Guid riid = new Guid(new byte[] { 0x1c, 0x67, 0x4b, 0xd3, 0x3f, 0x87, 0x94, 0x4d, 0x8c, 0xec, 0x7d, 0x3a, 0xd5, 0x5b, 0x85, 0x90 });
            ((IConnectionPointContainer)this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref riid, out ppCP);
            this.m_ConnectionPoint = (IConnectionPoint)ppCP;
            // Started empty, with no sinks inherited from an earlier connection.
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Keeps only a weak reference; the cast checks the argument type now.
        /// </summary>
        public _IVideoInputsEvents_EventProvider(object connectionPointContainer)
        {
            this.m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)connectionPointContainer, false);
        }

        public void Dispose()
        {
            // Invokes the destructor body directly, then suppresses the collector's call.
            this.GetType().GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Unadvises every sink still attached and releases the connection point, leaving the
        /// provider as the last remove does. Dispose runs it at once, the collector otherwise.
        /// </summary>
        ~_IVideoInputsEvents_EventProvider()
        {
            // Same monitor that Init's callers would hold.
            lock (this)
            {
                try
                {
                    // Nothing is released if Init never ran.
                    if (this.m_ConnectionPoint != null)
                    {
                        for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++)
                        {
                            // Items are cast to this provider's helper type; each stored cookie is
                            // unadvised in turn.
                            this.m_ConnectionPoint.Unadvise(((_IVideoInputsEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
                        }
                        // Releases the connection point before the fields are cleared.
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
    
    /// <summary>
    /// Exposed to COM only as the audio inputs event interface.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IAudioInputsEvents_SinkHelper : _IAudioInputsEvents
    {
        /// <summary>
        /// Holds the Advise cookie; 0 until set.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Initialises the cookie to 0.
        /// </summary>
        internal _IAudioInputsEvents_SinkHelper() 
        {
            m_dwCookie = 0;
        }
    }
    

    internal sealed partial class _IAudioInputsEvents_EventProvider : _IAudioInputsEvents_Event, IDisposable
    {
        /// <summary>
        /// Weak link to the audio inputs source.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Helper list, null while no connection is open.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Set only by Init and cleared by teardown.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Finds the audio inputs connection point and starts an empty list.
        /// </summary>
        private void Init()
        {
            IConnectionPoint ppCP = null;
            // IID of the audio inputs event interface in Guid byte-array form.
            Guid riid = new Guid(new byte[] { 0x56, 0xf5, 0xec, 0x7c, 0xee, 0x05, 0xaa, 0x48, 0xa0, 0xe2, 0x7f, 0x01, 0x86, 0x1f, 0x31, 0x8e });
            ((IConnectionPointContainer)this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref riid, out ppCP);
            this.m_ConnectionPoint = (IConnectionPoint)ppCP;
            // Fresh list for the new connection.
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Stores the container weakly; an object that is not a container fails the cast here.
        /// </summary>
        public _IAudioInputsEvents_EventProvider(object connectionPointContainer)
        {
            this.m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)connectionPointContainer, false);
        }

        public void Dispose()
        {
            // Reflection call to the destructor, followed by suppression of the finalizer.
            this.GetType().GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Unadvises every sink still attached and releases the connection point, leaving the
        /// provider as the last remove does. Dispose runs it at once, the collector otherwise.
        /// </summary>
        ~_IAudioInputsEvents_EventProvider()
        {
            // Takes the provider's monitor for the whole teardown.
            lock (this)
            {
                try
                {
                    // Skipped when no connection was made.
                    if (this.m_ConnectionPoint != null)
                    {
                        for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++)
                        {
                            // Unadvises each stored cookie; an exception stops the loop and skips
                            // the release.
                            this.m_ConnectionPoint.Unadvise(((_IAudioInputsEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
                        }
                        // Releases the connection point, then clears both fields.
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
    
    /// <summary>
    /// Exposed to COM only through the video output event interface.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IVideoOutputEvents_SinkHelper : _IVideoOutputEvents
    {
        /// <summary>
        /// Cookie returned by Advise; 0 until add sets it.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Handler for output name updates, one per helper.
        /// </summary>
        public _IVideoOutputEvents_NameUpdatedEventHandler m_NameUpdatedDelegate;

        /// <summary>
        /// Passes the new name string through unchanged, null included, when a handler is set.
        /// </summary>
        public void NameUpdated(string A_1)
        {
            if (m_NameUpdatedDelegate != null)
            {
                m_NameUpdatedDelegate(A_1);
            }
        }

        /// <summary>
        /// Helper starts with no cookie and no handler.
        /// </summary>
        internal _IVideoOutputEvents_SinkHelper() 
        {
            m_dwCookie = 0;
            m_NameUpdatedDelegate = null;
        }
    }


    internal sealed partial class _IVideoOutputEvents_EventProvider : _IVideoOutputEvents_Event, IDisposable
    {
        /// <summary>
        /// Weak link to the video output source.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Null while disconnected, which remove reads as "nothing subscribed".
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null makes add call Init.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Looks up the video output connection point and starts an empty helper list.
        /// </summary>
        private void Init()
        {
            IConnectionPoint ppCP = null;
            // IID of the video output event interface in Guid byte-array form.
            Guid riid = new Guid(new byte[] { 0xba, 0x83, 0x6d, 0x9f, 0xc6, 0x66, 0xe2, 0x41, 0xb4, 0x38, 0x25, 0xf9, 0x3b, 0xf2, 0x90, 0x45 });
            ((IConnectionPointContainer)this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref riid, out ppCP);
            this.m_ConnectionPoint = (IConnectionPoint)ppCP;
            // Empty until an add succeeds.
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Adding a handler twice creates two subscriptions, and each remove takes away one.
        /// </summary>
        public event _IVideoOutputEvents_NameUpdatedEventHandler NameUpdated
        {
        add
        {
            // Exits only a monitor that was really entered.
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);

                // Lazy connection on the first add after construction or after the last remove.
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }

                _IVideoOutputEvents_SinkHelper item = new _IVideoOutputEvents_SinkHelper();
                int dwCookie = 0;
                // A throw leaves the list unchanged.
                this.m_ConnectionPoint.Advise(item, out dwCookie);
                item.m_dwCookie = dwCookie;
                // The handler is set after Advise; earlier callbacks see null and are skipped.
                item.m_NameUpdatedDelegate = value;
                // Only advised helpers are listed.
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        // Detaches the first helper whose handler equals value; no match changes nothing.
        remove
        {
            // Same guarded monitor pattern as add.
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);

                // Not connected: nothing to remove.
                if (this.m_aEventSinkHelpers != null)
                {
                    // Read before RemoveAt, so it is the size that includes the helper being
                    // removed.
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    // Avoids indexing an empty list.
                    if (0 < count)
                    {
                        while (true)
                        {
                            _IVideoOutputEvents_SinkHelper helper = (_IVideoOutputEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                            // Matches by delegate equality, in add order.
                            if ((helper.m_NameUpdatedDelegate != null) && helper.m_NameUpdatedDelegate.Equals((_IVideoOutputEvents_NameUpdatedEventHandler)value))
                            {
                                // Removed from the list before Unadvise.
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Example: count 1 means the list is now empty, so the connection
                                // point is released.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    // The next add runs Init again.
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                            // Ends after all count entries were checked.
                            if (index >= count)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }
        }

        /// <summary>
        /// No COM call here; the cast validates the argument immediately.
        /// </summary>
        public _IVideoOutputEvents_EventProvider(object connectionPointContainer)
        {
            this.m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)connectionPointContainer, false);
        }

        public void Dispose()
        {
            // Invokes the destructor body now and then suppresses the collector's later call.
            this.GetType().GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Unadvises every sink still attached and releases the connection point, leaving the
        /// provider as the last remove does. Dispose runs it at once, the collector otherwise.
        /// </summary>
        ~_IVideoOutputEvents_EventProvider()
        {
            // The teardown holds the same monitor as the accessors.
            lock (this)
            {
                try
                {
                    // Nothing to release when disconnected.
                    if (this.m_ConnectionPoint != null)
                    {
                        for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++)
                        {
                            // Each stored cookie is unadvised in turn; the first exception ends
                            // the teardown.
                            this.m_ConnectionPoint.Unadvise(((_IVideoOutputEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
                        }
                        // Releases the connection point, then resets both fields.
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
    
    /// <summary>
    /// Only the second video output event interface is visible to COM on this class.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IVideoOutputEvents2_SinkHelper : _IVideoOutputEvents2
    {
        /// <summary>
        /// Advise cookie for this subscription; 0 until stored.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// The single handler for display configuration changes.
        /// </summary>
        public _IVideoOutputEvents2_DisplayConfigurationChangedEventHandler m_DisplayConfigurationChangedDelegate;

        /// <summary>
        /// Forwards the display configuration and the output to the handler when one is set.
        /// </summary>
        public void DisplayConfigurationChanged(IDisplayConfiguration A_1, IVideoOutput A_2)
        {
            if (m_DisplayConfigurationChangedDelegate != null)
            {
                m_DisplayConfigurationChangedDelegate(A_1, A_2);
            }
        }

        /// <summary>
        /// Starts with cookie 0 and no handler.
        /// </summary>
        internal _IVideoOutputEvents2_SinkHelper()
        {
            m_dwCookie = 0;
            m_DisplayConfigurationChangedDelegate = null;
        }
    }
}
