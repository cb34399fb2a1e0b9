/*
 * Connects .NET event handlers to COM connection-point events. Each event provider reaches its
 * source object only through a weak reference. On the first handler added, the provider asks that
 * source for the connection point of one event interface and creates a list of sinks. Every added
 * handler gets its own sink helper, which is advised on that connection point; the returned cookie
 * is kept on the helper so that remove can unadvise the same sink later. The sink helpers
 * implement the event interfaces the source calls and forward each call to the delegate stored in
 * the matching slot. Releasing the connection point on the last remove, in Dispose or in the
 * finalizer returns a provider to its starting state, and add, remove and the finalizer all lock
 * on the provider itself.
 */
namespace EvleDex {
    using System;
    using System.Runtime.InteropServices;
    using System.Collections;
    
    /// <summary>
    /// With ClassInterfaceType.None no class interface is exposed, so COM callers reach this helper
    /// only through the event interface it implements, and FHidden keeps it out of type-library
    /// browsing. The source calls Welcome on each helper that was advised on its connection point.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _IPFControlEvents_SinkHelper : _IPFControlEvents {
        
        /// <summary>
        /// Set by the provider after Advise returns. Until then it is null, and the check in
        /// Welcome means a call arriving in that gap does nothing.
        /// </summary>
        public _IPFControlEvents_WelcomeEventHandler m_WelcomeDelegate;
        
        /// <summary>
        /// The cookie Advise returned for this helper, later handed back to Unadvise. It stays 0
        /// from construction until Advise succeeds.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Forwards the call with no arguments to the stored handler, or returns at once when no
        /// handler has been set.
        /// </summary>
        public void Welcome() {
            if ((this.m_WelcomeDelegate != null)) {
                this.m_WelcomeDelegate();
            }
        }
        
        /// <summary>
        /// Code in this assembly, such as a provider's add accessor, creates helpers through this
        /// constructor. The explicit resets give the same values the fields would have by default.
        /// </summary>
        internal _IPFControlEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_WelcomeDelegate = null;
        }
    }
    
    /// <summary>
    /// Has the same shape as the control sink above, but for the object event interface.
    /// _IPFObjectEvents_EventProvider creates one of these for each Welcome handler added.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _IPFObjectEvents_SinkHelper : _IPFObjectEvents {
        
        /// <summary>
        /// Filled by the provider's add accessor right after Advise. It is null before that, so a
        /// Welcome call that arrives early is dropped.
        /// </summary>
        public _IPFObjectEvents_WelcomeEventHandler m_WelcomeDelegate;
        
        /// <summary>
        /// The provider matches this cookie to Unadvise when the handler held here is removed, or
        /// when the provider is torn down.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// The null check also covers a helper whose handler was added as null: Welcome then
        /// reaches no handler code.
        /// </summary>
        public void Welcome() {
            if ((this.m_WelcomeDelegate != null)) {
                this.m_WelcomeDelegate();
            }
        }
        
        internal _IPFObjectEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_WelcomeDelegate = null;
        }
    }
    
    /// <summary>
    /// Forwards the data stream's three callbacks, each to its own delegate slot. A slot left null
    /// turns its callback into a no-op, so a helper with only one slot set can still receive all
    /// three calls without error.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _IDataStreamEvents_SinkHelper : _IDataStreamEvents {
        
        /// <summary>
        /// Each slot holds one handler. A slot that is never assigned keeps the null it was given
        /// in the constructor.
        /// </summary>
        public _IDataStreamEvents_DisconnectedEventHandler m_DisconnectedDelegate;
        
        public _IDataStreamEvents_VolumeChangedEventHandler m_VolumeChangedDelegate;
        
        public _IDataStreamEvents_ConnectionStateChangedEventHandler m_ConnectionStateChangedDelegate;
        
        /// <summary>
        /// The Advise cookie for this helper, 0 until a connection point returns one.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// The stream that raised the event is passed on unchanged as the first argument, so the
        /// handler can tell which stream it came from.
        /// </summary>
        public void Disconnected(IDataStream pIDataStream) {
            if ((this.m_DisconnectedDelegate != null)) {
                this.m_DisconnectedDelegate(pIDataStream);
            }
        }
        
        /// <summary>
        /// Volume is forwarded exactly as received; no range check or conversion happens here.
        /// </summary>
        public void VolumeChanged(IDataStream pIDataStream, int Volume) {
            if ((this.m_VolumeChangedDelegate != null)) {
                this.m_VolumeChangedDelegate(pIDataStream, Volume);
            }
        }
        
        /// <summary>
        /// ConnectResult is passed on as the enum value the source sent.
        /// </summary>
        public void ConnectionStateChanged(IDataStream pIDataStream, ConnectResultEnum ConnectResult) {
            if ((this.m_ConnectionStateChangedDelegate != null)) {
                this.m_ConnectionStateChangedDelegate(pIDataStream, ConnectResult);
            }
        }
        
        internal _IDataStreamEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_DisconnectedDelegate = null;
            this.m_VolumeChangedDelegate = null;
            this.m_ConnectionStateChangedDelegate = null;
        }
    }
    
    /// <summary>
    /// Forwards device detection and removal from the finder to two delegate slots. The provider
    /// fills one slot per helper, so for each event the source sends, only the helpers added for
    /// that event run a handler.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _IDeviceFinderEvents_SinkHelper : _IDeviceFinderEvents {
        
        public _IDeviceFinderEvents_DeviceDetectedEventHandler m_DeviceDetectedDelegate;
        
        public _IDeviceFinderEvents_DeviceRemovedEventHandler m_DeviceRemovedDelegate;
        
        public int m_dwCookie;
        
        /// <summary>
        /// pDeviceInfo goes to the handler unchanged, and the helper keeps no reference to it after
        /// the call.
        /// </summary>
        public void DeviceDetected(IDeviceInfo pDeviceInfo) {
            if ((this.m_DeviceDetectedDelegate != null)) {
                this.m_DeviceDetectedDelegate(pDeviceInfo);
            }
        }
        
        public void DeviceRemoved(IDeviceInfo pDeviceInfo) {
            if ((this.m_DeviceRemovedDelegate != null)) {
                this.m_DeviceRemovedDelegate(pDeviceInfo);
            }
        }
        
        /// <summary>
        /// Both slots start null, so a new helper ignores both callbacks until the provider fills
        /// one.
        /// </summary>
        internal _IDeviceFinderEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_DeviceDetectedDelegate = null;
            this.m_DeviceRemovedDelegate = null;
        }
    }
    
    /// <summary>
    /// Carries four delegate slots for the device proxy's events. Every helper advised on the
    /// proxy's connection point receives all four callbacks. _IDeviceProxyEvents_EventProvider
    /// fills one slot per helper, so on each helper three of the four calls stop at the null check.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _IDeviceProxyEvents_SinkHelper : _IDeviceProxyEvents {
        
        public _IDeviceProxyEvents_ConnectionStateChangedEventHandler m_ConnectionStateChangedDelegate;
        
        public _IDeviceProxyEvents_DeviceEventReceivedEventHandler m_DeviceEventReceivedDelegate;
        
        public _IDeviceProxyEvents_ConfigurationChangedEventHandler m_ConfigurationChangedDelegate;
        
        public _IDeviceProxyEvents_AlarmStateChangedEventHandler m_AlarmStateChangedDelegate;
        
        public int m_dwCookie;
        
        /// <summary>
        /// DeviceProxy arrives typed as object and is passed on without a cast, which leaves any
        /// cast to the handler.
        /// </summary>
        public void ConnectionStateChanged(object DeviceProxy, ConnectResultEnum ConnectResult) {
            if ((this.m_ConnectionStateChangedDelegate != null)) {
                this.m_ConnectionStateChangedDelegate(DeviceProxy, ConnectResult);
            }
        }
        
        /// <summary>
        /// The BVIPDeviceEvent value is handed to the handler as received.
        /// </summary>
        public void DeviceEventReceived(object DeviceProxy, BVIPDeviceEvent DeviceEvent) {
            if ((this.m_DeviceEventReceivedDelegate != null)) {
                this.m_DeviceEventReceivedDelegate(DeviceProxy, DeviceEvent);
            }
        }
        
        public void ConfigurationChanged(object DeviceProxy, ConfigurationActionEnum ConfigurationAction) {
            if ((this.m_ConfigurationChangedDelegate != null)) {
                this.m_ConfigurationChangedDelegate(DeviceProxy, ConfigurationAction);
            }
        }
        
        public void AlarmStateChanged(object DeviceProxy, AlarmStateEnum AlarmState) {
            if ((this.m_AlarmStateChangedDelegate != null)) {
                this.m_AlarmStateChangedDelegate(DeviceProxy, AlarmState);
            }
        }
        
        /// <summary>
        /// With all slots null, a new helper ignores every callback until the provider assigns one.
        /// </summary>
        internal _IDeviceProxyEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_ConnectionStateChangedDelegate = null;
            this.m_DeviceEventReceivedDelegate = null;
            this.m_ConfigurationChangedDelegate = null;
            this.m_AlarmStateChangedDelegate = null;
        }
    }
    
    /// <summary>
    /// Turns adding and removing Welcome handlers into Advise and Unadvise calls on the object
    /// event connection point. Its state is three fields guarded by a lock on this: the weakly held
    /// container, the list of advised sinks and the connection point. The last two are null
    /// together before the first add and after the last remove.
    /// </summary>
    internal sealed class _IPFObjectEvents_EventProvider : _IPFObjectEvents_Event, System.IDisposable {
        
        /// <summary>
        /// The reference is weak, with trackResurrection false, so this provider does not keep the
        /// COM container alive. Init reads Target and needs the container to still be reachable
        /// when it runs.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;
        
        /// <summary>
        /// Holds the sink helpers in the order they were added, one per handler; remove searches it
        /// from front to back.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Null until the first add, and null again after the last remove or a teardown. Add tests
        /// it to decide whether Init must run.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// The explicit cast throws InvalidCastException when the object is not an
        /// IConnectionPointContainer, so a wrong container fails here at construction rather than
        /// at the first add.
        /// </summary>
        public _IPFObjectEvents_EventProvider(object connectionPointContainer) {
            this.m_wkConnectionPointContainer = new System.WeakReference(((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(connectionPointContainer)), false);
        }
        
        /// <summary>
        /// Add calls this only while holding the lock and only when no connection point is held. It
        /// asks the container for the connection point of the interface whose id is built from the
        /// 16 bytes below, then starts an empty sink list.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
            System.Guid iid = new System.Guid(new byte[] {
                        203,
                        37,
                        208,
                        208,
                        219,
                        225,
                        68,
                        78,
                        183,
                        75,
                        115,
                        193,
                        98,
                        230,
                        189,
                        150});
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(this.m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref iid, out connectionPoint);
            // FindConnectionPoint returns the connection point through its out parameter. The
            // provider keeps it until the last sink is removed.
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(connectionPoint));
            // A new, empty list is made on each Init, so sinks from an earlier, released
            // connection point are never mixed with new ones.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Each add makes a new sink, even when the same delegate is added twice. Two adds of one
        /// delegate give two cookies, and that delegate then runs twice for every Welcome.
        /// </summary>
        public event _IPFObjectEvents_WelcomeEventHandler Welcome {
        add {
            _IPFObjectEvents_SinkHelper sinkHelper;
            int cookie;
            bool lockTaken = false;
            try {
                // Monitor.Enter sets lockTaken only once the lock is actually held, so the finally
                // block exits only a lock that this call owns.
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                // Advise runs before the delegate is stored. If Advise throws, the exception
                // leaves the accessor, and the helper never reaches the list.
                sinkHelper = new _IPFObjectEvents_SinkHelper();
                cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_WelcomeDelegate = value;
                // The list is extended last, so it holds only sinks whose Advise succeeded.
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                if (lockTaken)
                    System.Threading.Monitor.Exit(this);
            }
        }
        
        // Removes and unadvises the first sink, in add order, whose handler equals value. With no
        // sinks, or no match, it does nothing. A null value matches nothing, because sinks with a
        // null handler are skipped and no stored handler equals null.
        remove {
            int count;
            int index;
            _IPFObjectEvents_SinkHelper sinkHelper;
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_aEventSinkHelpers != null)) {
                    count = this.m_aEventSinkHelpers.Count;
                    // count is read before removal. Every path that removes an item breaks
                    // out right away, so the stale bound is never used after the list shrinks.
                    for (index = 0; (index < count); index = (index + 1)) {
                        sinkHelper = ((_IPFObjectEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        // Delegate.Equals compares target and method, so a new delegate made over
                        // the same method and instance still matches the one that was added.
                        if (((sinkHelper.m_WelcomeDelegate != null) 
                                    && sinkHelper.m_WelcomeDelegate.Equals(value))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // count counts all sinks before this removal. With 3 sinks,
                            // removing one leaves 2 and keeps the connection point. Only when the
                            // count was 1 does the code go on to release it.
                            if ((count > 1)) {
                                break;
                            }
                            // The only remaining sink is now gone, so the provider drops its
                            // reference to the connection point and returns to its state before
                            // the first add. The next add runs Init again and queries the
                            // container afresh.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                if (lockTaken)
                    System.Threading.Monitor.Exit(this);
            }
        }
        }
        
        /// <summary>
        /// Runs the finalizer body at once by finding, through reflection, the non-public instance
        /// method Finalize that the destructor defines. A second Dispose finds the connection point
        /// already null and does nothing.
        /// </summary>
        public void Dispose() {
            this.GetType().GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            // This takes the object off the finalization queue, so the collector does not run the
            // same teardown a second time.
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Unadvises every sink still attached and releases the connection point, leaving the
        /// provider as the last remove does. Dispose runs it at once, the collector otherwise.
        /// </summary>
        ~_IPFObjectEvents_EventProvider() {
            // Takes the same monitor that add and remove enter, so a teardown cannot overlap an
            // add or remove running on another thread.
            lock (this) {
                try {
                    if (this.m_ConnectionPoint != null) {
                        // Unadvises the sinks in list order, which is the order their handlers
                        // were added.
                        for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++) {
                            this.m_ConnectionPoint.Unadvise(((_IPFObjectEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
                        }
                        // The fields are cleared only after every Unadvise and the release have
                        // succeeded; when one of them throws, the catch below leaves the fields as
                        // they were.
                        Marshal.ReleaseComObject(this.m_ConnectionPoint);
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                    }
                }
                // A finalizer must not throw; a sink the source already dropped is left as it is.
                catch (Exception) {
                }
            }
        }
    }
    
    /// <summary>
    /// Works the same way as the object-event provider above, but is bound to the control event
    /// interface through its own interface id and keeps _IPFControlEvents_SinkHelper instances in
    /// its list.
    /// </summary>
    internal sealed class _IPFControlEvents_EventProvider : _IPFControlEvents_Event, System.IDisposable {
        
        /// <summary>
        /// Held weakly, like the other providers. Every Init reads Target, so an add made after the
        /// last remove needs the container to still be alive.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;
        
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Shares its null state with m_aEventSinkHelpers: the two fields are set together in Init
        /// and cleared together.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        public _IPFControlEvents_EventProvider(object connectionPointContainer) {
            this.m_wkConnectionPointContainer = new System.WeakReference(((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(connectionPointContainer)), false);
        }
        
        /// <summary>
        /// Looks up the control event connection point by the id below and starts a new sink list.
        /// Add calls it whenever the connection point is null.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
            System.Guid iid = new System.Guid(new byte[] {
                        211,
                        26,
                        86,
                        176,
                        54,
                        130,
                        32,
                        79,
                        177,
                        73,
                        253,
                        78,
                        101,
                        89,
                        172,
                        233});
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(this.m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref iid, out connectionPoint);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(connectionPoint));
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// For example, adding handlers h1 and then h2 gives the list [s1, s2], each with the
        /// cookie the source returned. Removing h1 unadvises s1 and keeps the connection point,
        /// since count was 2.
        /// </summary>
        public event _IPFControlEvents_WelcomeEventHandler Welcome {
        add {
            _IPFControlEvents_SinkHelper sinkHelper;
            int cookie;
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                sinkHelper = new _IPFControlEvents_SinkHelper();
                cookie = 0;
                // The cookie is whatever the source returns. It is not checked here and is used
                // only as the argument to Unadvise.
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_WelcomeDelegate = value;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                if (lockTaken)
                    System.Threading.Monitor.Exit(this);
            }
        }
        
        // Scans from index 0, so when a delegate was added more than once, the earliest sink for
        // it is removed first, one per call.
        remove {
            int count;
            int index;
            _IPFControlEvents_SinkHelper sinkHelper;
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_aEventSinkHelpers != null)) {
                    count = this.m_aEventSinkHelpers.Count;
                    for (index = 0; (index < count); index = (index + 1)) {
                        sinkHelper = ((_IPFControlEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_WelcomeDelegate != null) 
                                    && sinkHelper.m_WelcomeDelegate.Equals(value))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            // Reached only when the removed sink was the only one.
                            // ReleaseComObject drops this wrapper's reference, so the source no
                            // longer has it held from here.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                if (lockTaken)
                    System.Threading.Monitor.Exit(this);
            }
        }
        }
        
        /// <summary>
        /// Dispose and the finalizer share one teardown. The reflection call runs the destructor
        /// body now, and the next line stops the collector from repeating it.
        /// </summary>
        public void Dispose() {
            this.GetType().GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Unadvises every sink still attached and releases the connection point, leaving the
        /// provider as the last remove does. Dispose runs it at once, the collector otherwise.
        /// </summary>
        ~_IPFControlEvents_EventProvider() {
            // lock(this) is the same monitor that add and remove acquire with Monitor.Enter, so
            // the three never run at the same time.
            lock (this) {
                try {
                    if (this.m_ConnectionPoint != null) {
                        // After a teardown the list is null together with the connection point,
                        // and the guard above keeps this loop from reading a null list.
                        for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++) {
                            this.m_ConnectionPoint.Unadvise(((_IPFControlEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
                        }
                        Marshal.ReleaseComObject(this.m_ConnectionPoint);
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                    }
                }
                // A finalizer must not throw; a sink the source already dropped is left as it is.
                catch (Exception) {
                }
            }
        }
    }
    
    /// <summary>
    /// Exposes four device proxy events over one connection point and one shared sink list. Each
    /// add creates a helper with only that event's slot filled, so the list mixes helpers for
    /// different events. The connection point is held as long as any helper of any of the four
    /// events remains.
    /// </summary>
    internal sealed class _IDeviceProxyEvents_EventProvider : _IDeviceProxyEvents_Event, System.IDisposable {
        
        private System.WeakReference m_wkConnectionPointContainer;
        
        /// <summary>
        /// One list serves all four events; an entry's filled slot shows which event it was added
        /// for.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        public _IDeviceProxyEvents_EventProvider(object connectionPointContainer) {
            this.m_wkConnectionPointContainer = new System.WeakReference(((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(connectionPointContainer)), false);
        }
        
        /// <summary>
        /// Runs once for all four events, on the first add of any of them.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
            System.Guid iid = new System.Guid(new byte[] {
                        180,
                        196,
                        203,
                        155,
                        182,
                        3,
                        77,
                        75,
                        150,
                        92,
                        5,
                        137,
                        162,
                        218,
                        56,
                        202});
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(this.m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref iid, out connectionPoint);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(connectionPoint));
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Adding a handler here and another to AlarmStateChanged gives two helpers on the same
        /// connection point. The source calls all four methods on both, and each helper forwards
        /// only its own event.
        /// </summary>
        public event _IDeviceProxyEvents_ConnectionStateChangedEventHandler ConnectionStateChanged {
        add {
            _IDeviceProxyEvents_SinkHelper sinkHelper;
            int cookie;
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                sinkHelper = new _IDeviceProxyEvents_SinkHelper();
                cookie = 0;
                // Advise uses the connection point shared with the other three events, created by
                // whichever add came first.
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_ConnectionStateChangedDelegate = value;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                if (lockTaken)
                    System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Matching looks only at the ConnectionStateChanged slot, so sinks for the other events
        /// are skipped. count includes those sinks as well. For example, with one
        /// ConnectionStateChanged sink and one AlarmStateChanged sink, the count is 2 and the
        /// connection point is kept.
        /// </summary>
        remove {
            int count;
            int index;
            _IDeviceProxyEvents_SinkHelper sinkHelper;
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_aEventSinkHelpers != null)) {
                    count = this.m_aEventSinkHelpers.Count;
                    for (index = 0; (index < count); index = (index + 1)) {
                        sinkHelper = ((_IDeviceProxyEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_ConnectionStateChangedDelegate != null) 
                                    && sinkHelper.m_ConnectionStateChangedDelegate.Equals(value))) {
                            // Only this entry's cookie is unadvised; helpers added for the other
                            // events keep theirs and stay connected.
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                if (lockTaken)
                    System.Threading.Monitor.Exit(this);
            }
        }
        }
        
        /// <summary>
        /// For example, one DeviceEventReceived sink plus two ConfigurationChanged sinks gives a
        /// list of three. Removing the DeviceEventReceived handler reads count 3, unadvises that
        /// one sink and keeps the connection point.
        /// </summary>
        public event _IDeviceProxyEvents_DeviceEventReceivedEventHandler DeviceEventReceived {
        add {
            _IDeviceProxyEvents_SinkHelper sinkHelper;
            int cookie;
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                sinkHelper = new _IDeviceProxyEvents_SinkHelper();
                cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_DeviceEventReceivedDelegate = value;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                if (lockTaken)
                    System.Threading.Monitor.Exit(this);
            }
        }
        
        // Compares each entry's DeviceEventReceived slot with value, skipping entries whose slot
        // is null, which are the helpers added for the other three events.
        remove {
            int count;
            int index;
            _IDeviceProxyEvents_SinkHelper sinkHelper;
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_aEventSinkHelpers != null)) {
                    count = this.m_aEventSinkHelpers.Count;
                    for (index = 0; (index < count); index = (index + 1)) {
                        sinkHelper = ((_IDeviceProxyEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_DeviceEventReceivedDelegate != null) 
                                    && sinkHelper.m_DeviceEventReceivedDelegate.Equals(value))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            // Reached only when the removed helper was the sole entry, so no sink
                            // of any of the four events remains.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                if (lockTaken)
                    System.Threading.Monitor.Exit(this);
            }
        }
        }
        
        /// <summary>
        /// This add writes value only into the helper's ConfigurationChanged slot; the source's
        /// ConfigurationAction reaches it through that helper method.
        /// </summary>
        public event _IDeviceProxyEvents_ConfigurationChangedEventHandler ConfigurationChanged {
        add {
            _IDeviceProxyEvents_SinkHelper sinkHelper;
            int cookie;
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                sinkHelper = new _IDeviceProxyEvents_SinkHelper();
                cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_ConfigurationChangedDelegate = value;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                if (lockTaken)
                    System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// This matches on the ConfigurationChanged slot. count includes sinks of every event on
        /// this provider.
        /// </summary>
        remove {
            int count;
            int index;
            _IDeviceProxyEvents_SinkHelper sinkHelper;
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_aEventSinkHelpers != null)) {
                    count = this.m_aEventSinkHelpers.Count;
                    for (index = 0; (index < count); index = (index + 1)) {
                        sinkHelper = ((_IDeviceProxyEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_ConfigurationChangedDelegate != null) 
                                    && sinkHelper.m_ConfigurationChangedDelegate.Equals(value))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            // Reached only when no helper of any event is left in the shared list,
                            // so releasing here cannot cut off another event's handler.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                if (lockTaken)
                    System.Threading.Monitor.Exit(this);
            }
        }
        }
        
        /// <summary>
        /// Creates its own helper and cookie, even when handlers for the other three events are
        /// already advised on the same connection point.
        /// </summary>
        public event _IDeviceProxyEvents_AlarmStateChangedEventHandler AlarmStateChanged {
        add {
            _IDeviceProxyEvents_SinkHelper sinkHelper;
            int cookie;
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                sinkHelper = new _IDeviceProxyEvents_SinkHelper();
                cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_AlarmStateChangedDelegate = value;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                if (lockTaken)
                    System.Threading.Monitor.Exit(this);
            }
        }
        
        // Runs the same search as the other removes, against the AlarmStateChanged slot. A handler
        // that was never added here, or was already removed, leaves the list and the connection
        // point untouched.
        remove {
            int count;
            int index;
            _IDeviceProxyEvents_SinkHelper sinkHelper;
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_aEventSinkHelpers != null)) {
                    count = this.m_aEventSinkHelpers.Count;
                    for (index = 0; (index < count); index = (index + 1)) {
                        sinkHelper = ((_IDeviceProxyEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_AlarmStateChangedDelegate != null) 
                                    && sinkHelper.m_AlarmStateChangedDelegate.Equals(value))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            // After this, any later add to any of the four events runs Init again.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                if (lockTaken)
                    System.Threading.Monitor.Exit(this);
            }
        }
        }
        
        /// <summary>
        /// Tears down all four events at once: every helper in the shared list is unadvised,
        /// whichever event it serves.
        /// </summary>
        public void Dispose() {
            this.GetType().GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Unadvises every sink still attached and releases the connection point, leaving the
        /// provider as the last remove does. Dispose runs it at once, the collector otherwise.
        /// </summary>
        ~_IDeviceProxyEvents_EventProvider() {
            lock (this) {
                try {
                    if (this.m_ConnectionPoint != null) {
                        for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++) {
                            // The cast succeeds for every entry, since each add on this provider
                            // stores an _IDeviceProxyEvents_SinkHelper.
                            this.m_ConnectionPoint.Unadvise(((_IDeviceProxyEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
                        }
                        Marshal.ReleaseComObject(this.m_ConnectionPoint);
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                    }
                }
                // A finalizer must not throw; a sink the source already dropped is left as it is.
                catch (Exception) {
                }
            }
        }
    }
    
    /// <summary>
    /// Provides DeviceDetected and DeviceRemoved over a single connection point of the finder. Like
    /// the proxy provider, both events share one sink list, so the connection point stays until the
    /// last helper of either event is removed.
    /// </summary>
    internal sealed class _IDeviceFinderEvents_EventProvider : _IDeviceFinderEvents_Event, System.IDisposable {
        
        private System.WeakReference m_wkConnectionPointContainer;
        
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        public _IDeviceFinderEvents_EventProvider(object connectionPointContainer) {
            // Only the weak reference is kept; a strong reference to the container is not held
            // anywhere in this provider.
            this.m_wkConnectionPointContainer = new System.WeakReference(((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(connectionPointContainer)), false);
        }
        
        /// <summary>
        /// Either event's first add triggers this lookup, and both events then advise on the
        /// connection point it finds.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
            System.Guid iid = new System.Guid(new byte[] {
                        122,
                        110,
                        254,
                        240,
                        63,
                        60,
                        126,
                        67,
                        138,
                        171,
                        205,
                        227,
                        27,
                        67,
                        196,
                        196});
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(this.m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref iid, out connectionPoint);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(connectionPoint));
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// For example, add d1 to DeviceDetected and r1 to DeviceRemoved, giving [s(d1), s(r1)].
        /// Removing d1 sees count 2, unadvises s(d1) and keeps the connection point; removing r1
        /// then sees count 1 and releases it.
        /// </summary>
        public event _IDeviceFinderEvents_DeviceDetectedEventHandler DeviceDetected {
        add {
            _IDeviceFinderEvents_SinkHelper sinkHelper;
            int cookie;
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                sinkHelper = new _IDeviceFinderEvents_SinkHelper();
                cookie = 0;
                // On success the source holds this helper and will call both of its methods; only
                // the DeviceDetected slot is filled below.
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_DeviceDetectedDelegate = value;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                if (lockTaken)
                    System.Threading.Monitor.Exit(this);
            }
        }
        
        remove {
            int count;
            int index;
            _IDeviceFinderEvents_SinkHelper sinkHelper;
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_aEventSinkHelpers != null)) {
                    count = this.m_aEventSinkHelpers.Count;
                    // The bound is the count read above, and every path that removes an entry
                    // breaks right after, so the shorter list is never indexed past its end.
                    for (index = 0; (index < count); index = (index + 1)) {
                        sinkHelper = ((_IDeviceFinderEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_DeviceDetectedDelegate != null) 
                                    && sinkHelper.m_DeviceDetectedDelegate.Equals(value))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                if (lockTaken)
                    System.Threading.Monitor.Exit(this);
            }
        }
        }
        
        /// <summary>
        /// Mirrors DeviceDetected but fills the DeviceRemoved slot, so a helper made here ignores
        /// detection callbacks.
        /// </summary>
        public event _IDeviceFinderEvents_DeviceRemovedEventHandler DeviceRemoved {
        add {
            _IDeviceFinderEvents_SinkHelper sinkHelper;
            int cookie;
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                sinkHelper = new _IDeviceFinderEvents_SinkHelper();
                cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_DeviceRemovedDelegate = value;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                if (lockTaken)
                    System.Threading.Monitor.Exit(this);
            }
        }
        
        // Matches only on the DeviceRemoved slot, while count includes the helpers for
        // DeviceDetected as well.
        remove {
            int count;
            int index;
            _IDeviceFinderEvents_SinkHelper sinkHelper;
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_aEventSinkHelpers != null)) {
                    count = this.m_aEventSinkHelpers.Count;
                    for (index = 0; (index < count); index = (index + 1)) {
                        sinkHelper = ((_IDeviceFinderEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_DeviceRemovedDelegate != null) 
                                    && sinkHelper.m_DeviceRemovedDelegate.Equals(value))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            // Clearing both fields here is what makes the next add of either event
                            // run Init again.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                if (lockTaken)
                    System.Threading.Monitor.Exit(this);
            }
        }
        }
        
        /// <summary>
        /// The reflection call reaches the destructor below, which unadvises the helpers of both
        /// events.
        /// </summary>
        public void Dispose() {
            this.GetType().GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Unadvises every sink still attached and releases the connection point, leaving the
        /// provider as the last remove does. Dispose runs it at once, the collector otherwise.
        /// </summary>
        ~_IDeviceFinderEvents_EventProvider() {
            lock (this) {
                try {
                    if (this.m_ConnectionPoint != null) {
                        for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++) {
                            // Each entry's stored cookie is handed back to the connection point
                            // that issued it.
                            this.m_ConnectionPoint.Unadvise(((_IDeviceFinderEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
                        }
                        Marshal.ReleaseComObject(this.m_ConnectionPoint);
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                    }
                }
                // A finalizer must not throw; a sink the source already dropped is left as it is.
                catch (Exception) {
                }
            }
        }
    }
}
