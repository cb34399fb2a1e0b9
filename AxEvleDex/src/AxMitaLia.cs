/*
 * Wraps COM objects from EvleDex as Windows Forms AxHost controls so .NET code can place them on
 * forms and call them. Each wrapper passes its CLSID to AxHost and receives the live COM object in
 * AttachInterfaces. It stores that object in a private ocx field and forwards every property and
 * method to it after checking the field is set. Events flow the other way: a multicaster object
 * implements a COM event interface, and each incoming callback is packed into a small argument
 * object and handed to the owning wrapper, which raises its .NET event. Member calls only work
 * once AxHost has created the control and AttachInterfaces has set ocx, and events arrive only
 * while the sink connection is open.
 */
namespace AxEvleDex
{
    using EvleDex;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    // Event args for _ICameoEvents
    public class _ICameoEvents_MouseActionEvent
    {
        /// <summary>
        /// Carries one mouse callback as public fields. wParam and lParam hold the raw integers
        /// exactly as the callback supplied them, with no decoding here.
        /// </summary>
        public EvleDex.MouseEventEnum evt;
        public int wParam;
        public int lParam;

        /// <summary>
        /// Copies the three callback arguments unchanged. The multicaster builds a new instance on
        /// every callback, so no instance is shared between two events.
        /// </summary>
        public _ICameoEvents_MouseActionEvent(EvleDex.MouseEventEnum evt, int wParam, int lParam)
        {
            this.evt = evt;
            this.wParam = wParam;
            this.lParam = lParam;
        }
    }

    public class _ICameoEvents_VideoStatusEvent
    {
        /// <summary>
        /// param1 and param2 are typed as object, so handlers must cast them themselves; this class
        /// does no checking or conversion.
        /// </summary>
        public EvleDex.VideoStatusEnum status;
        public object param1;
        public object param2;

        public _ICameoEvents_VideoStatusEvent(EvleDex.VideoStatusEnum status, object param1, object param2)
        {
            this.status = status;
            this.param1 = param1;
            this.param2 = param2;
        }
    }

    public class _ICameoEvents_InformationChangedEvent
    {
        /// <summary>
        /// Stores the reference passed to the callback as is, without reading or validating it, so
        /// a null from the callback stays null here.
        /// </summary>
        public EvleDex.CameoInformation pInfo;

        public _ICameoEvents_InformationChangedEvent(EvleDex.CameoInformation pInfo)
        {
            this.pInfo = pInfo;
        }
    }

    public class _ICameoEvents_KeyActionEvent
    {
        /// <summary>
        /// Same shape as the mouse event args, but wParam and lParam are ulong here, matching the
        /// KeyAction callback signature, so code handling both events must convert them separately.
        /// </summary>
        public EvleDex.KeyEventEnum evt;
        public ulong wParam;
        public ulong lParam;

        public _ICameoEvents_KeyActionEvent(EvleDex.KeyEventEnum evt, ulong wParam, ulong lParam)
        {
            this.evt = evt;
            this.wParam = wParam;
            this.lParam = lParam;
        }
    }

    // Event multicaster for _ICameoEvents
    [ClassInterface(ClassInterfaceType.None)]
    public class AxCameoEventMulticaster : EvleDex._ICameoEvents
    {
        /// <summary>
        /// The wrapper that owns this sink. Every callback is forwarded to it and it is passed as
        /// sender, so handlers see the wrapper rather than this multicaster.
        /// </summary>
        AxCameo parent;

        /// <summary>
        /// parent is stored as given. A null parent is not rejected here and would only fail with a
        /// NullReferenceException at the first callback.
        /// </summary>
        public AxCameoEventMulticaster(AxCameo parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// COM calls this for a mouse action. The arguments are wrapped in a new event object and
        /// passed directly to the parent, so the callback returns only after the parent's raise
        /// method and its handlers have returned.
        /// </summary>
        public virtual void MouseAction(EvleDex.MouseEventEnum evt, 
                                        int wParam, int lParam)
        {
            _ICameoEvents_MouseActionEvent e = new _ICameoEvents_MouseActionEvent(evt,wParam,lParam);
            parent.RaiseOnMouseAction(parent, e);
        }

        /// <summary>
        /// Same route for video status; param1 and param2 are forwarded as the very objects
        /// received.
        /// </summary>
        public virtual void VideoStatus(EvleDex.VideoStatusEnum status, 
                                        object param1, object param2)
        {
            _ICameoEvents_VideoStatusEvent e = new _ICameoEvents_VideoStatusEvent(status,param1,param2);
            parent.RaiseOnVideoStatus(parent, e);
        }

        /// <summary>
        /// Forwards the information reference unchanged inside a new event object.
        /// </summary>
        public virtual void InformationChanged(EvleDex.CameoInformation pInfo)
        {
            _ICameoEvents_InformationChangedEvent e = new _ICameoEvents_InformationChangedEvent(pInfo);
            parent.RaiseOnInformationChanged(parent, e);
        }

        /// <summary>
        /// Key callbacks follow the same route. Nothing here catches exceptions, so one thrown by a
        /// handler propagates out of this method back into the COM call.
        /// </summary>
        public virtual void KeyAction(EvleDex.KeyEventEnum evt, 
                                      ulong wParam, ulong lParam)
        {
            _ICameoEvents_KeyActionEvent e = new _ICameoEvents_KeyActionEvent(evt,wParam,lParam);
            parent.RaiseOnKeyAction(parent, e);
        }
    }

    // ActiveX Wrapper for CameoInformation
    [AxHost.ClsidAttribute("{3937cb9a-e09d-43c2-aefa-ce6b92000185}"), DesignTimeVisible(true)]
    public class AxCameoInformation : AxHost
    {
        // Private ActiveX control
        EvleDex.ICameoInformation ocx = null;

        /// <summary>
        /// AxHost uses the string passed to its constructor as the CLSID of the ActiveX control to
        /// create; it matches the ClsidAttribute value on this class.
        /// </summary>
        public AxCameoInformation() : base("3937cb9a-e09d-43c2-aefa-ce6b92000185")
        {
        }

        // Properties
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1)]
        public virtual Int32 TimeZoneOffset
        { 
            get
            {
                // This null check guards every member in these wrappers. ocx is null before
                // AttachInterfaces has run and stays null if the cast there failed. In both cases
                // an InvalidActiveXStateException naming the member and the access kind is thrown
                // instead of a NullReferenceException.
                if (ocx == null) 
                    throw new AxHost.InvalidActiveXStateException("TimeZoneOffset", AxHost.ActiveXInvokeKind.PropertyGet);
                // Read-only and not cached: each read goes to the COM object, so it reflects
                // whatever the object returns at that moment.
                return ocx.TimeZoneOffset;
            }
        }

        /// <summary>
        /// Hidden serialization stops the designer from writing this value into form code; a
        /// read-only property has nothing to persist.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(2)]
        public virtual EvleDex.AuthenticityEnum AuthenticationStatus
        { 
            get
            {
                if (ocx == null) 
                    throw new AxHost.InvalidActiveXStateException("AuthenticationStatus", AxHost.ActiveXInvokeKind.PropertyGet);
                return ocx.AuthenticationStatus;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(3)]
        public virtual String DeviceName
        { 
            get
            {
                if (ocx == null) 
                    throw new AxHost.InvalidActiveXStateException("DeviceName", AxHost.ActiveXInvokeKind.PropertyGet);
                return ocx.DeviceName;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(4)]
        public virtual String MacAddress
        { 
            get
            {
                if (ocx == null) 
                    throw new AxHost.InvalidActiveXStateException("MacAddress", AxHost.ActiveXInvokeKind.PropertyGet);
                return ocx.MacAddress;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(5)]
        public virtual String CameraName
        { 
            get
            {
                if (ocx == null) 
                    throw new AxHost.InvalidActiveXStateException("CameraName", AxHost.ActiveXInvokeKind.PropertyGet);
                return ocx.CameraName;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(6)]
        public virtual System.DateTime Time
        { 
            get
            {
                if (ocx == null) 
                    throw new AxHost.InvalidActiveXStateException("Time", AxHost.ActiveXInvokeKind.PropertyGet);
                // Returns the DateTime the COM object reports. No time zone adjustment is applied
                // here; TimeZoneOffset is exposed as a separate property.
                return ocx.Time;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(7)]
        public virtual String UniqueID
        { 
            get
            {
                if (ocx == null) 
                    throw new AxHost.InvalidActiveXStateException("UniqueID", AxHost.ActiveXInvokeKind.PropertyGet);
                return ocx.UniqueID;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(8)]
        public virtual Double CompressionRatio
        { 
            get
            {
                if (ocx == null) 
                    throw new AxHost.InvalidActiveXStateException("CompressionRatio", AxHost.ActiveXInvokeKind.PropertyGet);
                return ocx.CompressionRatio;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(9)]
        public virtual Int32 Coding
        { 
            get
            {
                if (ocx == null) 
                    throw new AxHost.InvalidActiveXStateException("Coding", AxHost.ActiveXInvokeKind.PropertyGet);
                return ocx.Coding;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(10)]
        public virtual Int32 Flags
        { 
            get
            {
                if (ocx == null) 
                    throw new AxHost.InvalidActiveXStateException("Flags", AxHost.ActiveXInvokeKind.PropertyGet);
                // Returned as a plain Int32; any meaning of individual bits belongs to the COM
                // object and is not decoded here.
                return ocx.Flags;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(11)]
        public virtual Boolean Discontinuity
        { 
            get
            {
                if (ocx == null) 
                    throw new AxHost.InvalidActiveXStateException("Discontinuity", AxHost.ActiveXInvokeKind.PropertyGet);
                return ocx.Discontinuity;
            }
        }

        /// <summary>
        /// AxHost calls this once the underlying control exists. GetOcx returns its COM object, and
        /// the cast selects the interface. Any failure, including a cast to an interface the object
        /// does not implement, is swallowed. That leaves ocx null, so later member calls throw
        /// InvalidActiveXStateException instead of this method failing.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                ocx = (EvleDex.ICameoInformation) GetOcx();
            }
            catch (Exception)
            {
            }
        }
    }

    // ActiveX Wrapper for CameoImageObject
    [AxHost.ClsidAttribute("{87892122-3330-4dc6-9a3f-b53181a30bee}"), DesignTimeVisible(true)]
    public class AxCameoImageObject : AxHost
    {
        // Private ActiveX control
        EvleDex.ICameoImageObject ocx = null;

        public AxCameoImageObject() : base("87892122-3330-4dc6-9a3f-b53181a30bee")
        {
        }

        // Properties
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1)]
        [ComAliasName("stdole.IPictureDisp")]
        public virtual Image Image
        { 
            get
            {
                if (ocx == null) 
                    throw new AxHost.InvalidActiveXStateException("Image", AxHost.ActiveXInvokeKind.PropertyGet);
                // The COM property yields a picture object, which the AxHost helper
                // GetPictureFromIPicture turns into a System.Drawing.Image. Every read performs a
                // new conversion.
                return GetPictureFromIPicture((System.Object)ocx.Image);
            }
        }

        /// <summary>
        /// Browsable(false) keeps this off the property grid, and the COM information interface is
        /// returned directly, without a wrapper.
        /// </summary>
        [
          Browsable(false), 
          DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        [DispId(2)]
        public virtual EvleDex.CameoInformation Information
        { 
            get
            {
                if (ocx == null) 
                    throw new AxHost.InvalidActiveXStateException("Information", AxHost.ActiveXInvokeKind.PropertyGet);
                return ocx.Information;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(3)]
        public virtual Int32 VideoResolutionHeight
        { 
            get
            {
                if (ocx == null) 
                    throw new AxHost.InvalidActiveXStateException("VideoResolutionHeight", AxHost.ActiveXInvokeKind.PropertyGet);
                // Height and width are separate COM reads; nothing here ties the two values to the
                // same moment.
                return ocx.VideoResolutionHeight;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(4)]
        public virtual Int32 VideoResolutionWidth
        { 
            get
            {
                if (ocx == null) 
                    throw new AxHost.InvalidActiveXStateException("VideoResolutionWidth", AxHost.ActiveXInvokeKind.PropertyGet);
                return ocx.VideoResolutionWidth;
            }
        }

        protected override void AttachInterfaces()
        {
            try
            {
                ocx = (EvleDex.ICameoImageObject) GetOcx();
            }
            catch (Exception)
            {
            }
        }
    }

    // ActiveX Wrapper for StreamItemProvider
    [AxHost.ClsidAttribute("{534b1471-9895-447d-8834-5721177a4f91}"), DesignTimeVisible(true)]
    public class AxStreamItemProvider : AxHost
    {
        // Private ActiveX control
        EvleDex.IStreamItemProvider ocx = null;

        public AxStreamItemProvider() : base("534b1471-9895-447d-8834-5721177a4f91")
        {
        }

        // Properties
        [
          Browsable(false), 
          DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        [DispId(2)]
        public virtual EvleDex.IPlaybackController PlaybackController
        { 
            get
            {
                if (ocx == null) 
                    throw new AxHost.InvalidActiveXStateException("PlaybackController", AxHost.ActiveXInvokeKind.PropertyGet);
                return ocx.PlaybackController;
            }
            // When ocx is null the setter throws with PropertySet, so a controller cannot be
            // assigned before the control is attached. The value is handed to COM as is, null
            // included.
            set
            {
                if (ocx == null) 
                    throw new AxHost.InvalidActiveXStateException("PlaybackController", AxHost.ActiveXInvokeKind.PropertySet);
                ocx.PlaybackController = value;
            }
        }

        [
          Browsable(false), 
          DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        [DispId(3)]
        public virtual EvleDex.IStreamItemProcessor StreamItemProcessor
        { 
            get
            {
                if (ocx == null) 
                    throw new AxHost.InvalidActiveXStateException("StreamItemProcessor", AxHost.ActiveXInvokeKind.PropertyGet);
                return ocx.StreamItemProcessor;
            }
            set
            {
                if (ocx == null) 
                    throw new AxHost.InvalidActiveXStateException("StreamItemProcessor", AxHost.ActiveXInvokeKind.PropertySet);
                ocx.StreamItemProcessor = value;
            }
        }

        // Methods
        public virtual void SelectStream(EvleDex.IDataStream pStream, System.Guid logicalType, uint index)
        {
            // Arguments go straight to COM with no validation here. A failing call surfaces as an
            // exception thrown from this method.
            if (ocx == null) 
                throw new AxHost.InvalidActiveXStateException("SelectStream", AxHost.ActiveXInvokeKind.MethodInvoke);
            ocx.SelectStream(pStream, logicalType, index);
        }

        /// <summary>
        /// No streaming state is kept on the .NET side, so the COM object alone decides what
        /// happens on repeated or out-of-order Start and Stop calls.
        /// </summary>
        public virtual void StartStreaming()
        {
            if (ocx == null) 
                throw new AxHost.InvalidActiveXStateException("StartStreaming", AxHost.ActiveXInvokeKind.MethodInvoke);
            ocx.StartStreaming();
        }

        public virtual void StopStreaming()
        {
            if (ocx == null) 
                throw new AxHost.InvalidActiveXStateException("StopStreaming", AxHost.ActiveXInvokeKind.MethodInvoke);
            ocx.StopStreaming();
        }

        public virtual void RequestKeyFrame()
        {
            if (ocx == null) 
                throw new AxHost.InvalidActiveXStateException("RequestKeyFrame", AxHost.ActiveXInvokeKind.MethodInvoke);
            ocx.RequestKeyFrame();
        }

        protected override void AttachInterfaces()
        {
            try
            {
                ocx = (EvleDex.IStreamItemProvider) GetOcx();
            }
            catch (Exception)
            {
            }
        }
    }

    // ActiveX Wrapper for OpenStreamManager
    [AxHost.ClsidAttribute("{8bf33089-216e-44f1-959f-123bc07b09f5}"), DesignTimeVisible(true)]
    public class AxOpenStreamManager : AxHost
    {
        // Private ActiveX control
        EvleDex.IOpenStreamManager ocx = null;

        public AxOpenStreamManager() : base("8bf33089-216e-44f1-959f-123bc07b09f5")
        {
        }

        // Methods
        public virtual void AttachPlaybackController(EvleDex.IPlaybackController pPlaybackController, EvleDex.IMediaSession pMediaSession)
        {
            if (ocx == null) 
                throw new AxHost.InvalidActiveXStateException("AttachPlaybackController", AxHost.ActiveXInvokeKind.MethodInvoke);
            // Both interfaces are forwarded together in a single COM call; the wrapper keeps no
            // reference to either.
            ocx.AttachPlaybackController(pPlaybackController, pMediaSession);
        }

        /// <summary>
        /// pDataStream is typed Object rather than as a specific interface, so any object reaches
        /// COM and a type mismatch is only detected there. bufferSize is a ushort, so 65535 is the
        /// largest value that can be passed.
        /// </summary>
        public virtual void SetLiveStream(EvleDex.BranchTypeEnum branch, Object pDataStream, ushort bufferSize)
        {
            if (ocx == null) 
                throw new AxHost.InvalidActiveXStateException("SetLiveStream", AxHost.ActiveXInvokeKind.MethodInvoke);
            ocx.SetLiveStream(branch, pDataStream, bufferSize);
        }

        /// <summary>
        /// Same branch and ushort buffer size limit as SetLiveStream, but the cursor argument is
        /// typed.
        /// </summary>
        public virtual void SetPlaybackCursor(EvleDex.BranchTypeEnum branch, EvleDex.IOpenPlaybackCursor pCursor, ushort bufferSize)
        {
            if (ocx == null) 
                throw new AxHost.InvalidActiveXStateException("SetPlaybackCursor", AxHost.ActiveXInvokeKind.MethodInvoke);
            ocx.SetPlaybackCursor(branch, pCursor, bufferSize);
        }

        /// <summary>
        /// The filter is named by a CLSID string, and the result comes back as a plain Object that
        /// callers must cast to the interface they need.
        /// </summary>
        public virtual Object AddFilter(EvleDex.BranchTypeEnum branch, String filterCLSID)
        {
            if (ocx == null) 
                throw new AxHost.InvalidActiveXStateException("AddFilter", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.AddFilter(branch, filterCLSID);
        }

        public virtual void RemoveFilters(EvleDex.BranchTypeEnum branch)
        {
            if (ocx == null) 
                throw new AxHost.InvalidActiveXStateException("RemoveFilters", AxHost.ActiveXInvokeKind.MethodInvoke);
            ocx.RemoveFilters(branch);
        }

        /// <summary>
        /// Activation state is not tracked here; Activate and Deactivate are plain pass-through
        /// calls.
        /// </summary>
        public virtual void Activate()
        {
            if (ocx == null) 
                throw new AxHost.InvalidActiveXStateException("Activate", AxHost.ActiveXInvokeKind.MethodInvoke);
            ocx.Activate();
        }

        public virtual void Deactivate()
        {
            if (ocx == null) 
                throw new AxHost.InvalidActiveXStateException("Deactivate", AxHost.ActiveXInvokeKind.MethodInvoke);
            ocx.Deactivate();
        }

        /// <summary>
        /// Returned as Object, like AddFilter's result.
        /// </summary>
        public virtual Object GetOutputFilter(EvleDex.BranchTypeEnum branch)
        {
            if (ocx == null) 
                throw new AxHost.InvalidActiveXStateException("GetOutputFilter", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.GetOutputFilter(branch);
        }

        protected override void AttachInterfaces()
        {
            try
            {
                ocx = (EvleDex.IOpenStreamManager) GetOcx();
            }
            catch (Exception)
            {
            }
        }
    }

    // ActiveX Wrapper for OpenMediaItems
    [AxHost.ClsidAttribute("{c3d66f8a-129e-400b-8a5b-b708395ac08d}"), DesignTimeVisible(true)]
    public class AxOpenMediaItems : AxHost
    {
        // Private ActiveX control
        EvleDex.IOpenMediaItems ocx = null;

        public AxOpenMediaItems() : base("c3d66f8a-129e-400b-8a5b-b708395ac08d")
        {
        }

        // Methods
        public virtual uint GetCount()
        {
            // GetCount and GetAt each make their own COM call, so a collection that changes
            // between the two calls is not accounted for here.
            if (ocx == null) 
                throw new AxHost.InvalidActiveXStateException("GetCount", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.GetCount();
        }

        /// <summary>
        /// The item comes back through the out parameter exactly as the COM call sets it.
        /// </summary>
        public virtual void GetAt(uint ulIndex, out EvleDex.IOpenMediaItem ppMediaItem)
        {
            if (ocx == null) 
                throw new AxHost.InvalidActiveXStateException("GetAt", AxHost.ActiveXInvokeKind.MethodInvoke);
            ocx.GetAt(ulIndex, out ppMediaItem);
        }

        public virtual void Add(EvleDex.IOpenMediaItem pMediaItem)
        {
            if (ocx == null) 
                throw new AxHost.InvalidActiveXStateException("Add", AxHost.ActiveXInvokeKind.MethodInvoke);
            ocx.Add(pMediaItem);
        }

        protected override void AttachInterfaces()
        {
            try
            {
                ocx = (EvleDex.IOpenMediaItems) GetOcx();
            }
            catch (Exception)
            {
            }
        }
    }

    // ActiveX Wrapper for OpenStreamItems
    [AxHost.ClsidAttribute("{6ad240fb-21ba-426d-b6cb-6562c7217110}"), DesignTimeVisible(true)]
    public class AxOpenStreamItems : AxHost
    {
        // Private ActiveX control
        EvleDex.IOpenMediaItems ocx = null;

        /// <summary>
        /// Exposes the same count, get and add members as AxOpenMediaItems through the
        /// IOpenMediaItems interface, but AxHost creates it from its own CLSID.
        /// </summary>
        public AxOpenStreamItems() : base("6ad240fb-21ba-426d-b6cb-6562c7217110")
        {
        }

        // Methods
        public virtual uint GetCount()
        {
            if (ocx == null) 
                throw new AxHost.InvalidActiveXStateException("GetCount", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.GetCount();
        }

        public virtual void GetAt(uint ulIndex, out EvleDex.IOpenMediaItem ppMediaItem)
        {
            if (ocx == null) 
                throw new AxHost.InvalidActiveXStateException("GetAt", AxHost.ActiveXInvokeKind.MethodInvoke);
            ocx.GetAt(ulIndex, out ppMediaItem);
        }

        public virtual void Add(EvleDex.IOpenMediaItem pMediaItem)
        {
            if (ocx == null) 
                throw new AxHost.InvalidActiveXStateException("Add", AxHost.ActiveXInvokeKind.MethodInvoke);
            ocx.Add(pMediaItem);
        }

        protected override void AttachInterfaces()
        {
            try
            {
                ocx = (EvleDex.IOpenMediaItems) GetOcx();
            }
            catch (Exception)
            {
            }
        }
    }

    // ActiveX Wrapper for OpenInterleavedReplayStream
    [AxHost.ClsidAttribute("{8ef99e48-ac38-477e-acc9-916f6a5c923d}"), DesignTimeVisible(true)]
    public class AxOpenInterleavedReplayStream : AxHost
    {
        // Private ActiveX control
        EvleDex.IOpenInterleavedReplayStream ocx = null;

        public AxOpenInterleavedReplayStream() : base("8ef99e48-ac38-477e-acc9-916f6a5c923d")
        {
        }

        // Methods
        public virtual void Init(EvleDex.IOpenReplayStreamController pStreamController, 
                                 EvleDex.IPlaybackController pPlaybackController)
        {
            // Init and UnInit are forwarded without recording whether Init succeeded, so pairing
            // the two calls is left to the caller and the COM object.
            if (ocx == null) 
                throw new AxHost.InvalidActiveXStateException("Init", AxHost.ActiveXInvokeKind.MethodInvoke);
            ocx.Init(pStreamController, pPlaybackController);
        }

        public virtual void UnInit()
        {
            if (ocx == null) 
                throw new AxHost.InvalidActiveXStateException("UnInit", AxHost.ActiveXInvokeKind.MethodInvoke);
            ocx.UnInit();
        }

        /// <summary>
        /// The created stream's id comes back in pStreamId, a uint of the same type as the streamId
        /// that GetReplayStream and GetStreamItemReceiver take.
        /// </summary>
        public virtual void CreateReplayStream(System.Guid logicalType, String streamURL, 
                                               String sourceID, out uint pStreamId)
        {
            if (ocx == null) 
                throw new AxHost.InvalidActiveXStateException("CreateReplayStream", AxHost.ActiveXInvokeKind.MethodInvoke);
            ocx.CreateReplayStream(logicalType, streamURL, sourceID, out pStreamId);
        }

        public virtual void GetReplayStream(uint streamId, out EvleDex.IOpenReplayStream ppStream)
        {
            if (ocx == null) 
                throw new AxHost.InvalidActiveXStateException("GetReplayStream", AxHost.ActiveXInvokeKind.MethodInvoke);
            ocx.GetReplayStream(streamId, out ppStream);
        }

        public virtual void GetStreamItemReceiver(uint streamId, out EvleDex.IOpenStreamItemReceiver ppReceiver)
        {
            if (ocx == null) 
                throw new AxHost.InvalidActiveXStateException("GetStreamItemReceiver", AxHost.ActiveXInvokeKind.MethodInvoke);
            ocx.GetStreamItemReceiver(streamId, out ppReceiver);
        }

        protected override void AttachInterfaces()
        {
            try
            {
                ocx = (EvleDex.IOpenInterleavedReplayStream) GetOcx();
            }
            catch (Exception)
            {
            }
        }
    }

    // ActiveX Wrapper for OpenCore
    [AxHost.ClsidAttribute("{a3172505-fb77-45c8-a77b-9d83c50867fe}"), DesignTimeVisible(true)]
    public class AxOpenCore : AxHost
    {
        // Private ActiveX control
        EvleDex.IOpenCore ocx = null;

        public AxOpenCore() : base("a3172505-fb77-45c8-a77b-9d83c50867fe")
        {
        }

        // Properties
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(0x60010001)]
        public virtual String MainDirectory
        { 
            get
            {
                if (ocx == null) 
                    throw new AxHost.InvalidActiveXStateException("MainDirectory", AxHost.ActiveXInvokeKind.PropertyGet);
                return ocx.MainDirectory;
            }
        }

        // Methods
        public virtual void GetCurrentSystemTime(out long timeInTicks, out uint ticksPerMs, out uint uncertaintyInTicks)
        {
            // All three values come back through out parameters from one COM call. Read them
            // together rather than combining results from separate calls.
            if (ocx == null) 
                throw new AxHost.InvalidActiveXStateException("GetCurrentSystemTime", AxHost.ActiveXInvokeKind.MethodInvoke);
            ocx.GetCurrentSystemTime(out timeInTicks, out ticksPerMs, out uncertaintyInTicks);
        }

        /// <summary>
        /// Nothing is cached on the .NET side; every call returns whatever the COM object creates
        /// or hands back that time.
        /// </summary>
        public virtual EvleDex.ILiveDataStream CreateLiveDataStream(EvleDex.IDataStream pDataStream)
        {
            if (ocx == null) 
                throw new AxHost.InvalidActiveXStateException("CreateLiveDataStream", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.CreateLiveDataStream(pDataStream);
        }

        public virtual EvleDex.IBuffer CreateBuffer()
        {
            if (ocx == null) 
                throw new AxHost.InvalidActiveXStateException("CreateBuffer", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.CreateBuffer();
        }

        protected override void AttachInterfaces()
        {
            try
            {
                ocx = (EvleDex.IOpenCore) GetOcx();
            }
            catch (Exception)
            {
            }
        }
    }

    // ActiveX Wrapper for OpenVcaConfiguration
    [AxHost.ClsidAttribute("{c0c8f424-7528-4946-a392-1a45f3ba6e5c}"), DesignTimeVisible(true)]
    public class AxOpenVcaConfiguration : AxHost
    {
        // Private ActiveX control
        EvleDex.IOpenVcaConfiguration ocx = null;
        /// <summary>
        /// The sink created in CreateSink. Holding it in a field keeps it referenced, so the
        /// garbage collector cannot reclaim it while the connection is open.
        /// </summary>
        AxOpenVcaConfigurationEventMulticaster eventMulticaster = null;
        /// <summary>
        /// Connection handle made in CreateSink; DetachSink disconnects through it.
        /// </summary>
        AxHost.ConnectionPointCookie cookie = null;

        /// <summary>
        /// Raised only through RaiseOnVcaConfigState and RaiseOnVcaConfigDownloadedInfo, which are
        /// internal, so only code in this assembly can fire them.
        /// </summary>
        public event _IOpenVcaConfigurationEvents_VcaConfigStateEventHandler VcaConfigState;
        public event _IOpenVcaConfigurationEvents_VcaConfigDownloadedInfoEventHandler VcaConfigDownloadedInfo;


        public AxOpenVcaConfiguration() : base("c0c8f424-7528-4946-a392-1a45f3ba6e5c")
        {
        }

        // Properties
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(0x60010000)]
        public virtual System.UInt32 ViprocId
        { 
            get
            {
                if (ocx == null) 
                    throw new AxHost.InvalidActiveXStateException("ViprocId", AxHost.ActiveXInvokeKind.PropertyGet);
                return ocx.ViprocId;
            }
        }

        /// <summary>
        /// DisplayMode has only a setter, so it is write-only: the current mode cannot be read back
        /// through this wrapper.
        /// </summary>
        [
          Browsable(false), 
          DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        [DispId(0x60010001)]
        public virtual EvleDex.VcaDisplayModesEnum DisplayMode
        { 
            set
            {
                if (ocx == null) 
                    throw new AxHost.InvalidActiveXStateException("DisplayMode", AxHost.ActiveXInvokeKind.PropertySet);
                ocx.DisplayMode = value;
            }
        }

        // Methods
        public virtual void UploadConfiguration(ref System.Byte pBuffer, int length)
        {
            // The buffer is passed as a reference to a single byte with a separate length. That
            // length is the only size information that crosses the call, so it must describe the
            // bytes the caller actually provides.
            if (ocx == null) 
                throw new AxHost.InvalidActiveXStateException("UploadConfiguration", AxHost.ActiveXInvokeKind.MethodInvoke);
            ocx.UploadConfiguration(ref pBuffer, length);
        }

        public virtual void DownloadConfiguration()
        {
            if (ocx == null) 
                throw new AxHost.InvalidActiveXStateException("DownloadConfiguration", AxHost.ActiveXInvokeKind.MethodInvoke);
            // Returns nothing directly; this call hands back no data to the caller.
            ocx.DownloadConfiguration();
        }
    

        /// <summary>
        /// AxHost calls this so events can be connected. It wraps this control in a multicaster and
        /// registers that sink on the ocx connection point for _IOpenVcaConfigurationEvents. It
        /// uses ocx, so it only connects if AttachInterfaces has already set that field. Any
        /// failure is swallowed, and then the events never fire.
        /// </summary>
        protected override void CreateSink()
        {
            // Create the event multicaster object
            try
            {
                eventMulticaster = new AxOpenVcaConfigurationEventMulticaster(this);

                // Create a connection point
                cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, 
                                                          typeof(_IOpenVcaConfigurationEvents));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// AxHost calls this when detaching events. Disconnecting through the cookie stops further
        /// callbacks reaching the multicaster. Any exception is swallowed, including the
        /// NullReferenceException thrown when CreateSink never made a cookie.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                // Disconnect the connection point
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
                // Same pattern as the other wrappers; CreateSink depends on the field set here.
                ocx = (EvleDex.IOpenVcaConfiguration) GetOcx();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// An event with no subscribers is null, so the check skips raising it instead of throwing.
        /// sender is passed through unchanged from the caller.
        /// </summary>
        internal void RaiseOnVcaConfigState(object sender, _IOpenVcaConfigurationEvents_VcaConfigStateEvent e)
        {
            // Raise the event
            if (VcaConfigState != null) 
                VcaConfigState(sender, e);
        }

        /// <summary>
        /// Same null check and pass-through as RaiseOnVcaConfigState.
        /// </summary>
        internal void RaiseOnVcaConfigDownloadedInfo(object sender, _IOpenVcaConfigurationEvents_VcaConfigDownloadedInfoEvent e)
        {
            // Raise the event
            if (VcaConfigDownloadedInfo != null) 
                VcaConfigDownloadedInfo(sender, e);
        }
    }

    // Event args for _IOpenVcaConfigurationEvents
    public class _IOpenVcaConfigurationEvents_VcaConfigStateEvent
    {
        /// <summary>
        /// Holds one configuration state value, stored exactly as given to the constructor.
        /// </summary>
        public EvleDex.VcaConfigStateEnum state;

        public _IOpenVcaConfigurationEvents_VcaConfigStateEvent(EvleDex.VcaConfigStateEnum state)
        {
            this.state = state;
        }
    }
}
