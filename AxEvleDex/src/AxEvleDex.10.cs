/*
 * Wraps ActiveX controls from the EvleDex namespace as Windows Forms AxHost controls and turns
 * their COM event callbacks into .NET events. Each Ax host class passes its CLSID to AxHost, which
 * creates the control; AttachInterfaces then casts it to a typed interface and keeps it in the ocx
 * field. Hosts with events override CreateSink to register a multicaster with the control's
 * connection point, and DetachSink to unregister it. A multicaster implements the COM event
 * interface, packs each callback's arguments into an event-argument object and passes it to a
 * RaiseOn method on its parent host, with the parent as sender. Wrapped members forward to ocx and
 * throw InvalidActiveXStateException while ocx is null.
 */
namespace AxEvleDex
{
    using EvleDex;
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;


    /// <summary>
    /// Carries the arguments of the stream handler's SliceEndReached2 callback;
    /// AxBVIPStreamHandlerEventMulticaster.SliceEndReached2 builds it, and the constructor stores
    /// each value unchanged.
    /// </summary>
    public class _IBVIPStreamHandlerEvents_SliceEndReached2Event
    {
        
        /// <summary>
        /// Comes first in every stream handler event class here, so handlers can match a callback
        /// to the call it belongs to by this value.
        /// </summary>
        public uint transactionID;
        
        public uint localSliceStartTimeS;
        
        public uint localSliceEndTimeS;
        
        /// <summary>
        /// Stores the values exactly as the COM callback delivered them and does not check that the
        /// start time comes before the end time.
        /// </summary>
        public _IBVIPStreamHandlerEvents_SliceEndReached2Event(uint transactionID, uint localSliceStartTimeS, uint localSliceEndTimeS)
        {
            this.transactionID = transactionID;
            this.localSliceStartTimeS = localSliceStartTimeS;
            this.localSliceEndTimeS = localSliceEndTimeS;
        }
    }
    
    /// <summary>
    /// Carries the arguments of SearchResultAvailable2; the multicaster creates one per callback,
    /// so each search result reaches .NET handlers as its own object.
    /// </summary>
    public class _IBVIPStreamHandlerEvents_SearchResultAvailable2Event
    {
        
        public uint transactionID;
        
        public uint localStartTimeS;
        
        public uint localEndTimeS;
        
        /// <summary>
        /// Unlike the unsigned start and end times, the offset is a signed int, so it can be
        /// negative; for example -3600 fits here but could not fit in a uint field.
        /// </summary>
        public int localTimeOffsetS;
        
        /// <summary>
        /// Kept as the raw uint the control sent; nothing in this class splits it into separate
        /// values.
        /// </summary>
        public uint eventTypes;
        
        public _IBVIPStreamHandlerEvents_SearchResultAvailable2Event(uint transactionID, uint localStartTimeS, uint localEndTimeS, int localTimeOffsetS, uint eventTypes)
        {
            this.transactionID = transactionID;
            this.localStartTimeS = localStartTimeS;
            this.localEndTimeS = localEndTimeS;
            this.localTimeOffsetS = localTimeOffsetS;
            this.eventTypes = eventTypes;
        }
    }
    
    /// <summary>
    /// Carries the arguments of SearchProgressChanged2, which pairs the transaction value with a
    /// progress value.
    /// </summary>
    public class _IBVIPStreamHandlerEvents_SearchProgressChanged2Event
    {
        
        public uint transactionID;
        
        /// <summary>
        /// Stored without any range check, so handlers see whatever number the control reported.
        /// </summary>
        public uint progress;
        
        public _IBVIPStreamHandlerEvents_SearchProgressChanged2Event(uint transactionID, uint progress)
        {
            this.transactionID = transactionID;
            this.progress = progress;
        }
    }
    
    /// <summary>
    /// Carries the arguments of VcaConfigStateChanged2; the state is kept as a plain uint rather
    /// than an enum.
    /// </summary>
    public class _IBVIPStreamHandlerEvents_VcaConfigStateChanged2Event
    {
        
        public uint transactionID;
        
        public uint vcaConfigState;
        
        public _IBVIPStreamHandlerEvents_VcaConfigStateChanged2Event(uint transactionID, uint vcaConfigState)
        {
            this.transactionID = transactionID;
            this.vcaConfigState = vcaConfigState;
        }
    }
    
    /// <summary>
    /// Carries the arguments of VideoFrameSEITimeChanged2; the time arrives as two separate uint
    /// fields and is not combined here.
    /// </summary>
    public class _IBVIPStreamHandlerEvents_VideoFrameSEITimeChanged2Event
    {
        
        public uint transactionID;
        
        public uint localTimeS;
        
        /// <summary>
        /// Held separately from localTimeS, and the constructor does not normalise the two fields
        /// against each other.
        /// </summary>
        public uint localTimeMs;
        
        public _IBVIPStreamHandlerEvents_VideoFrameSEITimeChanged2Event(uint transactionID, uint localTimeS, uint localTimeMs)
        {
            this.transactionID = transactionID;
            this.localTimeS = localTimeS;
            this.localTimeMs = localTimeMs;
        }
    }
    
    /// <summary>
    /// Carries the arguments of ViewTypeChanged2, with the view type kept as a raw uint.
    /// </summary>
    public class _IBVIPStreamHandlerEvents_ViewTypeChanged2Event
    {
        
        public uint transactionID;
        
        public uint viewType;
        
        public _IBVIPStreamHandlerEvents_ViewTypeChanged2Event(uint transactionID, uint viewType)
        {
            this.transactionID = transactionID;
            this.viewType = viewType;
        }
    }
    
    /// <summary>
    /// Carries the arguments of FirstFrameReceived2, which identifies the view by a one-based
    /// index.
    /// </summary>
    public class _IBVIPStreamHandlerEvents_FirstFrameReceived2Event
    {
        
        public uint transactionID;
        
        /// <summary>
        /// The name marks the index as one-based; this class passes it through without converting
        /// it to zero-based or checking its range.
        /// </summary>
        public uint oneBasedCameoIndex;
        
        public _IBVIPStreamHandlerEvents_FirstFrameReceived2Event(uint transactionID, uint oneBasedCameoIndex)
        {
            this.transactionID = transactionID;
            this.oneBasedCameoIndex = oneBasedCameoIndex;
        }
    }
    
    /// <summary>
    /// Carries the arguments of MouseAction2; all three int values after the index are passed on
    /// exactly as the COM callback delivered them.
    /// </summary>
    public class _IBVIPStreamHandlerEvents_MouseAction2Event
    {
        
        public uint transactionID;
        
        public uint oneBasedCameoIndex;
        
        /// <summary>
        /// Signed int, like wParam and lParam, and not interpreted anywhere in this class.
        /// </summary>
        public int evt;
        
        public int wParam;
        
        public int lParam;
        
        public _IBVIPStreamHandlerEvents_MouseAction2Event(uint transactionID, uint oneBasedCameoIndex, int evt, int wParam, int lParam)
        {
            this.transactionID = transactionID;
            this.oneBasedCameoIndex = oneBasedCameoIndex;
            this.evt = evt;
            this.wParam = wParam;
            this.lParam = lParam;
        }
    }
    
    /// <summary>
    /// Carries the arguments of VideoStatusChanged2; its two extra parameters are untyped, so their
    /// meaning depends on the status value.
    /// </summary>
    public class _IBVIPStreamHandlerEvents_VideoStatusChanged2Event
    {
        
        public uint transactionID;
        
        public uint oneBasedCameoIndex;
        
        public int status;
        
        /// <summary>
        /// Typed object because the COM callback passes an untyped value; handlers must cast it
        /// themselves, and the field can hold null.
        /// </summary>
        public object param1;
        
        public object param2;
        
        public _IBVIPStreamHandlerEvents_VideoStatusChanged2Event(uint transactionID, uint oneBasedCameoIndex, int status, object param1, object param2)
        {
            this.transactionID = transactionID;
            this.oneBasedCameoIndex = oneBasedCameoIndex;
            this.status = status;
            this.param1 = param1;
            this.param2 = param2;
        }
    }
    
    /// <summary>
    /// Carries the arguments of FileNameChanged2, which reports two file names side by side.
    /// </summary>
    public class _IBVIPStreamHandlerEvents_FileNameChanged2Event
    {
        
        public uint transactionID;
        
        public string filename;
        
        /// <summary>
        /// Stored next to filename with no comparison between the two, so they can be equal or
        /// different.
        /// </summary>
        public string actualFileName;
        
        public _IBVIPStreamHandlerEvents_FileNameChanged2Event(uint transactionID, string filename, string actualFileName)
        {
            this.transactionID = transactionID;
            this.filename = filename;
            this.actualFileName = actualFileName;
        }
    }
    
    /// <summary>
    /// ClassInterface None keeps COM interop from generating a class interface, so COM sees this
    /// sink only through _IBVIPStreamHandlerEvents; each callback wraps its arguments and forwards
    /// them to the parent host.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxBVIPStreamHandlerEventMulticaster : _IBVIPStreamHandlerEvents
    {
        
        /// <summary>
        /// The host that receives every forwarded event; it is set once in the constructor and is
        /// also passed as the sender.
        /// </summary>
        private AxBVIPStreamHandler parent;
        
        public AxBVIPStreamHandlerEventMulticaster(AxBVIPStreamHandler parent)
        {
            this.parent = parent;
        }
        
        /// <summary>
        /// Runs when the control fires the event through the connection point; it builds the
        /// argument object and calls the parent's raise method, which works out which handlers to
        /// call.
        /// </summary>
        public virtual void StreamConnectionStateChanged2(uint transactionID, uint connectionState)
        {
            _IBVIPStreamHandlerEvents_StreamConnectionStateChanged2Event e = new _IBVIPStreamHandlerEvents_StreamConnectionStateChanged2Event(transactionID, connectionState);
            // Passes the parent, not this multicaster, as the sender, so .NET handlers see the
            // control they subscribed to.
            this.parent.RaiseOnStreamConnectionStateChanged2(parent, e);
        }
        
        public virtual void SessionIdChanged2(uint transactionID, uint sessionID)
        {
            _IBVIPStreamHandlerEvents_SessionIdChanged2Event e = new _IBVIPStreamHandlerEvents_SessionIdChanged2Event(transactionID, sessionID);
            this.parent.RaiseOnSessionIdChanged2(parent, e);
        }
        
        /// <summary>
        /// The playback time arrives as a UTC DateTime together with a separate signed offset; both
        /// are forwarded unchanged and not combined into local time here.
        /// </summary>
        public virtual void PlaybackTimeChanged2(uint transactionID, System.DateTime playbackTimeUTC, int localTimeOffsetS)
        {
            _IBVIPStreamHandlerEvents_PlaybackTimeChanged2Event e = new _IBVIPStreamHandlerEvents_PlaybackTimeChanged2Event(transactionID, playbackTimeUTC, localTimeOffsetS);
            this.parent.RaiseOnPlaybackTimeChanged2(parent, e);
        }
        
        public virtual void StreamRecordingStopped2(uint transactionID, uint reason)
        {
            _IBVIPStreamHandlerEvents_StreamRecordingStopped2Event e = new _IBVIPStreamHandlerEvents_StreamRecordingStopped2Event(transactionID, reason);
            this.parent.RaiseOnStreamRecordingStopped2(parent, e);
        }
        
        public virtual void StreamRecordingProgressChanged2(uint transactionID, uint kBytesWritten, uint errorCount)
        {
            _IBVIPStreamHandlerEvents_StreamRecordingProgressChanged2Event e = new _IBVIPStreamHandlerEvents_StreamRecordingProgressChanged2Event(transactionID, kBytesWritten, errorCount);
            this.parent.RaiseOnStreamRecordingProgressChanged2(parent, e);
        }
        
        public virtual void NewMediaFileCreated2(uint transactionID, string filename)
        {
            _IBVIPStreamHandlerEvents_NewMediaFileCreated2Event e = new _IBVIPStreamHandlerEvents_NewMediaFileCreated2Event(transactionID, filename);
            this.parent.RaiseOnNewMediaFileCreated2(parent, e);
        }
        
        /// <summary>
        /// Copies both slice times into a SliceEndReached2Event in the same order they were
        /// received before raising it on the parent.
        /// </summary>
        public virtual void SliceEndReached2(uint transactionID, uint localSliceStartTimeS, uint localSliceEndTimeS)
        {
            _IBVIPStreamHandlerEvents_SliceEndReached2Event e = new _IBVIPStreamHandlerEvents_SliceEndReached2Event(transactionID, localSliceStartTimeS, localSliceEndTimeS);
            this.parent.RaiseOnSliceEndReached2(parent, e);
        }

        /// <summary>
        /// All five callback arguments go into one SearchResultAvailable2Event in the order
        /// received, so the argument order of the event class constructor must match this call.
        /// </summary>
        public virtual void SearchResultAvailable2(uint transactionID, uint localStartTimeS, uint localEndTimeS, int localTimeOffsetS, uint eventTypes)
        {
            _IBVIPStreamHandlerEvents_SearchResultAvailable2Event e = new _IBVIPStreamHandlerEvents_SearchResultAvailable2Event(transactionID, localStartTimeS, localEndTimeS, localTimeOffsetS, eventTypes);
            this.parent.RaiseOnSearchResultAvailable2(parent, e);
        }

        public virtual void SearchProgressChanged2(uint transactionID, uint progress)
        {
            _IBVIPStreamHandlerEvents_SearchProgressChanged2Event e = new _IBVIPStreamHandlerEvents_SearchProgressChanged2Event(transactionID, progress);
            this.parent.RaiseOnSearchProgressChanged2(parent, e);
        }
        
        public virtual void VcaConfigStateChanged2(uint transactionID, uint vcaConfigState)
        {
            _IBVIPStreamHandlerEvents_VcaConfigStateChanged2Event e = new _IBVIPStreamHandlerEvents_VcaConfigStateChanged2Event(transactionID, vcaConfigState);
            this.parent.RaiseOnVcaConfigStateChanged2(parent, e);
        }
        
        public virtual void VideoFrameSEITimeChanged2(uint transactionID, uint localTimeS, uint localTimeMs)
        {
            _IBVIPStreamHandlerEvents_VideoFrameSEITimeChanged2Event e = new _IBVIPStreamHandlerEvents_VideoFrameSEITimeChanged2Event(transactionID, localTimeS, localTimeMs);
            this.parent.RaiseOnVideoFrameSEITimeChanged2(parent, e);
        }
        
        public virtual void ViewTypeChanged2(uint transactionID, uint viewType)
        {
            _IBVIPStreamHandlerEvents_ViewTypeChanged2Event e = new _IBVIPStreamHandlerEvents_ViewTypeChanged2Event(transactionID, viewType);
            this.parent.RaiseOnViewTypeChanged2(parent, e);
        }
        
        public virtual void FirstFrameReceived2(uint transactionID, uint oneBasedCameoIndex)
        {
            _IBVIPStreamHandlerEvents_FirstFrameReceived2Event e = new _IBVIPStreamHandlerEvents_FirstFrameReceived2Event(transactionID, oneBasedCameoIndex);
            this.parent.RaiseOnFirstFrameReceived2(parent, e);
        }
        
        public virtual void MouseAction2(uint transactionID, uint oneBasedCameoIndex, int evt, int wParam, int lParam)
        {
            _IBVIPStreamHandlerEvents_MouseAction2Event e = new _IBVIPStreamHandlerEvents_MouseAction2Event(transactionID, oneBasedCameoIndex, evt, wParam, lParam);
            this.parent.RaiseOnMouseAction2(parent, e);
        }
        
        /// <summary>
        /// The two object parameters are forwarded by reference into the event object without being
        /// inspected or converted.
        /// </summary>
        public virtual void VideoStatusChanged2(uint transactionID, uint oneBasedCameoIndex, int status, object param1, object param2)
        {
            _IBVIPStreamHandlerEvents_VideoStatusChanged2Event e = new _IBVIPStreamHandlerEvents_VideoStatusChanged2Event(transactionID, oneBasedCameoIndex, status, param1, param2);
            this.parent.RaiseOnVideoStatusChanged2(parent, e);
        }
        
        /// <summary>
        /// Forwards both names; like the other callbacks, it adds no filtering, so every callback
        /// the control fires reaches the parent.
        /// </summary>
        public virtual void FileNameChanged2(uint transactionID, string filename, string actualFileName)
        {
            _IBVIPStreamHandlerEvents_FileNameChanged2Event e = new _IBVIPStreamHandlerEvents_FileNameChanged2Event(transactionID, filename, actualFileName);
            this.parent.RaiseOnFileNameChanged2(parent, e);
        }
    }
    
    /// <summary>
    /// The CLSID given in the attribute matches the string passed to the AxHost base constructor;
    /// DesignTimeVisible lets the designer offer the control.
    /// </summary>
    [AxHost.Clsid("{83572f1b-2805-46d7-9756-bd3e5cf682d5}"), DesignTimeVisible(true)]
    public class AxBVIPDeviceReplayStream : AxHost
    {
        /// <summary>
        /// Null until AttachInterfaces succeeds; CreateSink needs it as the connection point
        /// source.
        /// </summary>
        private IBVIPDeviceReplayStream ocx;

        /// <summary>
        /// Held in a field so the sink object stays referenced for as long as the connection is in
        /// place.
        /// </summary>
        private AxBVIPDeviceReplayStreamEventMulticaster eventMulticaster;
        
        /// <summary>
        /// Set by CreateSink and used by DetachSink to disconnect; it stays null if CreateSink
        /// failed.
        /// </summary>
        private ConnectionPointCookie cookie;
        
        /// <summary>
        /// AxHost uses this CLSID to create the underlying ActiveX control.
        /// </summary>
        public AxBVIPDeviceReplayStream() : 
                base("83572f1b-2805-46d7-9756-bd3e5cf682d5")
        {
        }
        
        /// <summary>
        /// AxHost calls this after AttachInterfaces, so ocx has already been set if the cast
        /// succeeded.
        /// </summary>
        protected override void CreateSink()
        {
            try 
            {
                eventMulticaster = new AxBVIPDeviceReplayStreamEventMulticaster(this);
                // Registers the multicaster with the control for the
                // _IBVIPDeviceReplayStreamEvents interface; if ocx is null or has no such
                // connection point, the constructor throws and the catch leaves the host without
                // events.
                cookie = new ConnectionPointCookie(this.ocx, eventMulticaster, typeof(_IBVIPDeviceReplayStreamEvents));
            }
            catch (Exception)
            {
                
            }
        }
        
        /// <summary>
        /// Ends the connection that CreateSink set up; any exception, including one caused by a
        /// null cookie, is caught here.
        /// </summary>
        protected override void DetachSink()
        {
            try 
            {
                cookie.Disconnect();
            }
            catch (Exception)
            {
                
            }
        }
        
        /// <summary>
        /// Called once the ActiveX control exists; a failed cast leaves ocx null, and the catch
        /// hides the exception.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try 
            {
                this.ocx = (IBVIPDeviceReplayStream)this.GetOcx();
            }
            catch (Exception)
            {
                
            }
        }
    }
    
    /// <summary>
    /// Implements the replay stream event interface but only keeps its parent; it defines no
    /// callback methods that raise events on the host.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxBVIPDeviceReplayStreamEventMulticaster : _IBVIPDeviceReplayStreamEvents
    {
        
        private AxBVIPDeviceReplayStream parent;
        
        public AxBVIPDeviceReplayStreamEventMulticaster(AxBVIPDeviceReplayStream parent)
        {
            this.parent = parent;
        }
    }
    
    /// <summary>
    /// Exposes only get_Status and has no CreateSink or DetachSink, so no events from this control
    /// reach .NET code.
    /// </summary>
    [AxHost.Clsid("{4b4cc174-cb56-4c6e-8ca7-3e98a19513a0}"), DesignTimeVisible(true)]
    public class AxBVIPStreamerOpenVDPCore : AxHost
    {
        private IBVIPStreamerOpenVDPCore ocx;

        public AxBVIPStreamerOpenVDPCore() : 
                base("4b4cc174-cb56-4c6e-8ca7-3e98a19513a0")
        {
        }
        
        /// <summary>
        /// Mirrors the COM method's out parameter, so callers get the status string back through
        /// status rather than as a return value.
        /// </summary>
        public virtual void get_Status(out string status)
        {
            // Raises InvalidActiveXStateException before the control is attached instead of
            // letting the call fail on a null reference.
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("get_Status", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.get_Status(out status);
        }
        
        protected override void AttachInterfaces()
        {
            try 
            {
                // If the control does not implement IBVIPStreamerOpenVDPCore, ocx stays null and
                // every later get_Status call throws.
                this.ocx = (IBVIPStreamerOpenVDPCore)this.GetOcx();
            }
            catch (Exception)
            {
                
            }
        }
    }
    
    /// <summary>
    /// DefaultEvent makes EventReceived the event the designer wires up when the control is
    /// double-clicked; events reach it through AxOnvifDeviceProxyEventMulticaster.
    /// </summary>
    [AxHost.Clsid("{5d03d6ce-ff12-415d-a7f3-b7cff2f33add}"), DesignTimeVisible(true), DefaultEvent("EventReceived")]
    public class AxOnvifDeviceProxy : AxHost
    {
        private IOnvifDeviceProxy ocx;

        private AxOnvifDeviceProxyEventMulticaster eventMulticaster;
        
        private ConnectionPointCookie cookie;
        
        public AxOnvifDeviceProxy() : 
                base("5d03d6ce-ff12-415d-a7f3-b7cff2f33add")
        {
        }

        /// <summary>
        /// Hidden serialization keeps the designer from writing this value into generated code, and
        /// Browsable false removes it from the property grid; DispId 1 matches the COM dispatch ID.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1), Browsable(false)]
        public virtual IRawEventConfig RawEventConfig
        {
            get
            {
                // Property reads before the control is attached throw the AxHost state exception
                // with PropertyGet as the kind of access.
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("RawEventConfig", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Returns the object the COM control reports for this property, with no wrapper
                // added.
                return this.ocx.RawEventConfig;
            }
        }

        /// <summary>
        /// Fired only by RaiseOnEventReceived, which the multicaster calls for each COM
        /// EventReceived callback.
        /// </summary>
        public event _IRawEvents_EventReceivedEventHandler EventReceived;

        protected override void CreateSink()
        {
            try 
            {
                eventMulticaster = new AxOnvifDeviceProxyEventMulticaster(this);
                // Subscribes through the _IRawEvents interface, so only callbacks declared there
                // reach the multicaster.
                cookie = new ConnectionPointCookie(this.ocx, eventMulticaster, typeof(_IRawEvents));
            }
            catch (Exception)
            {
                
            }
        }
        
        protected override void DetachSink()
        {
            try 
            {
                // Disconnects the sink so the COM control stops calling the multicaster; failures,
                // such as a null cookie when CreateSink failed, are caught here.
                cookie.Disconnect();
            }
            catch (Exception)
            {
                
            }
        }
        
        protected override void AttachInterfaces()
        {
            try 
            {
                // The cast target is IOnvifDeviceProxy; if it fails, RawEventConfig throws until a
                // later attach succeeds.
                this.ocx = (IOnvifDeviceProxy)this.GetOcx();
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// Internal so that the multicaster in this assembly can raise the event while outside code
        /// cannot.
        /// </summary>
        internal void RaiseOnEventReceived(object sender, _IRawEvents_EventReceivedEvent e)
        {
            // Without subscribers the event field is null, so the check skips the call; otherwise,
            // invoking a null delegate would throw.
            if ((EventReceived != null))
            {
                EventReceived(sender, e);
            }
        }
    }
    
    /// <summary>
    /// Carries the source object and text of one EventReceived callback; both are stored as
    /// received, and either may be null.
    /// </summary>
    public class _IRawEvents_EventReceivedEvent
    {
        
        public OnvifDeviceProxy pEventSource;
        
        public string message;
        
        public _IRawEvents_EventReceivedEvent(OnvifDeviceProxy pEventSource, string message)
        {
            this.pEventSource = pEventSource;
            this.message = message;
        }
    }
    
    /// <summary>
    /// Forwards _IRawEvents callbacks from the COM control to its AxOnvifDeviceProxy host.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxOnvifDeviceProxyEventMulticaster : _IRawEvents
    {
        
        private AxOnvifDeviceProxy parent;
        
        public AxOnvifDeviceProxyEventMulticaster(AxOnvifDeviceProxy parent)
        {
            this.parent = parent;
        }
        
        public virtual void EventReceived(OnvifDeviceProxy pEventSource, string message)
        {
            _IRawEvents_EventReceivedEvent e = new _IRawEvents_EventReceivedEvent(pEventSource, message);
            // The sender is the host control, so handlers that compare the sender with their
            // form's control find a match.
            this.parent.RaiseOnEventReceived(parent, e);
        }
    }
    
    /// <summary>
    /// Exposes three read-write properties that each forward to the COM interface, and each throws
    /// while the control is not attached.
    /// </summary>
    [AxHost.Clsid("{a82fda8a-b891-40b0-90be-dadfec182544}"), DesignTimeVisible(true)]
    public class AxVideoDataStreamConfig : AxHost
    {
        private IVideoDataStreamConfig ocx;

        public AxVideoDataStreamConfig() : 
                base("a82fda8a-b891-40b0-90be-dadfec182544")
        {
        }
        
        /// <summary>
        /// Only Profile has Browsable false, so it is the one property here hidden from the
        /// property grid; the other two stay visible but are still not serialized.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false), DispId(1)]
        public virtual IVideoProfile Profile
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Profile", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Profile;
            }
            // Writes also require an attached control; the exception reports PropertySet so
            // callers can tell a failed write from a failed read.
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Profile", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Profile = value;
            }
        }
        
        /// <summary>
        /// DispId 2 must match the COM dispatch ID for this property.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(2)]
        public virtual bool PreferUnicast
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("PreferUnicast", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PreferUnicast;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("PreferUnicast", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.PreferUnicast = value;
            }
        }
        
        /// <summary>
        /// Uses the StreamingProtocolEnum type from the interop assembly, so only values of that
        /// enum can be assigned.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(3)]
        public virtual StreamingProtocolEnum Protocol
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Protocol", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Protocol;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Protocol", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Protocol = value;
            }
        }
        
        protected override void AttachInterfaces()
        {
            try 
            {
                // All three properties depend on this cast succeeding; when it fails, each get and
                // set throws the state exception.
                this.ocx = (IVideoDataStreamConfig)this.GetOcx();
            }
            catch (Exception)
            {
                
            }
        }
    }
    
    /// <summary>
    /// Creates and attaches the control but exposes none of its members, so the typed reference in
    /// ocx is used only inside this class.
    /// </summary>
    [AxHost.Clsid("{7bf4c88b-3dac-4be8-8d11-9cf5f1bb6774}"), DesignTimeVisible(true)]
    public class AxDeviceDetectorClass : AxHost
    {
        private DeviceDetector ocx;

        public AxDeviceDetectorClass() : base("7bf4c88b-3dac-4be8-8d11-9cf5f1bb6774")
        {
        }
        
        protected override void AttachInterfaces()
        {
            try 
            {
                // Casts to the DeviceDetector class type rather than to an interface, unlike most
                // hosts here.
                this.ocx = (DeviceDetector)this.GetOcx();
            }
            catch (Exception)
            {
                
            }
        }
    }
    
    /// <summary>
    /// Like AxDeviceDetectorClass, it only creates and attaches the control and exposes no members
    /// or events.
    /// </summary>
    [AxHost.Clsid("{f11e15f5-5bbc-46aa-a243-fd9c7b9a908d}"), DesignTimeVisible(true)]
    public class AxOpenVDPCoreClass : AxHost
    {
        private OpenVDPCore ocx;

        public AxOpenVDPCoreClass() : base("f11e15f5-5bbc-46aa-a243-fd9c7b9a908d")
        {
        }
        
        protected override void AttachInterfaces()
        {
            try 
            {
                // A failed cast is caught and leaves ocx null; nothing else in the class reads the
                // field.
                this.ocx = (OpenVDPCore)this.GetOcx();
            }
            catch (Exception)
            {
                
            }
        }
    }

    #region xEvents

    /// <summary>
    /// Each delegate below takes object sender plus one event-argument class, matching the shape of
    /// the RaiseOn methods that call the handlers.
    /// </summary>
    public delegate void _IAlarmInputEvents_StateChangedEventHandler(object sender, _IAlarmInputEvents_StateChangedEvent e);

    public delegate void _IAudioOutputEvents_ConnectionStateChangedEventHandler(object sender, _IAudioOutputEvents_ConnectionStateChangedEvent e);

    public delegate void _IBVIPStatisticProviderEvents_StatisticAvailableEventHandler(object sender, _IBVIPStatisticProviderEvents_StatisticAvailableEvent e);

    public delegate void _IBVIPStreamEvents_FileNameChangedEventHandler(object sender, _IBVIPStreamEvents_FileNameChangedEvent e);

    public delegate void _IBVIPStreamEvents_FirstFrameReceivedEventHandler(object sender, _IBVIPStreamEvents_FirstFrameReceivedEvent e);

    public delegate void _IBVIPStreamEvents_MouseActionEventHandler(object sender, _IBVIPStreamEvents_MouseActionEvent e);

    public delegate void _IBVIPStreamEvents_NewMediaFileCreatedEventHandler(object sender, _IBVIPStreamEvents_NewMediaFileCreatedEvent e);

    public delegate void _IBVIPStreamEvents_PlaybackTimeChangedEventHandler(object sender, _IBVIPStreamEvents_PlaybackTimeChangedEvent e);

    public delegate void _IBVIPStreamEvents_SearchProgressChangedEventHandler(object sender, _IBVIPStreamEvents_SearchProgressChangedEvent e);

    public delegate void _IBVIPStreamEvents_SearchResultAvailableEventHandler(object sender, _IBVIPStreamEvents_SearchResultAvailableEvent e);

    public delegate void _IBVIPStreamEvents_SessionIdChangedEventHandler(object sender, _IBVIPStreamEvents_SessionIdChangedEvent e);

    public delegate void _IBVIPStreamEvents_SliceEndReachedEventHandler(object sender, _IBVIPStreamEvents_SliceEndReachedEvent e);

    public delegate void _IBVIPStreamEvents_StreamConnectionStateChangedEventHandler(object sender, _IBVIPStreamEvents_StreamConnectionStateChangedEvent e);

    public delegate void _IBVIPStreamEvents_StreamRecordingProgressChangedEventHandler(object sender, _IBVIPStreamEvents_StreamRecordingProgressChangedEvent e);

    public delegate void _IBVIPStreamEvents_StreamRecordingStoppedEventHandler(object sender, _IBVIPStreamEvents_StreamRecordingStoppedEvent e);

    public delegate void _IBVIPStreamEvents_VcaConfigStateChangedEventHandler(object sender, _IBVIPStreamEvents_VcaConfigStateChangedEvent e);

    public delegate void _IBVIPStreamEvents_VideoFrameSEITimeChangedEventHandler(object sender, _IBVIPStreamEvents_VideoFrameSEITimeChangedEvent e);

    public delegate void _IBVIPStreamEvents_VideoStatusChangedEventHandler(object sender, _IBVIPStreamEvents_VideoStatusChangedEvent e);

    public delegate void _IBVIPStreamEvents_ViewTypeChangedEventHandler(object sender, _IBVIPStreamEvents_ViewTypeChangedEvent e);

    /// <summary>
    /// The delegates with a 2 suffix take the event classes built by
    /// AxBVIPStreamHandlerEventMulticaster, where the first field of each argument object is the
    /// transaction ID.
    /// </summary>
    public delegate void _IBVIPStreamHandlerEvents_FileNameChanged2EventHandler(object sender, _IBVIPStreamHandlerEvents_FileNameChanged2Event e);

    public delegate void _IBVIPStreamHandlerEvents_FirstFrameReceived2EventHandler(object sender, _IBVIPStreamHandlerEvents_FirstFrameReceived2Event e);

    public delegate void _IBVIPStreamHandlerEvents_MouseAction2EventHandler(object sender, _IBVIPStreamHandlerEvents_MouseAction2Event e);

    public delegate void _IBVIPStreamHandlerEvents_NewMediaFileCreated2EventHandler(object sender, _IBVIPStreamHandlerEvents_NewMediaFileCreated2Event e);

    public delegate void _IBVIPStreamHandlerEvents_PlaybackTimeChanged2EventHandler(object sender, _IBVIPStreamHandlerEvents_PlaybackTimeChanged2Event e);

    public delegate void _IBVIPStreamHandlerEvents_SearchProgressChanged2EventHandler(object sender, _IBVIPStreamHandlerEvents_SearchProgressChanged2Event e);

    public delegate void _IBVIPStreamHandlerEvents_SearchResultAvailable2EventHandler(object sender, _IBVIPStreamHandlerEvents_SearchResultAvailable2Event e);

    public delegate void _IBVIPStreamHandlerEvents_SessionIdChanged2EventHandler(object sender, _IBVIPStreamHandlerEvents_SessionIdChanged2Event e);

    public delegate void _IBVIPStreamHandlerEvents_SliceEndReached2EventHandler(object sender, _IBVIPStreamHandlerEvents_SliceEndReached2Event e);

    public delegate void _IBVIPStreamHandlerEvents_StreamConnectionStateChanged2EventHandler(object sender, _IBVIPStreamHandlerEvents_StreamConnectionStateChanged2Event e);

    public delegate void _IBVIPStreamHandlerEvents_StreamRecordingProgressChanged2EventHandler(object sender, _IBVIPStreamHandlerEvents_StreamRecordingProgressChanged2Event e);

    public delegate void _IBVIPStreamHandlerEvents_StreamRecordingStopped2EventHandler(object sender, _IBVIPStreamHandlerEvents_StreamRecordingStopped2Event e);

    public delegate void _IBVIPStreamHandlerEvents_VcaConfigStateChanged2EventHandler(object sender, _IBVIPStreamHandlerEvents_VcaConfigStateChanged2Event e);

    public delegate void _IBVIPStreamHandlerEvents_VideoFrameSEITimeChanged2EventHandler(object sender, _IBVIPStreamHandlerEvents_VideoFrameSEITimeChanged2Event e);

    public delegate void _IBVIPStreamHandlerEvents_VideoStatusChanged2EventHandler(object sender, _IBVIPStreamHandlerEvents_VideoStatusChanged2Event e);

    public delegate void _IBVIPStreamHandlerEvents_ViewTypeChanged2EventHandler(object sender, _IBVIPStreamHandlerEvents_ViewTypeChanged2Event e);

    public delegate void _ICameoEvents_InformationChangedEventHandler(object sender, _ICameoEvents_InformationChangedEvent e);
    
    public delegate void _ICameoEvents_KeyActionEventHandler(object sender, _ICameoEvents_KeyActionEvent e);
    
    public delegate void _ICameoEvents_MouseActionEventHandler(object sender, _ICameoEvents_MouseActionEvent e);

    public delegate void _ICameoEvents_VideoStatusEventHandler(object sender, _ICameoEvents_VideoStatusEvent e);

    public delegate void _IDataStreamEvents_ConnectionStateChangedEventHandler(object sender, _IDataStreamEvents_ConnectionStateChangedEvent e);

    public delegate void _IDataStreamEvents_DisconnectedEventHandler(object sender, _IDataStreamEvents_DisconnectedEvent e);

    public delegate void _IDataStreamEvents_VolumeChangedEventHandler(object sender, _IDataStreamEvents_VolumeChangedEvent e);

    public delegate void _IDeviceConnectorEvents_ConnectResultEventHandler(object sender, _IDeviceConnectorEvents_ConnectResultEvent e);

    public delegate void _IDeviceFinderEvents_DeviceDetectedEventHandler(object sender, _IDeviceFinderEvents_DeviceDetectedEvent e);

    public delegate void _IDeviceFinderEvents_DeviceRemovedEventHandler(object sender, _IDeviceFinderEvents_DeviceRemovedEvent e);

    public delegate void _IDeviceProxyEvents_AlarmStateChangedEventHandler(object sender, _IDeviceProxyEvents_AlarmStateChangedEvent e);

    public delegate void _IDeviceProxyEvents_ConfigurationChangedEventHandler(object sender, _IDeviceProxyEvents_ConfigurationChangedEvent e);

    public delegate void _IDeviceProxyEvents_ConnectionStateChangedEventHandler(object sender, _IDeviceProxyEvents_ConnectionStateChangedEvent e);

    public delegate void _IDeviceProxyEvents_DeviceEventReceivedEventHandler(object sender, _IDeviceProxyEvents_DeviceEventReceivedEvent e);

    public delegate void _IMediaDatabaseEvents_InfoEventHandler(object sender, _IMediaDatabaseEvents_InfoEvent e);

    public delegate void _IMediaDatabaseEvents_ProgressEventHandler(object sender, _IMediaDatabaseEvents_ProgressEvent e);

    public delegate void _IMediaFileWriterEvents_NewFileCreatedEventHandler(object sender, _IMediaFileWriterEvents_NewFileCreatedEvent e);

    public delegate void _IMediaFileWriterEvents_ProgressEventHandler(object sender, _IMediaFileWriterEvents_ProgressEvent e);

    public delegate void _IMediaFileWriterEvents_RecordingStoppedEventHandler(object sender, _IMediaFileWriterEvents_RecordingStoppedEvent e);

    public delegate void _IObjectTrackerEvents_ObjectLostEventHandler(object sender, _IObjectTrackerEvents_ObjectLostEvent e);

    public delegate void _IObjectTrackerEvents_ObjectTrackedEventHandler(object sender, _IObjectTrackerEvents_ObjectTrackedEvent e);

    public delegate void _IObjectTrackerEvents_ObjectUntrackedEventHandler(object sender, _IObjectTrackerEvents_ObjectUntrackedEvent e);

    public delegate void _IObjectTrackerEvents_TrackModeChangedEventHandler(object sender, _IObjectTrackerEvents_TrackModeChangedEvent e);

    public delegate void _IOpenAsyncDataStreamEvents_DataStreamAvailableEventHandler(object sender, _IOpenAsyncDataStreamEvents_DataStreamAvailableEvent e);

    public delegate void _IOpenDatastreamSessionEvents_IdChangedEventHandler(object sender, _IOpenDatastreamSessionEvents_IdChangedEvent e);

    public delegate void _IOpenDeviceDetectEvents_DeviceDetected2EventHandler(object sender, _IOpenDeviceDetectEvents_DeviceDetected2Event e);

    public delegate void _IOpenDeviceDetectEvents_DeviceDetectedEventHandler(object sender, _IOpenDeviceDetectEvents_DeviceDetectedEvent e);

    public delegate void _IOpenDeviceDetectEvents_DeviceRemovedEventHandler(object sender, _IOpenDeviceDetectEvents_DeviceRemovedEvent e);

    public delegate void _IOpenLiveStreamEvents2_NewStreamItemsArrivedEventHandler(object sender, _IOpenLiveStreamEvents2_NewStreamItemsArrivedEvent e);

    public delegate void _IOpenLiveStreamEvents3_ExclusiveROIEventHandler(object sender, _IOpenLiveStreamEvents3_ExclusiveROIEvent e);

    /// <summary>
    /// Last of the handler delegates; each one pairs with the argument class named in its
    /// signature.
    /// </summary>
    public delegate void _IOpenLiveStreamEvents_NewItemsArrivedEventHandler(object sender, _IOpenLiveStreamEvents_NewItemsArrivedEvent e);

    #endregion
}
