/*
 * Connects .NET delegates to COM connection-point events for video output, video outputs, video
 * output channel, audio outputs and relay sources. Each event provider keeps only a weak reference
 * to the source's connection point container. On the first handler added, it looks up the
 * connection point for one fixed event interface. Every added handler gets its own sink helper,
 * which is advised on that connection point; the returned cookie is stored on the helper so a
 * later remove or teardown can unadvise it. Sink helpers pass each incoming COM call to their
 * stored delegate when one is set. Add, remove and teardown all lock on the provider; once the
 * last sink is gone the connection point is released, and the next add looks it up again.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Threading;

namespace EvleDex
{
    internal sealed partial class _IVideoOutputEvents2_EventProvider : _IVideoOutputEvents2_Event, IDisposable
    {
        /// <summary>
        /// Weak, so the provider does not keep the COM source alive; Init needs Target to still be
        /// live, otherwise its FindConnectionPoint call is made on null and throws
        /// NullReferenceException.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// One sink helper per added handler, in the order they were added. It is null before the
        /// first add and again after the last remove or teardown.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null whenever no sink is advised; add treats null as the signal to run Init before
        /// advising.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Runs only while m_ConnectionPoint is null, and every path that nulls it has already
        /// unadvised its sinks, so replacing the helper list here drops nothing still connected.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)null;
            // The 16 bytes go to the Guid byte-array constructor as they stand, and the result is
            // the interface id passed to FindConnectionPoint.
            Guid guid = new Guid(new byte[16]
              {
                184,
                236,
                140,
                77,
                179,
                224,
                157,
                68,
                165,
                19,
                byte.MaxValue,
                50,
                240,
                209,
                1,
                231
              });
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref guid, out connectionPoint);
            this.m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)connectionPoint;
            // A fresh empty list pairs with the new connection point; remove and teardown index
            // into it by cookie owner.
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public event _IVideoOutputEvents2_DisplayConfigurationChangedEventHandler DisplayConfigurationChanged
        {
        add
        {
            // Monitor.Enter with ref lockTaken sets the flag only once the lock is held, so the
            // finally block never exits a monitor it did not enter.
            bool lockTaken = false;
            try
            {
                Monitor.Enter((object)this, ref lockTaken);
                // First add, or first add after the last remove, does the lookup.
                if (this.m_ConnectionPoint == null)
                    this.Init();
                // A new helper per call, so adding the same delegate twice advises two sinks and
                // the delegate runs twice per event until both are removed.
                _IVideoOutputEvents2_SinkHelper videoOutputEventsSinkHelper = new _IVideoOutputEvents2_SinkHelper();
                int pdwCookie = 0;
                // Advise runs before the helper is stored; if it throws, nothing is added to the
                // list and the exception reaches the caller with the lock released.
                this.m_ConnectionPoint.Advise((object)videoOutputEventsSinkHelper, out pdwCookie);
                videoOutputEventsSinkHelper.m_dwCookie = pdwCookie;
                videoOutputEventsSinkHelper.m_DisplayConfigurationChangedDelegate = value;
                // Stored only after a successful Advise, so every listed helper carries a live
                // cookie.
                this.m_aEventSinkHelpers.Add((object)videoOutputEventsSinkHelper);
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit((object)this);
            }
        }

        /// <summary>
        /// Removes only the first helper whose delegate equals value, and unadvises it. An unknown
        /// handler, or one removed after the list was cleared, does nothing.
        /// </summary>
        remove
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter((object)this, ref lockTaken);
                // Null here means no handler is attached, and the remove is a no-op.
                if (this.m_aEventSinkHelpers != null)
                {
                    // Read once before the loop: it bounds the scan and, as the pre-removal size,
                    // decides whether the connection point goes.
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    // An empty list returns at once; the finally block still releases the lock.
                    if (0 >= count)
                        return;
                    do
                    {
                        _IVideoOutputEvents2_SinkHelper eventSinkHelper = (_IVideoOutputEvents2_SinkHelper)this.m_aEventSinkHelpers[index];
                        // Delegate.Equals matches the same target and method; a combined delegate
                        // matches only an equal combined delegate.
                        if (eventSinkHelper.m_DisplayConfigurationChangedDelegate != null && eventSinkHelper.m_DisplayConfigurationChangedDelegate.Equals((object)value))
                        {
                            // Taken out of the list before Unadvise, so if Unadvise throws the
                            // helper is already gone from the provider.
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            // count is the size before RemoveAt. For example, one helper gives
                            // count 1, so the list is now empty and the connection point is
                            // released. Two helpers give count 2, so one stays advised.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject((object)this.m_ConnectionPoint);
                                this.m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)null;
                                this.m_aEventSinkHelpers = (ArrayList)null;
                            }
                            // Stops after the first match, so each remove detaches a single sink.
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
                    Monitor.Exit((object)this);
            }
        }
        }

        /// <summary>
        /// The cast throws InvalidCastException unless the object implements
        /// IConnectionPointContainer. No connection is made until the first handler is added.
        /// </summary>
        public _IVideoOutputEvents2_EventProvider(object connectionPointContainer)
        {
            this.m_wkConnectionPointContainer = new WeakReference((object)(System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)connectionPointContainer, false);
        }

        /// <summary>
        /// Runs the finalizer body through reflection, where it appears as the non-public instance
        /// method Finalize, so Dispose and collection share one teardown.
        /// </summary>
        public void Dispose()
        {
            this.GetType().GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            // Keeps the collector from running the same teardown again. A second Dispose finds
            // m_ConnectionPoint null and does nothing.
            GC.SuppressFinalize((object)this);
        }

        /// <summary>
        /// Unadvises every sink still attached and releases the connection point, leaving the
        /// provider as the last remove does. Dispose runs it at once, the collector otherwise.
        /// </summary>
        ~_IVideoOutputEvents2_EventProvider()
        {
            // Same monitor as add and remove, so teardown cannot interleave with a concurrent
            // Advise or Unadvise.
            lock (this)
            {
                try
                {
                    if (this.m_ConnectionPoint != null)
                    {
                        // If an Unadvise throws partway, the catch below skips the release,
                        // leaving the later cookies, the connection point and the list as they
                        // were.
                        for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++)
                        {
                            this.m_ConnectionPoint.Unadvise(((_IVideoOutputEvents2_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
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

    /// <summary>
    /// Sink object advised on the video-outputs connection point. ClassInterface None exposes only
    /// the implemented event interface to COM, and FHidden marks the type hidden in the type
    /// library.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IVideoOutputsEvents_SinkHelper : _IVideoOutputsEvents
    {
        /// <summary>
        /// Set by the provider from Advise and handed back to Unadvise during teardown.
        /// </summary>
        public int m_dwCookie;

        internal _IVideoOutputsEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
        }
    }

    internal sealed partial class _IVideoOutputsEvents_EventProvider : _IVideoOutputsEvents_Event, IDisposable
    {
        /// <summary>
        /// Same role as in the other providers: a weak hold on the source, so Init fails once
        /// Target has been collected.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Holds _IVideoOutputsEvents_SinkHelper instances; the finalizer casts each entry to that
        /// type.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Same lookup as the other providers, with this provider's own interface id.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)null;
            // Passed to the Guid byte-array constructor as written; the value is not interpreted
            // here.
            Guid guid = new Guid(new byte[16]
              {
                59,
                165,
                83,
                205,
                79,
                21,
                158,
                75,
                132,
                55,
                181,
                61,
                214,
                17,
                186,
                169
              });
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref guid, out connectionPoint);
            this.m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)connectionPoint;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Only records the container; an object lacking IConnectionPointContainer fails the cast
        /// with InvalidCastException.
        /// </summary>
        public _IVideoOutputsEvents_EventProvider(object connectionPointContainer)
        {
            this.m_wkConnectionPointContainer = new WeakReference((object)(System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)connectionPointContainer, false);
        }

        /// <summary>
        /// Same reflective call of the finalizer body followed by SuppressFinalize as the other
        /// providers.
        /// </summary>
        public void Dispose()
        {
            this.GetType().GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize((object)this);
        }

        /// <summary>
        /// Unadvises every sink still attached and releases the connection point, leaving the
        /// provider as the last remove does. Dispose runs it at once, the collector otherwise.
        /// </summary>
        ~_IVideoOutputsEvents_EventProvider()
        {
            lock (this)
            {
                try
                {
                    // Nothing to undo while no connection point has been obtained.
                    if (this.m_ConnectionPoint != null)
                    {
                        for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++)
                        {
                            this.m_ConnectionPoint.Unadvise(((_IVideoOutputsEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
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

    /// <summary>
    /// Sink for the channel source. A helper created by the Connection add has only
    /// m_ConnectionDelegate set, and one created by the Disconnection add has only
    /// m_DisconnectionDelegate set. COM calls both methods on every advised sink, so each sink acts
    /// on just one of them.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IVideoOutputChannelEvents_SinkHelper : _IVideoOutputChannelEvents
    {
        /// <summary>
        /// Filled in by the provider's Connection add after Advise; left null on helpers made for
        /// Disconnection.
        /// </summary>
        public _IVideoOutputChannelEvents_ConnectionEventHandler m_ConnectionDelegate;
        public _IVideoOutputChannelEvents_DisconnectionEventHandler m_DisconnectionDelegate;
        /// <summary>
        /// Cookie from Advise, used by remove and teardown to unadvise this one sink.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// The null check makes a Disconnection-only sink ignore this call, and covers the gap
        /// between Advise and the delegate being stored.
        /// </summary>
        public void Connection(IMediaSession A_1)
        {
            if (this.m_ConnectionDelegate != null)
                this.m_ConnectionDelegate(A_1);
        }

        /// <summary>
        /// A_1 and A_2 go to the delegate unchanged.
        /// </summary>
        public void Disconnection(IMediaSession A_1, short A_2)
        {
            if (this.m_DisconnectionDelegate != null)
                this.m_DisconnectionDelegate(A_1, A_2);
        }

        /// <summary>
        /// Starts with no delegates, so a sink advised before its delegate is set ignores incoming
        /// calls.
        /// </summary>
        internal _IVideoOutputChannelEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ConnectionDelegate = (_IVideoOutputChannelEvents_ConnectionEventHandler)null;
            this.m_DisconnectionDelegate = (_IVideoOutputChannelEvents_DisconnectionEventHandler)null;
        }
    }

    internal sealed partial class _IVideoOutputChannelEvents_EventProvider : _IVideoOutputChannelEvents_Event, IDisposable
    {
        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)null;
            Guid guid = new Guid(new byte[16]
              {
                199,
                108,
                186,
                232,
                221,
                251,
                142,
                70,
                162,
                159,
                18,
                228,
                24,
                192,
                213,
                236
              });
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref guid, out connectionPoint);
            this.m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)connectionPoint;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Both events share one connection point and one helper list; the list holds a mix of
        /// Connection and Disconnection sinks.
        /// </summary>
        public event _IVideoOutputChannelEvents_ConnectionEventHandler Connection
        {
        add
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter((object)this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                    this.Init();
                // Only m_ConnectionDelegate is set below, which ties this sink to the Connection
                // event.
                _IVideoOutputChannelEvents_SinkHelper channelEventsSinkHelper = new _IVideoOutputChannelEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise((object)channelEventsSinkHelper, out pdwCookie);
                channelEventsSinkHelper.m_dwCookie = pdwCookie;
                channelEventsSinkHelper.m_ConnectionDelegate = value;
                this.m_aEventSinkHelpers.Add((object)channelEventsSinkHelper);
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit((object)this);
            }
        }

        // Scans only m_ConnectionDelegate, so a Disconnection sink holding the same delegate
        // object is never removed here.
        remove
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter((object)this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 >= count)
                        return;
                    do
                    {
                        _IVideoOutputChannelEvents_SinkHelper eventSinkHelper = (_IVideoOutputChannelEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        if (eventSinkHelper.m_ConnectionDelegate != null && eventSinkHelper.m_ConnectionDelegate.Equals((object)value))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            // count includes sinks of both events. With one Connection and one
                            // Disconnection sink, count is 2, so removing the Connection sink
                            // keeps the connection point for the other.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject((object)this.m_ConnectionPoint);
                                this.m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)null;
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
                    Monitor.Exit((object)this);
            }
        }
        }

        /// <summary>
        /// Mirrors the Connection add but stores the handler in m_DisconnectionDelegate.
        /// </summary>
        public event _IVideoOutputChannelEvents_DisconnectionEventHandler Disconnection
        {
        add
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter((object)this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                    this.Init();
                _IVideoOutputChannelEvents_SinkHelper channelEventsSinkHelper = new _IVideoOutputChannelEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise((object)channelEventsSinkHelper, out pdwCookie);
                channelEventsSinkHelper.m_dwCookie = pdwCookie;
                // Set after Advise; until then the sink's Disconnection method finds null and does
                // nothing.
                channelEventsSinkHelper.m_DisconnectionDelegate = value;
                this.m_aEventSinkHelpers.Add((object)channelEventsSinkHelper);
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit((object)this);
            }
        }

        // Same removal rules as Connection's remove, matching on m_DisconnectionDelegate only.
        remove
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter((object)this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 >= count)
                        return;
                    do
                    {
                        _IVideoOutputChannelEvents_SinkHelper eventSinkHelper = (_IVideoOutputChannelEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        if (eventSinkHelper.m_DisconnectionDelegate != null && eventSinkHelper.m_DisconnectionDelegate.Equals((object)value))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            // Releases only once the shared list is empty of both kinds of sink.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject((object)this.m_ConnectionPoint);
                                this.m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)null;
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
                    Monitor.Exit((object)this);
            }
        }
        }

        public _IVideoOutputChannelEvents_EventProvider(object connectionPointContainer)
        {
            this.m_wkConnectionPointContainer = new WeakReference((object)(System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)connectionPointContainer, false);
        }

        public void Dispose()
        {
            this.GetType().GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize((object)this);
        }

        /// <summary>
        /// Unadvises every sink still attached and releases the connection point, leaving the
        /// provider as the last remove does. Dispose runs it at once, the collector otherwise.
        /// </summary>
        ~_IVideoOutputChannelEvents_EventProvider()
        {
            // Unadvises Connection and Disconnection sinks alike, since both share the one list.
            lock (this)
            {
                try
                {
                    if (this.m_ConnectionPoint != null)
                    {
                        for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++)
                        {
                            this.m_ConnectionPoint.Unadvise(((_IVideoOutputChannelEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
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

    /// <summary>
    /// Sink for the audio-outputs source, carrying only the cookie from Advise.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IAudioOutputsEvents_SinkHelper : _IAudioOutputsEvents
    {
        /// <summary>
        /// Returned to Unadvise during teardown.
        /// </summary>
        public int m_dwCookie;

        internal _IAudioOutputsEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
        }
    }

    internal sealed partial class _IAudioOutputsEvents_EventProvider : _IAudioOutputsEvents_Event, IDisposable
    {
        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Resolves the audio-outputs connection point by its own interface id and starts an empty
        /// helper list.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)null;
            // Used as written by the Guid byte-array constructor.
            Guid guid = new Guid(new byte[16]
              {
                109,
                57,
                231,
                193,
                138,
                70,
                93,
                74,
                141,
                251,
                124,
                213,
                50,
                172,
                72,
                102
              });
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref guid, out connectionPoint);
            this.m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)connectionPoint;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Cast throws InvalidCastException for an object without IConnectionPointContainer.
        /// </summary>
        public _IAudioOutputsEvents_EventProvider(object connectionPointContainer)
        {
            this.m_wkConnectionPointContainer = new WeakReference((object)(System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)connectionPointContainer, false);
        }

        public void Dispose()
        {
            // Reflective call of the finalizer body; SuppressFinalize then prevents a second run
            // by the collector.
            this.GetType().GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize((object)this);
        }

        /// <summary>
        /// Unadvises every sink still attached and releases the connection point, leaving the
        /// provider as the last remove does. Dispose runs it at once, the collector otherwise.
        /// </summary>
        ~_IAudioOutputsEvents_EventProvider()
        {
            lock (this)
            {
                try
                {
                    if (this.m_ConnectionPoint != null)
                    {
                        // Each entry is cast to _IAudioOutputsEvents_SinkHelper to read its
                        // cookie.
                        for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++)
                        {
                            this.m_ConnectionPoint.Unadvise(((_IAudioOutputsEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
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

    /// <summary>
    /// Sink for relay state changes; each instance serves one StateChanged handler.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IRelayEvents_SinkHelper : _IRelayEvents
    {
        /// <summary>
        /// Set by the StateChanged add right after Advise.
        /// </summary>
        public _IRelayEvents_StateChangedEventHandler m_StateChangedDelegate;
        public int m_dwCookie;

        /// <summary>
        /// A_1 and A_2 are passed to the delegate as received; with no delegate the call is
        /// ignored.
        /// </summary>
        public void StateChanged(IRelay A_1, bool A_2)
        {
            if (this.m_StateChangedDelegate != null)
                this.m_StateChangedDelegate(A_1, A_2);
        }

        /// <summary>
        /// Starts unattached with a zero cookie and no delegate.
        /// </summary>
        internal _IRelayEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_StateChangedDelegate = (_IRelayEvents_StateChangedEventHandler)null;
        }
    }

    internal sealed partial class _IRelayEvents_EventProvider : _IRelayEvents_Event, IDisposable
    {
        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)null;
            Guid guid = new Guid(new byte[16]
              {
                8,
                8,
                188,
                31,
                184,
                178,
                213,
                74,
                180,
                127,
                49,
                65,
                92,
                110,
                182,
                8
              });
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref guid, out connectionPoint);
            this.m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)connectionPoint;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Each add advises a separate sink, so the relay source calls StateChanged once per
        /// attached handler.
        /// </summary>
        public event _IRelayEvents_StateChangedEventHandler StateChanged
        {
        add
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter((object)this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                    this.Init();
                _IRelayEvents_SinkHelper relayEventsSinkHelper = new _IRelayEvents_SinkHelper();
                int pdwCookie = 0;
                // If Advise throws, the helper is discarded and the list is unchanged.
                this.m_ConnectionPoint.Advise((object)relayEventsSinkHelper, out pdwCookie);
                relayEventsSinkHelper.m_dwCookie = pdwCookie;
                relayEventsSinkHelper.m_StateChangedDelegate = value;
                this.m_aEventSinkHelpers.Add((object)relayEventsSinkHelper);
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit((object)this);
            }
        }

        // Detaches the first sink whose delegate equals value. An unknown handler leaves
        // everything as it was.
        remove
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter((object)this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 >= count)
                        return;
                    do
                    {
                        _IRelayEvents_SinkHelper eventSinkHelper = (_IRelayEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        if (eventSinkHelper.m_StateChangedDelegate != null && eventSinkHelper.m_StateChangedDelegate.Equals((object)value))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            // Pre-removal count: 1 means the last sink just went, so the
                            // connection point is released and the list cleared.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject((object)this.m_ConnectionPoint);
                                this.m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)null;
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
                    Monitor.Exit((object)this);
            }
        }
        }

        /// <summary>
        /// Stores a weak reference only; the relay connection point is looked up on the first
        /// StateChanged add.
        /// </summary>
        public _IRelayEvents_EventProvider(object connectionPointContainer)
        {
            this.m_wkConnectionPointContainer = new WeakReference((object)(System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)connectionPointContainer, false);
        }

        public void Dispose()
        {
            // Same shared teardown path as the other providers.
            this.GetType().GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize((object)this);
        }

        /// <summary>
        /// Unadvises every sink still attached and releases the connection point, leaving the
        /// provider as the last remove does. Dispose runs it at once, the collector otherwise.
        /// </summary>
        ~_IRelayEvents_EventProvider()
        {
            lock (this)
            {
                try
                {
                    if (this.m_ConnectionPoint != null)
                    {
                        // Unadvises every remaining StateChanged sink before releasing the
                        // connection point.
                        for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++)
                        {
                            this.m_ConnectionPoint.Unadvise(((_IRelayEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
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
