/*
 * Wraps six ActiveX controls in Windows Forms AxHost subclasses so managed code can host them, set
 * or read their properties, call their methods and receive their COM events as .NET events. Each
 * wrapper passes a class ID to the AxHost constructor. When AxHost has created the control it
 * calls AttachInterfaces, which casts the object from GetOcx to the control's interface and stores
 * it in the private ocx field that every member reads. Members throw InvalidActiveXStateException
 * until that field is set. Wrappers with events build a multicaster sink in CreateSink and connect
 * it with a ConnectionPointCookie; the sink turns each COM callback into an args object and calls
 * the wrapper's internal Raise method, which fires the public event with the wrapper as sender.
 */
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AxEvleDex
{
    /// <summary>
    /// Represents the OpenMetaFrameEncoder ActiveX control.
    /// </summary>
    [AxHost.ClsidAttribute("{3acb35fe-24bd-4ea8-a017-c98bbb4f59f5}")]
    [DesignTimeVisibleAttribute(true)]
    public class AxOpenMetaFrameEncoder : AxHost
    {
        /// <summary>
        /// Interface on the live control, assigned only in AttachInterfaces. It stays null before
        /// the control is created or when the cast there fails, and in both cases every setter and
        /// Encode throws InvalidActiveXStateException instead of calling through.
        /// </summary>
        private EvleDex.IOpenMetaFrameEncoder ocx;

        /// <summary>Initializes a new instance of the <see cref="AxOpenMetaFrameEncoder"/> class.</summary>
        public AxOpenMetaFrameEncoder() : base("3acb35fe-24bd-4ea8-a017-c98bbb4f59f5")
        {
        }

        /// <summary>
        /// Write-only property. DesignerSerializationVisibility.Hidden keeps the designer from
        /// writing it into generated form code, and Browsable(false) hides it from the property
        /// grid, so it can only be assigned in code at run time once the control exists. The other
        /// seven encoder properties carry the same three attributes and follow the same pattern.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1610678273)]
        [Browsable(false)]
        public virtual System.String OwnerName
        {
            set
            {
                // Guard shared by every member in this file: a null ocx means the control is not
                // attached, and the exception names the member and says whether it was a get, a
                // set or a method call.
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("OwnerName", AxHost.ActiveXInvokeKind.PropertySet);
                }
                else
                {
                    // The value goes to the control unchanged; no range, length or format check is
                    // made on the managed side, so an unacceptable value can only be rejected by
                    // the control itself.
                    ocx.OwnerName = value;
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1610678274)]
        [Browsable(false)]
        public virtual System.String MacAddress
        {
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("MacAddress", AxHost.ActiveXInvokeKind.PropertySet);
                }
                else
                {
                    ocx.MacAddress = value;
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1610678275)]
        [Browsable(false)]
        public virtual System.String InputName
        {
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("InputName", AxHost.ActiveXInvokeKind.PropertySet);
                }
                else
                {
                    ocx.InputName = value;
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1610678276)]
        [Browsable(false)]
        public virtual uint EventFlags
        {
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("EventFlags", AxHost.ActiveXInvokeKind.PropertySet);
                }
                else
                {
                    ocx.EventFlags = value;
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1610678277)]
        [Browsable(false)]
        public virtual EvleDex.AuthenticityStateEnum AuthenticityFlag
        {
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("AuthenticityFlag", AxHost.ActiveXInvokeKind.PropertySet);
                }
                else
                {
                    ocx.AuthenticityFlag = value;
                }
            }
        }

        /// <summary>
        /// Passed to the control as a 32-bit float with no clamping, so values such as zero or
        /// negatives reach the control as given.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1610678278)]
        [Browsable(false)]
        public virtual float CompressionRatio
        {
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("CompressionRatio", AxHost.ActiveXInvokeKind.PropertySet);
                }
                else
                {
                    ocx.CompressionRatio = value;
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1610678279)]
        [Browsable(false)]
        public virtual int TimeZoneOffset
        {
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("TimeZoneOffset", AxHost.ActiveXInvokeKind.PropertySet);
                }
                else
                {
                    ocx.TimeZoneOffset = value;
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1610678280)]
        [Browsable(false)]
        public virtual System.String UniqueID
        {
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("UniqueID", AxHost.ActiveXInvokeKind.PropertySet);
                }
                else
                {
                    ocx.UniqueID = value;
                }
            }
        }

        /// <summary>
        /// Passes pStream to the control's Encode. Only the stream is passed, so the values
        /// assigned through the setters above are the only other input this wrapper gives the
        /// control, and they must be set before this call to take part in it.
        /// </summary>
        public virtual void Encode(EvleDex.IWriteableStream pStream)
        {
            if (ocx == null)
            {
                // Uses MethodInvoke rather than PropertySet, so the exception reports a failed
                // method call named Encode.
                throw new AxHost.InvalidActiveXStateException("Encode", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.Encode(pStream);
        }

        /// <summary>
        /// Called by AxHost after the control is created. GetOcx returns the underlying COM object;
        /// if it does not implement the interface, the cast throws and the catch swallows it,
        /// leaving ocx null so later member calls throw InvalidActiveXStateException instead of
        /// failing here.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                ocx = (EvleDex.IOpenMetaFrameEncoder)this.GetOcx();
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// Represents the OpenMetaFrameDecoder ActiveX control.
    /// </summary>
    [AxHost.ClsidAttribute("{402c77cf-3540-4421-960f-271540e6c26c}")]
    [DesignTimeVisibleAttribute(true)]
    public class AxOpenMetaFrameDecoder : AxHost
    {
        /// <summary>
        /// Same role as the encoder's field, but typed to the decoder interface; null until
        /// AttachInterfaces succeeds.
        /// </summary>
        private EvleDex.IOpenMetaFrameDecoder ocx;

        /// <summary>Initializes a new instance of the <see cref="AxOpenMetaFrameDecoder"/> class.</summary>
        public AxOpenMetaFrameDecoder() : base("402c77cf-3540-4421-960f-271540e6c26c")
        {
        }

        /// <summary>
        /// Read-only counterpart of the encoder property with the same name and DispId. Unlike the
        /// encoder it has no Browsable(false), so it appears in the property grid, but the designer
        /// still does not serialize it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1610678273)]
        public virtual System.String OwnerName
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("OwnerName", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Each read goes to the control; nothing is cached in the wrapper, so the value
                // reflects the control's state at the moment of the read.
                return ocx.OwnerName;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1610678274)]
        public virtual System.String MacAddress
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("MacAddress", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.MacAddress;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1610678275)]
        public virtual System.String InputName
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("InputName", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.InputName;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1610678276)]
        public virtual uint EventFlags
        {
            // Returned as uint, matching the encoder setter, so values above int.MaxValue come
            // back intact.
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("EventFlags", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.EventFlags;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1610678277)]
        public virtual EvleDex.AuthenticityStateEnum AuthenticityFlag
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("AuthenticityFlag", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.AuthenticityFlag;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1610678278)]
        public virtual float CompressionRatio
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("CompressionRatio", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.CompressionRatio;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1610678279)]
        public virtual int TimeZoneOffset
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("TimeZoneOffset", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.TimeZoneOffset;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1610678280)]
        public virtual System.String UniqueID
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("UniqueID", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.UniqueID;
            }
        }

        /// <summary>
        /// Passes pStream to the control's Decode and returns nothing, so whatever the control
        /// records is read back afterwards through the getters above; a COM failure surfaces as an
        /// exception from this call.
        /// </summary>
        public virtual void Decode(EvleDex.IReadableStream pStream)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("Decode", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.Decode(pStream);
        }

        /// <summary>
        /// Same pattern as the encoder: a failed cast is swallowed and leaves ocx null.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                ocx = (EvleDex.IOpenMetaFrameDecoder)this.GetOcx();
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// Represents the OpenPlaybackController ActiveX control.
    /// </summary>
    [AxHost.ClsidAttribute("{6ef2bd29-750f-4724-a498-965c7d7bc823}")]
    [DesignTimeVisibleAttribute(true)]
    public class AxOpenPlaybackController : AxHost
    {
        /// <summary>
        /// Typed as the control's event interface rather than a method interface. AttachInterfaces
        /// casts to it, and CreateSink passes it to ConnectionPointCookie as the object whose
        /// connection point the sink joins.
        /// </summary>
        private EvleDex._IOpenPlaybackControllerEvents_Event ocx;

        /// <summary>
        /// Sink built in CreateSink and replaced by a new one on every later CreateSink call; it
        /// holds a reference back to this wrapper.
        /// </summary>
        private AxOpenPlaybackControllerEventMulticaster eventMulticaster;
        /// <summary>
        /// Handle for the connection made in CreateSink; DetachSink calls Disconnect on it. It
        /// stays null if CreateSink failed before the cookie was built.
        /// </summary>
        private AxHost.ConnectionPointCookie cookie;

        /// <summary>Initializes a new instance of the <see cref="AxOpenPlaybackController"/> class.</summary>
        public AxOpenPlaybackController() : base("6ef2bd29-750f-4724-a498-965c7d7bc823")
        {
        }

        /// <summary>
        /// Raised by RaiseOnSeekTimeEvent when the control calls SeekTime on the sink; sender is
        /// this wrapper, not the COM object.
        /// </summary>
        public event _IOpenPlaybackControllerEvents_SeekTimeEventHandler SeekTimeEvent;

        /// <summary>
        /// Raised for each StepCount callback, carrying the stream and frame count the control
        /// passed.
        /// </summary>
        public event _IOpenPlaybackControllerEvents_StepCountEventHandler StepCountEvent;

        /// <summary>
        /// Raised for each PlaybackTime2 callback, carrying the time and rate the control passed.
        /// </summary>
        public event _IOpenPlaybackControllerEvents_PlaybackTime2EventHandler PlaybackTime2Event;

        /// <summary>
        /// Throws InvalidActiveXStateException if the control is not attached. SeekTime callbacks
        /// reach managed handlers through SeekTimeEvent, which the sink raises.
        /// </summary>
        public virtual void add_SeekTime(EvleDex._IOpenPlaybackControllerEvents_SeekTimeEventHandler param0)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("add_SeekTime", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
        }

        /// <summary>
        /// Same attached-control check as add_SeekTime, reporting remove_SeekTime as the failed
        /// call.
        /// </summary>
        public virtual void remove_SeekTime(EvleDex._IOpenPlaybackControllerEvents_SeekTimeEventHandler param0)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("remove_SeekTime", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
        }

        /// <summary>
        /// Same attached-control check; StepCount callbacks reach handlers through StepCountEvent.
        /// </summary>
        public virtual void add_StepCount(EvleDex._IOpenPlaybackControllerEvents_StepCountEventHandler param0)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("add_StepCount", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
        }

        public virtual void remove_StepCount(EvleDex._IOpenPlaybackControllerEvents_StepCountEventHandler param0)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("remove_StepCount", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
        }

        /// <summary>
        /// Same attached-control check; PlaybackTime2 callbacks reach handlers through
        /// PlaybackTime2Event.
        /// </summary>
        public virtual void add_PlaybackTime2(EvleDex._IOpenPlaybackControllerEvents_PlaybackTime2EventHandler param0)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("add_PlaybackTime2", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
        }

        public virtual void remove_PlaybackTime2(EvleDex._IOpenPlaybackControllerEvents_PlaybackTime2EventHandler param0)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("remove_PlaybackTime2", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
        }

        /// <summary>
        /// Called by AxHost to hook up events. The sink must exist before the cookie, because
        /// ConnectionPointCookie finds the _IOpenPlaybackControllerEvents connection point on ocx
        /// and advises the sink on it. Any failure, such as a null ocx or a control without that
        /// connection point, is swallowed, so the control keeps working but none of the three
        /// events fire.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                eventMulticaster = new AxOpenPlaybackControllerEventMulticaster(this);
                cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(EvleDex._IOpenPlaybackControllerEvents));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Called by AxHost when events are torn down; Disconnect removes the sink from the
        /// connection point. If CreateSink failed, cookie is null and the resulting exception is
        /// swallowed like any other.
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
        /// Casts to the event interface that ocx is declared as; a failed cast leaves ocx null.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                ocx = (EvleDex._IOpenPlaybackControllerEvents_Event)this.GetOcx();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Checks for subscribers before invoking, so a callback with no handlers does nothing.
        /// Handlers run synchronously on the thread that called the sink, and an exception from a
        /// handler propagates back into the sink method.
        /// </summary>
        internal void RaiseOnSeekTimeEvent(System.Object sender, _IOpenPlaybackControllerEvents_SeekTimeEvent e)
        {
            if (SeekTimeEvent != null) SeekTimeEvent(sender, e);
        }

        internal void RaiseOnStepCountEvent(System.Object sender, _IOpenPlaybackControllerEvents_StepCountEvent e)
        {
            if (StepCountEvent != null) StepCountEvent(sender, e);
        }

        internal void RaiseOnPlaybackTime2Event(System.Object sender, _IOpenPlaybackControllerEvents_PlaybackTime2Event e)
        {
            if (PlaybackTime2Event != null) PlaybackTime2Event(sender, e);
        }
    }

    /// <summary>
    ///IOpenPlaybackControllerEvents_SeekTimeEventArgs
    /// </summary>
    public class _IOpenPlaybackControllerEvents_SeekTimeEvent
    {
        /// <summary>
        /// Public fields rather than properties, filled once by the constructor from the callback
        /// arguments.
        /// </summary>
        public EvleDex.Time64 pSeekTime;
        public int rate;

        public _IOpenPlaybackControllerEvents_SeekTimeEvent(EvleDex.Time64 pSeekTime, int rate)
        {
            this.pSeekTime = pSeekTime;
            this.rate = rate;
        }
    }

    /// <summary>
    ///IOpenPlaybackControllerEvents_StepCountEventArgs
    /// </summary>
    public class _IOpenPlaybackControllerEvents_StepCountEvent
    {
        /// <summary>
        /// Mirrors the StepCount callback's two parameters in the same order.
        /// </summary>
        public EvleDex.IDataStream pDataStream;
        public int frames;

        public _IOpenPlaybackControllerEvents_StepCountEvent(EvleDex.IDataStream pDataStream, int frames)
        {
            this.pDataStream = pDataStream;
            this.frames = frames;
        }
    }

    /// <summary>
    ///IOpenPlaybackControllerEvents_PlaybackTime2EventArgs
    /// </summary>
    public class _IOpenPlaybackControllerEvents_PlaybackTime2Event
    {
        /// <summary>
        /// Same field shape as the SeekTime args, but filled from the PlaybackTime2 callback.
        /// </summary>
        public EvleDex.Time64 pCurrentPlaybackTime;
        public int rate;

        public _IOpenPlaybackControllerEvents_PlaybackTime2Event(EvleDex.Time64 pCurrentPlaybackTime, int rate)
        {
            this.pCurrentPlaybackTime = pCurrentPlaybackTime;
            this.rate = rate;
        }
    }

    /// <summary>
    /// ClassInterfaceType.None stops COM interop from generating a class interface, so the control
    /// sees the sink only through _IOpenPlaybackControllerEvents.
    /// </summary>
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class AxOpenPlaybackControllerEventMulticaster : EvleDex._IOpenPlaybackControllerEvents
    {
        /// <summary>
        /// Wrapper that receives every forwarded event; set once in the constructor and never
        /// changed.
        /// </summary>
        private AxOpenPlaybackController parent;

        public AxOpenPlaybackControllerEventMulticaster(AxOpenPlaybackController parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Called by the control through the connection point. It wraps the arguments in a new args
        /// object and raises SeekTimeEvent on the wrapper, with the wrapper as sender.
        /// </summary>
        public virtual void SeekTime(EvleDex.Time64 pSeekTime, int rate)
        {
            _IOpenPlaybackControllerEvents_SeekTimeEvent e = new _IOpenPlaybackControllerEvents_SeekTimeEvent(pSeekTime, rate);
            parent.RaiseOnSeekTimeEvent(parent, e);
        }

        /// <summary>
        /// Same forwarding as SeekTime, building StepCount args and raising StepCountEvent.
        /// </summary>
        public virtual void StepCount(EvleDex.IDataStream pDataStream, int frames)
        {
            _IOpenPlaybackControllerEvents_StepCountEvent e = new _IOpenPlaybackControllerEvents_StepCountEvent(pDataStream, frames);
            parent.RaiseOnStepCountEvent(parent, e);
        }

        /// <summary>
        /// Same forwarding, raising PlaybackTime2Event with the current time and rate.
        /// </summary>
        public virtual void PlaybackTime2(EvleDex.Time64 pCurrentPlaybackTime, int rate)
        {
            _IOpenPlaybackControllerEvents_PlaybackTime2Event e = new _IOpenPlaybackControllerEvents_PlaybackTime2Event(pCurrentPlaybackTime, rate);
            parent.RaiseOnPlaybackTime2Event(parent, e);
        }
    }

    /// <summary>
    /// Represents the OpenObjectTracker ActiveX control.
    /// </summary>
    [AxHost.ClsidAttribute("{e21e8da8-4215-4113-a912-2fb0a4bb4ebe}")]
    [DesignTimeVisibleAttribute(true)]
    public class AxOpenObjectTracker : AxHost
    {
        /// <summary>
        /// Tracker interface on the live control; null until AttachInterfaces casts GetOcx
        /// successfully.
        /// </summary>
        private EvleDex.IOpenObjectTracker ocx;

        /// <summary>
        /// Sink created in CreateSink that forwards the three tracker callbacks to this wrapper.
        /// </summary>
        private AxOpenObjectTrackerEventMulticaster eventMulticaster;
        private AxHost.ConnectionPointCookie cookie;

        /// <summary>Initializes a new instance of the <see cref="AxOpenObjectTracker"/> class.</summary>
        public AxOpenObjectTracker() : base("e21e8da8-4215-4113-a912-2fb0a4bb4ebe")
        {
        }

        /// <summary>
        /// The only tracker property that can be set. The getter and setter both go straight to the
        /// control, each with its own attached-control check and its own PropertyGet or PropertySet
        /// kind in the exception.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1610678272)]
        public virtual EvleDex.ObjectTrackerModeEnum TrackMode
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("TrackMode", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.TrackMode;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("TrackMode", AxHost.ActiveXInvokeKind.PropertySet);
                }
                else
                {
                    ocx.TrackMode = value;
                }
            }
        }

        /// <summary>
        /// Read-only; the value is fetched from the control on every read.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1610678274)]
        public virtual bool IsSupported
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("IsSupported", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.IsSupported;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1610678276)]
        public virtual EvleDex.OpenObjectTrackerStatusEnum TrackStatus
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("TrackStatus", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.TrackStatus;
            }
        }

        /// <summary>
        /// Raised by RaiseOnTrackModeChanged with the mode the control reported.
        /// </summary>
        public event _IOpenObjectTrackerEvents_TrackModeChangedEventHandler TrackModeChanged;

        /// <summary>
        /// Raised after the ObjectTracked callback. A handler may change the args' pObjectId, and
        /// the sink writes that value back to the control.
        /// </summary>
        public event _IOpenObjectTrackerEvents_ObjectTrackedEventHandler ObjectTracked;

        public event _IOpenObjectTrackerEvents_TrackStatusChangedEventHandler TrackStatusChanged;

        /// <summary>
        /// pObjectId is passed by reference together with length, so the control receives a
        /// reference to the caller's variable rather than its value, and any change the control
        /// makes is visible in that variable after the call. length is forwarded unchanged.
        /// </summary>
        public virtual void TrackObject(ref sbyte pObjectId, int length)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("TrackObject", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.TrackObject(ref pObjectId, length);
        }

        /// <summary>
        /// Passes pObjectId by reference and length in the same way as TrackObject, and returns the
        /// control's int result unchanged.
        /// </summary>
        public virtual int GetTrackedObject(ref sbyte pObjectId, int length)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetTrackedObject", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.GetTrackedObject(ref pObjectId, length);
        }

        /// <summary>
        /// Connects the sink to the _IOpenObjectTrackerEvents connection point on ocx. Failures are
        /// swallowed, so a control without that connection point still works but raises no events.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                eventMulticaster = new AxOpenObjectTrackerEventMulticaster(this);
                cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(EvleDex._IOpenObjectTrackerEvents));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Disconnects the sink; a null cookie left by a failed CreateSink throws inside the try
        /// and is swallowed.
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

        protected override void AttachInterfaces()
        {
            try
            {
                // A failed cast leaves ocx null, so every tracker member then throws
                // InvalidActiveXStateException.
                ocx = (EvleDex.IOpenObjectTracker)this.GetOcx();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Invokes TrackModeChanged only when it has subscribers; handlers run synchronously on the
        /// sink's calling thread.
        /// </summary>
        internal void RaiseOnTrackModeChanged(System.Object sender, _IOpenObjectTrackerEvents_TrackModeChangedEvent e)
        {
            if (TrackModeChanged != null) TrackModeChanged(sender, e);
        }

        /// <summary>
        /// Invokes ObjectTracked synchronously, so every handler has finished before the sink
        /// copies pObjectId back.
        /// </summary>
        internal void RaiseOnObjectTracked(System.Object sender, _IOpenObjectTrackerEvents_ObjectTrackedEvent e)
        {
            if (ObjectTracked != null) ObjectTracked(sender, e);
        }

        internal void RaiseOnTrackStatusChanged(System.Object sender, _IOpenObjectTrackerEvents_TrackStatusChangedEvent e)
        {
            if (TrackStatusChanged != null) TrackStatusChanged(sender, e);
        }
    }

    /// <summary>
    ///IOpenObjectTrackerEvents_TrackModeChangedEventArgs
    /// </summary>
    public class _IOpenObjectTrackerEvents_TrackModeChangedEvent
    {
        public EvleDex.ObjectTrackerModeEnum mode;

        public _IOpenObjectTrackerEvents_TrackModeChangedEvent(EvleDex.ObjectTrackerModeEnum mode)
        {
            this.mode = mode;
        }
    }

    /// <summary>
    ///IOpenObjectTrackerEvents_ObjectTrackedEventArgs
    /// </summary>
    public class _IOpenObjectTrackerEvents_ObjectTrackedEvent
    {
        /// <summary>
        /// Holds the single sbyte the callback received by reference. The sink copies this field
        /// back after the handlers run, so assigning it is how a handler changes the value the
        /// control sees.
        /// </summary>
        public sbyte pObjectId;
        public int length;

        public _IOpenObjectTrackerEvents_ObjectTrackedEvent(sbyte pObjectId, int length)
        {
            this.pObjectId = pObjectId;
            this.length = length;
        }
    }

    /// <summary>
    ///IOpenObjectTrackerEvents_TrackStatusChangedEventArgs
    /// </summary>
    public class _IOpenObjectTrackerEvents_TrackStatusChangedEvent
    {
        /// <summary>
        /// Status value from the control's TrackStatusChanged callback, passed through unchanged.
        /// </summary>
        public EvleDex.OpenObjectTrackerStatusEnum status;

        public _IOpenObjectTrackerEvents_TrackStatusChangedEvent(EvleDex.OpenObjectTrackerStatusEnum status)
        {
            this.status = status;
        }
    }

    /// <summary>
    /// ClassInterfaceType.None exposes only _IOpenObjectTrackerEvents to COM.
    /// </summary>
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class AxOpenObjectTrackerEventMulticaster : EvleDex._IOpenObjectTrackerEvents
    {
        private AxOpenObjectTracker parent;

        public AxOpenObjectTrackerEventMulticaster(AxOpenObjectTracker parent)
        {
            this.parent = parent;
        }

        public virtual void TrackModeChanged(EvleDex.ObjectTrackerModeEnum mode)
        {
            _IOpenObjectTrackerEvents_TrackModeChangedEvent e = new _IOpenObjectTrackerEvents_TrackModeChangedEvent(mode);
            parent.RaiseOnTrackModeChanged(parent, e);
        }

        /// <summary>
        /// The only sink method with a ref parameter: the value is copied into the args, the
        /// handlers run, and then e.pObjectId is written back. For example, if the callback passes
        /// 5 and a handler sets e.pObjectId to 9, the control gets 9 back; with no handlers it gets
        /// 5.
        /// </summary>
        public virtual void ObjectTracked(ref sbyte pObjectId, int length)
        {
            _IOpenObjectTrackerEvents_ObjectTrackedEvent e = new _IOpenObjectTrackerEvents_ObjectTrackedEvent(pObjectId, length);
            parent.RaiseOnObjectTracked(parent, e);
            // The write-back has to come after the raise; done earlier, any change a handler makes
            // would never reach the control.
            pObjectId = e.pObjectId;
        }

        public virtual void TrackStatusChanged(EvleDex.OpenObjectTrackerStatusEnum status)
        {
            _IOpenObjectTrackerEvents_TrackStatusChangedEvent e = new _IOpenObjectTrackerEvents_TrackStatusChangedEvent(status);
            parent.RaiseOnTrackStatusChanged(parent, e);
        }
    }

    /// <summary>
    /// Represents the OpenDatastreamSession ActiveX control.
    /// </summary>
    [AxHost.ClsidAttribute("{ee72491e-9e15-40a5-bb54-54ff85f55490}")]
    [DesignTimeVisibleAttribute(true)]
    public class AxOpenDatastreamSession : AxHost
    {
        /// <summary>
        /// Session interface on the live control; null until AttachInterfaces succeeds.
        /// </summary>
        private EvleDex.IOpenDatastreamSession ocx;

        private AxOpenDatastreamSessionEventMulticaster eventMulticaster;
        private AxHost.ConnectionPointCookie cookie;

        /// <summary>Initializes a new instance of the <see cref="AxOpenDatastreamSession"/> class.</summary>
        public AxOpenDatastreamSession() : base("ee72491e-9e15-40a5-bb54-54ff85f55490")
        {
        }

        /// <summary>
        /// Raised when the control calls IdChanged on the sink, carrying the same value and flag
        /// pair that GetId returns.
        /// </summary>
        public event _IOpenDatastreamSessionEvents_IdChangedEventHandler IdChanged;

        /// <summary>
        /// Both out parameters are filled by the control and passed back unchanged; the wrapper
        /// neither reads nor checks pValid, so that is left to the caller.
        /// </summary>
        public virtual void GetId(out System.Object pValue, out bool pValid)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetId", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.GetId(out pValue, out pValid);
        }

        /// <summary>
        /// Connects the sink to the _IOpenDatastreamSessionEvents connection point; failures are
        /// swallowed and leave IdChanged silent.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                eventMulticaster = new AxOpenDatastreamSessionEventMulticaster(this);
                cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(EvleDex._IOpenDatastreamSessionEvents));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Disconnects the sink; a null cookie left by a failed CreateSink throws inside the try
        /// and is swallowed.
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

        protected override void AttachInterfaces()
        {
            try
            {
                ocx = (EvleDex.IOpenDatastreamSession)this.GetOcx();
            }
            catch (Exception)
            {
            }
        }

        internal void RaiseOnIdChanged(System.Object sender, _IOpenDatastreamSessionEvents_IdChangedEvent e)
        {
            if (IdChanged != null) IdChanged(sender, e);
        }
    }

    /// <summary>
    ///IOpenDatastreamSessionEvents_IdChangedEventArgs
    /// </summary>
    public class _IOpenDatastreamSessionEvents_IdChangedEvent
    {
        /// <summary>
        /// Value typed as object, as the control supplies it, paired with the flag from the same
        /// callback.
        /// </summary>
        public System.Object value;
        public bool valid;

        public _IOpenDatastreamSessionEvents_IdChangedEvent(System.Object value, bool valid)
        {
            this.value = value;
            this.valid = valid;
        }
    }

    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class AxOpenDatastreamSessionEventMulticaster : EvleDex._IOpenDatastreamSessionEvents
    {
        private AxOpenDatastreamSession parent;

        public AxOpenDatastreamSessionEventMulticaster(AxOpenDatastreamSession parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Wraps the value and flag in new args and raises IdChanged on the wrapper.
        /// </summary>
        public virtual void IdChanged(System.Object value, bool valid)
        {
            _IOpenDatastreamSessionEvents_IdChangedEvent e = new _IOpenDatastreamSessionEvents_IdChangedEvent(value, valid);
            parent.RaiseOnIdChanged(parent, e);
        }
    }

    /// <summary>
    /// Represents the OpenRequest ActiveX control.
    /// </summary>
    [AxHost.ClsidAttribute("{c15a82b0-3699-4ccf-9bee-94bd8942ab77}")]
    [DesignTimeVisibleAttribute(true)]
    public class AxOpenRequest : AxHost
    {
        /// <summary>
        /// Request interface, plus the sink and cookie used to receive its single completion event.
        /// </summary>
        private EvleDex.IOpenRequest ocx;
        private AxOpenRequestEventMulticaster eventMulticaster;
        private AxHost.ConnectionPointCookie cookie;

        /// <summary>Initializes a new instance of the <see cref="AxOpenRequest"/> class.</summary>
        public AxOpenRequest() : base("c15a82b0-3699-4ccf-9bee-94bd8942ab77")
        {
        }

        /// <summary>
        /// Read-only; each read asks the control for the current status, so it can change between
        /// reads while a request is running.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1610678274)]
        public virtual EvleDex.OpenRequestStatus Status
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Status", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Status;
            }
        }

        /// <summary>
        /// Returned as a plain int from the control, with no conversion to an exception.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1610678275)]
        public virtual int Error
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Error", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Error;
            }
        }

        /// <summary>
        /// Typed as object and returned as the control supplies it; callers cast it themselves.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1610678276)]
        public virtual System.Object Result
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Result", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Result;
            }
        }

        /// <summary>
        /// Uses plain EventHandler because the COM callback carries no arguments; the sink passes a
        /// new EventArgs each time.
        /// </summary>
        public event EventHandler OnFinalState;

        /// <summary>
        /// Forwards to the control's Start with no arguments; completion is reported through
        /// OnFinalState rather than a return value.
        /// </summary>
        public virtual void Start()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("Start", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.Start();
        }

        /// <summary>
        /// Forwards to the control's Cancel; it throws like Start while the control is not
        /// attached.
        /// </summary>
        public virtual void Cancel()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("Cancel", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.Cancel();
        }

        /// <summary>
        /// Connects the sink to the _IOpenRequestEvents connection point. If this fails, the
        /// request can still be started but OnFinalState never fires.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                eventMulticaster = new AxOpenRequestEventMulticaster(this);
                cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(EvleDex._IOpenRequestEvents));
            }
            catch (Exception)
            {
            }
        }

        protected override void DetachSink()
        {
            try
            {
                // Disconnect removes the sink, after which OnFinalState handlers are no longer
                // called.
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
                ocx = (EvleDex.IOpenRequest)this.GetOcx();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Invokes OnFinalState only when it has subscribers, with this wrapper as sender.
        /// </summary>
        internal void RaiseOnOnFinalState(System.Object sender, EventArgs e)
        {
            if (OnFinalState != null) OnFinalState(sender, e);
        }
    }

    /// <summary>
    /// ClassInterfaceType.None exposes only _IOpenRequestEvents to COM.
    /// </summary>
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class AxOpenRequestEventMulticaster : EvleDex._IOpenRequestEvents
    {
        private AxOpenRequest parent;

        public AxOpenRequestEventMulticaster(AxOpenRequest parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Builds a new EventArgs for each callback, so handlers get no data and must read Status,
        /// Error or Result from the wrapper.
        /// </summary>
        public virtual void OnFinalState()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnOnFinalState(parent, e);
        }
    }
}
