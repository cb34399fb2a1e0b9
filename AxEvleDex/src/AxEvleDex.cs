/*
 * Wraps five ActiveX controls as Windows Forms controls by deriving from AxHost: a video output, a
 * collection of video outputs, a video output channel, a collection of audio outputs and a relay.
 * Each wrapper passes its CLSID to AxHost and keeps the COM interface it gets in AttachInterfaces
 * in an ocx field. Every property and method it exposes is a guarded call on that field, and each
 * one throws InvalidActiveXStateException while ocx is null. Events travel the other way.
 * CreateSink connects a multicaster object to the control's connection point. The control calls
 * the multicaster, which packs the arguments into a small event class and asks the parent wrapper
 * to raise its .NET event. AttachInterfaces, CreateSink and DetachSink write failures to debug
 * output instead of throwing. A failed hookup therefore shows up later as the state exception, or
 * as events that never arrive.
 */
namespace AxEvleDex
{
    using System;
    using System.Runtime.InteropServices;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Collections;
    
    
    /// <summary>Support class for the VideoOutput ActiveX control.</summary>
    [ClsidAttribute("{d2bfbc7d-fbeb-4513-8fbf-4a9a5ff52dcb}")]
    [DesignTimeVisible(true)]
    [DefaultEvent("NameUpdated")]
    public class AxVideoOutput : AxHost
    {
        
        /// <summary>The underlying Active X control ocx (e.g.: VideoOutput.ocx).</summary>
        private EvleDex.IVideoOutput ocx;
        
        /// <summary>Manages the event multicaster for the specified event sink interface.</summary>
        private AxVideoOutputEventMulticaster eventMulticaster;
        
        /// <summary>Manages the event cookies that establish the event multicaster as the client for the connection points associated with each event sink interface that the multicaster supports.</summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        
        /// <summary>Initializes the contained ActiveX control.</summary>
        public AxVideoOutput() : 
                base("d2bfbc7d-fbeb-4513-8fbf-4a9a5ff52dcb")
        {
        }
        
        /// <summary>
        /// Reads the Name of the wrapped control and leaves the Name inherited from Control
        /// untouched. Hidden serialization keeps the designer from writing this read-only value
        /// into generated code, where it could only be read once ocx is set.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1)]
        public virtual string CtlName
        {
            get
            {
                // ocx is null until AttachInterfaces has cast the created control, and it stays
                // null if that cast failed. Instead of dereferencing null, the getter throws
                // InvalidActiveXStateException naming the member and PropertyGet.
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("CtlName", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Name;
            }
        }
        
        /// <summary>
        /// The array is returned as the control hands it back through IVideoOutput. The wrapper
        /// adds only the null check on ocx.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(2)]
        public virtual EvleDex.IDisplayLayout[] SupportedLayouts
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("SupportedLayouts", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.SupportedLayouts;
            }
        }
        
        /// <summary>
        /// Browsable(false) keeps Channels out of the property grid as well as out of serialized
        /// designer code, so the channel collection is reached from code only.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(5)]
        public virtual EvleDex.IVideoOutputChannels Channels
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Channels", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Channels;
            }
        }
        
        /// <summary>
        /// Raised with this wrapper as sender when the control fires NameUpdated through its
        /// connection point. As the DefaultEvent, it is the one the designer hooks on a
        /// double-click. If CreateSink failed to connect, subscribers never hear from it.
        /// </summary>
        public event _IVideoOutputEvents_NameUpdatedEventHandler NameUpdated;

        /// <summary>
        /// The returned object has the same type that SetDisplayConfiguration takes, so a caller
        /// can hand it back to the control through that method.
        /// </summary>
        public virtual EvleDex.IDisplayConfiguration GetDisplayConfiguration()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetDisplayConfiguration", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetDisplayConfiguration();
        }
        
        /// <summary>
        /// Method guards report MethodInvoke rather than PropertyGet, so the exception message also
        /// tells which kind of member was called before the control was attached.
        /// </summary>
        public virtual void SetDisplayConfiguration(EvleDex.IDisplayConfiguration pDisplayConfiguration)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetDisplayConfiguration", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetDisplayConfiguration(pDisplayConfiguration);
        }
        
        /// <summary>
        /// AxHost calls this to hook up events. It uses ocx, so it depends on AttachInterfaces
        /// having run first. The multicaster is created first because ConnectionPointCookie needs a
        /// sink object implementing _IVideoOutputEvents. The cookie then holds the connection that
        /// DetachSink removes.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                this.eventMulticaster = new AxVideoOutputEventMulticaster(this);
                this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(EvleDex._IVideoOutputEvents));
            }
            catch (Exception ex)
            {
                // Any failure to connect is only written to debug output. The wrapper keeps
                // working for calls, but NameUpdated is never raised.
                System.Diagnostics.Debug.WriteLine("CreateSink() threw the following exception.");
                System.Diagnostics.Debug.WriteLine(ex);
            }
        }
        
        /// <summary>
        /// Removes the connection made in CreateSink. Errors from Disconnect, including the case
        /// where no cookie was stored, are only logged, so teardown of the control carries on.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                this.cookie.Disconnect();
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine("DetachSink() threw the following exception.");
                System.Diagnostics.Debug.WriteLine(ex);
            }
        }
        
        protected override void AttachInterfaces()
        {
            try
            {
                // GetOcx returns the created COM object, and the cast selects the IVideoOutput
                // interface that every member here calls. If the object lacks that interface, the
                // cast throws, the error is logged and ocx stays null. Every later member access
                // then throws InvalidActiveXStateException.
                this.ocx = ((EvleDex.IVideoOutput)(this.GetOcx()));
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine("AttachInterfaces() threw the following exception.");
                System.Diagnostics.Debug.WriteLine(ex);
            }
        }

        /// <summary>
        /// Called by the multicaster on the COM event path. The null check skips the call when no
        /// handler is subscribed. sender is whatever the multicaster passes, which is this wrapper
        /// rather than the COM control.
        /// </summary>
        internal void RaiseOnNameUpdated(object sender, _IVideoOutputEvents_NameUpdatedEvent e)
        {
            if ((this.NameUpdated != null))
            {
                this.NameUpdated(sender, e);
            }
        }
    }

    /// <summary>
    /// Carries the single NameUpdated argument to handlers as a public field. It does not derive
    /// from EventArgs.
    /// </summary>
    public class _IVideoOutputEvents_NameUpdatedEvent
    {
        public string name;

        public _IVideoOutputEvents_NameUpdatedEvent(string name)
        {
            this.name = name;
        }
    }

    /// <summary>Forwards the ActiveX control's events to its wrapper.</summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxVideoOutputEventMulticaster : EvleDex._IVideoOutputEvents
    {
        
        /// <summary>
        /// The wrapper whose events this sink raises. Only the constructor assigns it, so the
        /// multicaster and its wrapper stay paired for as long as the sink lives.
        /// </summary>
        private AxVideoOutput parent;
        
        public AxVideoOutputEventMulticaster(AxVideoOutput parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Called by the control through the _IVideoOutputEvents connection point. It wraps the
        /// name in an event object and raises the wrapper's NameUpdated with the wrapper as sender.
        /// For example, a call with name "cam 2" reaches handlers as e.name == "cam 2".
        /// </summary>
        public virtual void NameUpdated(string name)
        {
            _IVideoOutputEvents_NameUpdatedEvent e = new _IVideoOutputEvents_NameUpdatedEvent(name);
            this.parent.RaiseOnNameUpdated(this.parent, e);
        }
    }
    
    /// <summary>Support class for the VideoOutputs ActiveX control.</summary>
    [ClsidAttribute("{f0d1cedf-097e-4017-9549-cfaad2d885b4}")]
    [DesignTimeVisible(true)]
    [DefaultProperty("Item")]
    public class AxVideoOutputs : AxHost, IEnumerable
    {
        
        /// <summary>The underlying Active X control ocx (e.g.: VideoOutput.ocx).</summary>
        private EvleDex.IVideoOutputs ocx;
        
        /// <summary>Manages the event multicaster for the specified event sink interface.</summary>
        private AxVideoOutputsEventMulticaster eventMulticaster;
        
        /// <summary>Manages the event cookies that establish the event multicaster as the client for the connection points associated with each event sink interface that the multicaster supports.</summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        
        /// <summary>Initializes the contained ActiveX control.</summary>
        public AxVideoOutputs() : 
                base("f0d1cedf-097e-4017-9549-cfaad2d885b4")
        {
        }
        
        /// <summary>
        /// DispId(0) marks this as the control's default member. The C# indexer compiles to a
        /// property named Item, which is what DefaultProperty("Item") points at. The index is
        /// passed to the control untouched as an object, so the control decides which keys it
        /// accepts.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(0)]
        public virtual EvleDex.IVideoOutput this[object index]
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Item", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx[index];
            }
        }
        
        /// <summary>
        /// Reads the count from the control on every call. The wrapper caches nothing, so the value
        /// follows the control's current contents.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1)]
        public virtual int Count
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Count", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Count;
            }
        }

        /// <summary>
        /// Implementing IEnumerable lets foreach run over the wrapper directly. Enumeration is
        /// delegated entirely to the control's enumerator, and the null guard throws before any
        /// enumerator exists.
        /// </summary>
        public virtual System.Collections.IEnumerator GetEnumerator()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetEnumerator", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetEnumerator();
        }
        
        /// <summary>
        /// Connects an AxVideoOutputsEventMulticaster to the control's _IVideoOutputsEvents
        /// connection point. If this fails, the error is logged and cookie stays unset.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                this.eventMulticaster = new AxVideoOutputsEventMulticaster(this);
                this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(EvleDex._IVideoOutputsEvents));
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine("CreateSink() threw the following exception.");
                System.Diagnostics.Debug.WriteLine(ex);
            }
        }
        
        protected override void DetachSink()
        {
            try
            {
                this.cookie.Disconnect();
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine("DetachSink() threw the following exception.");
                System.Diagnostics.Debug.WriteLine(ex);
            }
        }
        
        protected override void AttachInterfaces()
        {
            try
            {
                // A failed cast leaves ocx null, so Count, the indexer and GetEnumerator throw
                // instead of returning.
                this.ocx = ((EvleDex.IVideoOutputs)(this.GetOcx()));
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine("AttachInterfaces() threw the following exception.");
                System.Diagnostics.Debug.WriteLine(ex);
            }
        }
    }
    
    /// <summary>Forwards the ActiveX control's events to its wrapper.</summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxVideoOutputsEventMulticaster : EvleDex._IVideoOutputsEvents
    {
        
        private AxVideoOutputs parent;
        
        public AxVideoOutputsEventMulticaster(AxVideoOutputs parent)
        {
            this.parent = parent;
        }
    }
    
    /// <summary>Support class for the VideoOutputChannel ActiveX control.</summary>
    [ClsidAttribute("{115c523c-0471-42e2-951c-44b6fb5e76dd}")]
    [DesignTimeVisible(true)]
    [DefaultEvent("Connection")]
    [DefaultProperty("Name")]
    public class AxVideoOutputChannel : AxHost
    {
        
        /// <summary>The underlying Active X control ocx (e.g.: VideoOutput.ocx).</summary>
        private EvleDex.IVideoOutputChannel ocx;
        
        /// <summary>Manages the event multicaster for the specified event sink interface.</summary>
        private AxVideoOutputChannelEventMulticaster eventMulticaster;
        
        /// <summary>Manages the event cookies that establish the event multicaster as the client for the connection points associated with each event sink interface that the multicaster supports.</summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        
        /// <summary>Initializes the contained ActiveX control.</summary>
        public AxVideoOutputChannel() : 
                base("115c523c-0471-42e2-951c-44b6fb5e76dd")
        {
        }
        
        /// <summary>
        /// Declared as Name, so it hides the Name inherited from Control. Code holding an
        /// AxVideoOutputChannel reference reads the control's name, while code holding it as
        /// Control gets the Windows Forms name. DefaultProperty("Name") makes it the entry selected
        /// by default in the property grid, and Hidden still keeps it out of generated code.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(0)]
        public virtual string Name
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Name", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Name;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1)]
        public virtual short Index
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Index", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Index;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(2)]
        public virtual bool IsDecoder
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("IsDecoder", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.IsDecoder;
            }
        }
        
        /// <summary>
        /// The session as the control currently reports it. Connection and Disconnection also
        /// deliver a session, inside their own event objects.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(3)]
        public virtual EvleDex.IMediaSession MediaSession
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("MediaSession", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MediaSession;
            }
        }
        
        /// <summary>
        /// Connection is the DefaultEvent. It and Disconnection are raised only by
        /// RaiseOnConnection and RaiseOnDisconnection, which the multicaster calls when the control
        /// fires the matching event.
        /// </summary>
        public event _IVideoOutputChannelEvents_ConnectionEventHandler Connection;

        public event _IVideoOutputChannelEvents_DisconnectionEventHandler Disconnection;

        /// <summary>
        /// Both arguments go to the control exactly as given. The wrapper checks neither
        /// pVideoSource nor the flags, so the control alone decides what it accepts.
        /// </summary>
        public virtual void ConnectTo(object pVideoSource, EvleDex.AudioChannelFlags flags)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ConnectTo", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ConnectTo(pVideoSource, flags);
        }
        
        /// <summary>
        /// Calls the control's own Disconnect. This is separate from cookie.Disconnect in
        /// DetachSink, which only removes the event hookup.
        /// </summary>
        public virtual void Disconnect()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("Disconnect", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Disconnect();
        }
        
        protected override void CreateSink()
        {
            try
            {
                this.eventMulticaster = new AxVideoOutputChannelEventMulticaster(this);
                // Connects to _IVideoOutputChannelEvents so that Connection and Disconnection
                // reach the multicaster. If this fails and is logged, neither event is ever
                // raised.
                this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(EvleDex._IVideoOutputChannelEvents));
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine("CreateSink() threw the following exception.");
                System.Diagnostics.Debug.WriteLine(ex);
            }
        }
        
        protected override void DetachSink()
        {
            try
            {
                this.cookie.Disconnect();
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine("DetachSink() threw the following exception.");
                System.Diagnostics.Debug.WriteLine(ex);
            }
        }
        
        protected override void AttachInterfaces()
        {
            try
            {
                this.ocx = ((EvleDex.IVideoOutputChannel)(this.GetOcx()));
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine("AttachInterfaces() threw the following exception.");
                System.Diagnostics.Debug.WriteLine(ex);
            }
        }

        /// <summary>
        /// Uses the same null-check-then-invoke pattern as the other Raise methods. With no
        /// subscribers, the event is dropped.
        /// </summary>
        internal void RaiseOnConnection(object sender, _IVideoOutputChannelEvents_ConnectionEvent e)
        {
            if ((this.Connection != null))
            {
                this.Connection(sender, e);
            }
        }

        internal void RaiseOnDisconnection(object sender, _IVideoOutputChannelEvents_DisconnectionEvent e)
        {
            if ((this.Disconnection != null))
            {
                this.Disconnection(sender, e);
            }
        }
    }

    /// <summary>
    /// Holds the session reference the control passed when it fired Connection.
    /// </summary>
    public class _IVideoOutputChannelEvents_ConnectionEvent
    {
        public EvleDex.IMediaSession pMediaSession;

        public _IVideoOutputChannelEvents_ConnectionEvent(EvleDex.IMediaSession pMediaSession)
        {
            this.pMediaSession = pMediaSession;
        }
    }

    public class _IVideoOutputChannelEvents_DisconnectionEvent
    {
        public EvleDex.IMediaSession pMediaSession;

        /// <summary>
        /// status is kept exactly as the control's short value. The wrapper gives it no meaning of
        /// its own.
        /// </summary>
        public short status;

        public _IVideoOutputChannelEvents_DisconnectionEvent(EvleDex.IMediaSession pMediaSession, short status)
        {
            this.pMediaSession = pMediaSession;
            this.status = status;
        }
    }

    /// <summary>Forwards the ActiveX control's events to its wrapper.</summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxVideoOutputChannelEventMulticaster : EvleDex._IVideoOutputChannelEvents
    {
        
        private AxVideoOutputChannel parent;
        
        public AxVideoOutputChannelEventMulticaster(AxVideoOutputChannel parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Runs when the control fires Connection. The session is placed in an event object and
        /// raised with the wrapper as sender, so handlers reach it through e.pMediaSession.
        /// </summary>
        public virtual void Connection(EvleDex.IMediaSession pMediaSession)
        {
            _IVideoOutputChannelEvents_ConnectionEvent e = new _IVideoOutputChannelEvents_ConnectionEvent(pMediaSession);
            this.parent.RaiseOnConnection(this.parent, e);
        }
        
        /// <summary>
        /// Forwards both arguments unchanged. For example, a call with status 3 reaches handlers as
        /// e.status == 3, next to the same session reference.
        /// </summary>
        public virtual void Disconnection(EvleDex.IMediaSession pMediaSession, short status)
        {
            _IVideoOutputChannelEvents_DisconnectionEvent e = new _IVideoOutputChannelEvents_DisconnectionEvent(pMediaSession, status);
            this.parent.RaiseOnDisconnection(this.parent, e);
        }
    }
    
    /// <summary>Support class for the AudioOutputs ActiveX control.</summary>
    [ClsidAttribute("{c0576540-af57-4c5c-8e5c-b80fc2c0eda5}")]
    [DesignTimeVisible(true)]
    [DefaultProperty("Item")]
    public class AxAudioOutputs : AxHost, IEnumerable
    {
        
        /// <summary>The underlying Active X control ocx (e.g.: VideoOutput.ocx).</summary>
        private EvleDex.IAudioOutputs ocx;
        
        /// <summary>Manages the event multicaster for the specified event sink interface.</summary>
        private AxAudioOutputsEventMulticaster eventMulticaster;
        
        /// <summary>Manages the event cookies that establish the event multicaster as the client for the connection points associated with each event sink interface that the multicaster supports.</summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        
        /// <summary>Initializes the contained ActiveX control.</summary>
        public AxAudioOutputs() : 
                base("c0576540-af57-4c5c-8e5c-b80fc2c0eda5")
        {
        }
        
        /// <summary>
        /// The same default-member indexer as AxVideoOutputs, here typed as IAudioOutput.
        /// DefaultProperty("Item") names the compiled indexer.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(0)]
        public virtual EvleDex.IAudioOutput this[object index]
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Item", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx[index];
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1)]
        public virtual int Count
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Count", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Count;
            }
        }

        /// <summary>
        /// As with AxVideoOutputs, a foreach over this wrapper walks the control's own enumerator.
        /// </summary>
        public virtual System.Collections.IEnumerator GetEnumerator()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetEnumerator", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetEnumerator();
        }
        
        protected override void CreateSink()
        {
            try
            {
                this.eventMulticaster = new AxAudioOutputsEventMulticaster(this);
                // Connects to _IAudioOutputsEvents in the same way as the other wrappers. A
                // failure is only logged, and cookie stays unset.
                this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(EvleDex._IAudioOutputsEvents));
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine("CreateSink() threw the following exception.");
                System.Diagnostics.Debug.WriteLine(ex);
            }
        }
        
        protected override void DetachSink()
        {
            try
            {
                this.cookie.Disconnect();
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine("DetachSink() threw the following exception.");
                System.Diagnostics.Debug.WriteLine(ex);
            }
        }
        
        protected override void AttachInterfaces()
        {
            try
            {
                // If the created object does not implement IAudioOutputs, ocx stays null and the
                // indexer, Count and GetEnumerator all throw InvalidActiveXStateException.
                this.ocx = ((EvleDex.IAudioOutputs)(this.GetOcx()));
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine("AttachInterfaces() threw the following exception.");
                System.Diagnostics.Debug.WriteLine(ex);
            }
        }
    }
    
    /// <summary>Forwards the ActiveX control's events to its wrapper.</summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxAudioOutputsEventMulticaster : EvleDex._IAudioOutputsEvents
    {
        
        private AxAudioOutputs parent;
        
        public AxAudioOutputsEventMulticaster(AxAudioOutputs parent)
        {
            this.parent = parent;
        }
    }
    
    /// <summary>Support class for the Relay ActiveX control.</summary>
    [ClsidAttribute("{16852676-b535-4c04-97e8-be4eb58bed59}")]
    [DesignTimeVisible(true)]
    [DefaultEvent("StateChanged")]
    public class AxRelay : AxHost
    {
        
        /// <summary>The underlying Active X control ocx (e.g.: VideoOutput.ocx).</summary>
        private EvleDex.IRelay ocx;
        
        /// <summary>Manages the event multicaster for the specified event sink interface.</summary>
        private AxRelayEventMulticaster eventMulticaster;
        
        /// <summary>Manages the event cookies that establish the event multicaster as the client for the connection points associated with each event sink interface that the multicaster supports.</summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        
        /// <summary>Initializes the contained ActiveX control.</summary>
        public AxRelay() : 
                base("16852676-b535-4c04-97e8-be4eb58bed59")
        {
        }
        
        /// <summary>
        /// Reads the relay control's Name, leaving the Name inherited from Control as it is.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(3)]
        public virtual string CtlName
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("CtlName", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Name;
            }
        }
        
        /// <summary>
        /// Reports the control's own Enabled, not the Enabled inherited from Control. The wrapper
        /// offers no setter for it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(4)]
        public virtual bool CtlEnabled
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("CtlEnabled", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Enabled;
            }
        }

        /// <summary>
        /// StateChanged is the DefaultEvent. Handlers get this wrapper as sender and the control's
        /// own IRelay reference in e.pEventSource.
        /// </summary>
        public event _IRelayEvents_StateChangedEventHandler StateChanged;

        /// <summary>
        /// Asks the control on every call. The wrapper keeps no copy of the state.
        /// </summary>
        public virtual bool GetState()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetState", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetState();
        }
        
        /// <summary>
        /// Passes the value straight to the control. Whether a StateChanged event follows depends
        /// on the control firing it through the connection made in CreateSink.
        /// </summary>
        public virtual void SetState(bool state)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetState", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetState(state);
        }
        
        protected override void CreateSink()
        {
            try
            {
                this.eventMulticaster = new AxRelayEventMulticaster(this);
                // Connects to _IRelayEvents. Without this connection, StateChanged is never
                // raised.
                this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(EvleDex._IRelayEvents));
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine("CreateSink() threw the following exception.");
                System.Diagnostics.Debug.WriteLine(ex);
            }
        }
        
        protected override void DetachSink()
        {
            try
            {
                this.cookie.Disconnect();
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine("DetachSink() threw the following exception.");
                System.Diagnostics.Debug.WriteLine(ex);
            }
        }
        
        protected override void AttachInterfaces()
        {
            try
            {
                this.ocx = ((EvleDex.IRelay)(this.GetOcx()));
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine("AttachInterfaces() threw the following exception.");
                System.Diagnostics.Debug.WriteLine(ex);
            }
        }

        /// <summary>
        /// Reached only from AxRelayEventMulticaster.StateChanged. If no handler is subscribed, the
        /// event is dropped.
        /// </summary>
        internal void RaiseOnStateChanged(object sender, _IRelayEvents_StateChangedEvent e)
        {
            if ((this.StateChanged != null))
            {
                this.StateChanged(sender, e);
            }
        }
    }

    /// <summary>
    /// Carries both the relay reference the control passed and the state value it reported.
    /// </summary>
    public class _IRelayEvents_StateChangedEvent
    {
        public EvleDex.IRelay pEventSource;

        public bool state;

        public _IRelayEvents_StateChangedEvent(EvleDex.IRelay pEventSource, bool state)
        {
            this.pEventSource = pEventSource;
            this.state = state;
        }
    }

    /// <summary>Forwards the ActiveX control's events to its wrapper.</summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxRelayEventMulticaster : EvleDex._IRelayEvents
    {
        
        private AxRelay parent;
        
        public AxRelayEventMulticaster(AxRelay parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Forwards pEventSource and state unchanged. For example, a call with state true reaches
        /// handlers as e.state == true, with sender set to the AxRelay wrapper rather than to
        /// pEventSource.
        /// </summary>
        public virtual void StateChanged(EvleDex.IRelay pEventSource, bool state)
        {
            _IRelayEvents_StateChangedEvent e = new _IRelayEvents_StateChangedEvent(pEventSource, state);
            this.parent.RaiseOnStateChanged(this.parent, e);
        }
    }
}
