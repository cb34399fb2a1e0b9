/*
 * Wraps a COM ActiveX control in a Windows Forms control, so that forms can host it and use it
 * through typed .NET properties, methods and events. AxHost creates the COM object from the class
 * ID, then calls AttachInterfaces, which stores the control's ICameo interface in ocx. CreateSink
 * then connects an event sink to the control's _ICameoEvents connection point, and DetachSink
 * later disconnects it. Each property and method passes straight through to ocx and converts
 * colors, fonts and pictures between .NET and OLE types. Every member except BackColor, ForeColor
 * and Font throws InvalidActiveXStateException while ocx is null.
 */
namespace AxEvleDex {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    
    
    /// <summary>
    /// ActiveX-Steuerelementhost für Cameo
    /// </summary>
    [AxHost.ClsidAttribute("{db74c0e8-23cb-4df9-aefc-8f2fff087a16}")]
    [DesignTimeVisibleAttribute(true)]
    [DefaultEvent("MouseAction")]
    public class AxCameo : AxHost {
        
        /// <summary>
        /// The typed interface of the hosted control. It is null until AttachInterfaces casts
        /// GetOcx() to it. The null checks in every wrapper below depend on this field, so it must
        /// only be assigned there.
        /// </summary>
        private EvleDex.ICameo ocx;
        
        /// <summary>
        /// The sink object created in CreateSink and handed to the connection point. Because it is
        /// kept in a field, it stays referenced as long as this host does.
        /// </summary>
        private AxCameoEventMulticaster eventMulticaster;
        
        /// <summary>
        /// The handle of the connection between ocx and eventMulticaster. DetachSink calls
        /// Disconnect on it. It stays null if CreateSink failed before assigning it.
        /// </summary>
        private AxHost.ConnectionPointCookie cookie;
        
        /// <summary>
        /// AxCameo Konstruktor
        /// </summary>
        public AxCameo() : 
                base("db74c0e8-23cb-4df9-aefc-8f2fff087a16") {
        }
        
        /// <summary>
        /// One of three stock properties (BackColor, ForeColor, Font) that override Control. They
        /// never throw when the control is missing; they fall back to the base Control value
        /// instead. Negative DispIds such as -501 are the OLE stock-property IDs.
        /// DesignerSerializationVisibility.Hidden keeps the designer from writing assignments for
        /// this property into generated code.
        /// </summary>
        [BrowsableAttribute(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(-501)]
        [ComAliasName("System.UInt32")]
        public override System.Drawing.Color BackColor {
            // The control's color is read only when ocx is attached and PropsValid() reports that
            // AxHost may query properties. In every other case, such as during design or before
            // the handle exists, the value last stored on the base Control is returned.
            get {
                if ((ocx != null)) {
                    if (PropsValid()) {
                        return GetColorFromOleColor(ocx.BackColor);
                    }
                }
                return base.BackColor;
            }
            // The base value is stored first, so the getter still returns it while ocx is null or
            // properties are not yet valid. The control is updated only when it is already
            // attached.
            set {
                base.BackColor = value;
                if ((ocx != null)) {
                    // GetOleColorFromColor turns the .NET color into the unsigned OLE_COLOR the
                    // control expects. OLE_COLOR keeps red in the low byte and drops alpha, so
                    // Color.FromArgb(255, 0, 0) is sent as 0x000000FF.
                    ocx.BackColor = GetOleColorFromColor(value);
                }
            }
        }
        
        /// <summary>
        /// Unlike BackColor, this stock color has no base Control counterpart to fall back on. Both
        /// accessors therefore throw while ocx is null, and the value exists only inside the
        /// control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(-503)]
        [ComAliasName("System.UInt32")]
        public virtual System.Drawing.Color BorderColor {
            get {
                // The exception names the property and whether it was a get or a set, so the
                // caller can tell which access came too early, for example before the handle was
                // created.
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("BorderColor", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // The OLE_COLOR from the control is converted back, so 0x000000FF comes back as a
                // red Color with full alpha.
                return GetColorFromOleColor(ocx.BorderColor);
            }
            set {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("BorderColor", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.BorderColor = GetOleColorFromColor(value);
            }
        }
        
        /// <summary>
        /// Same pattern as BackColor: the value is written to the base Control first, then to ocx
        /// if attached. The getter reads the control only when PropsValid() allows it.
        /// </summary>
        [BrowsableAttribute(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(-513)]
        [ComAliasName("System.UInt32")]
        public override System.Drawing.Color ForeColor {
            get {
                if ((ocx != null)) {
                    if (PropsValid()) {
                        return GetColorFromOleColor(ocx.ForeColor);
                    }
                }
                return base.ForeColor;
            }
            set {
                base.ForeColor = value;
                if ((ocx != null)) {
                    ocx.ForeColor = GetOleColorFromColor(value);
                }
            }
        }
        
        /// <summary>
        /// The stock fill color (DispId -510). It follows the throwing pattern and keeps no local
        /// copy, so setting it before AttachInterfaces succeeds fails instead of being deferred.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(-510)]
        [ComAliasName("System.UInt32")]
        public virtual System.Drawing.Color FillColor {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("FillColor", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return GetColorFromOleColor(ocx.FillColor);
            }
            set {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("FillColor", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.FillColor = GetOleColorFromColor(value);
            }
        }
        
        /// <summary>
        /// Stock font property. Like BackColor, it keeps the base Control font as a fallback and
        /// also pushes the font into the control once ocx exists.
        /// </summary>
        [BrowsableAttribute(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(-512)]
        [ComAliasName("stdole.IFontDisp")]
        public override System.Drawing.Font Font {
            get {
                if ((ocx != null)) {
                    if (PropsValid()) {
                        // GetFontFromIFont builds a System.Drawing.Font from the control's OLE
                        // font, so the caller receives a newly converted object rather than the
                        // control's own font object.
                        return GetFontFromIFont(ocx.Font);
                    }
                }
                return base.Font;
            }
            set {
                base.Font = value;
                if ((ocx != null)) {
                    // GetIFontFromFont returns a plain object. The cast to IFontDisp is needed
                    // because that is the type the interop interface declares for this property.
                    ocx.Font = ((stdole.IFontDisp)(GetIFontFromFont(value)));
                }
            }
        }
        
        /// <summary>
        /// Positive DispIds from here on are the control's own members rather than stock ones. This
        /// color and InactiveBorderColor are converted to and from OLE_COLOR the same way as
        /// BorderColor.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(20)]
        [ComAliasName("System.UInt32")]
        public virtual System.Drawing.Color ActiveBorderColor {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("ActiveBorderColor", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return GetColorFromOleColor(ocx.ActiveBorderColor);
            }
            set {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("ActiveBorderColor", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ActiveBorderColor = GetOleColorFromColor(value);
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(21)]
        [ComAliasName("System.UInt32")]
        public virtual System.Drawing.Color InactiveBorderColor {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("InactiveBorderColor", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return GetColorFromOleColor(ocx.InactiveBorderColor);
            }
            set {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("InactiveBorderColor", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.InactiveBorderColor = GetOleColorFromColor(value);
            }
        }
        
        /// <summary>
        /// InfoBackColor and InfoForeColor use the same OLE_COLOR conversion. The wrapper does not
        /// relate them to each other or to the stock colors; each one is stored only in the
        /// control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(26)]
        [ComAliasName("System.UInt32")]
        public virtual System.Drawing.Color InfoBackColor {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("InfoBackColor", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return GetColorFromOleColor(ocx.InfoBackColor);
            }
            set {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("InfoBackColor", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.InfoBackColor = GetOleColorFromColor(value);
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(27)]
        [ComAliasName("System.UInt32")]
        public virtual System.Drawing.Color InfoForeColor {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("InfoForeColor", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return GetColorFromOleColor(ocx.InfoForeColor);
            }
            set {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("InfoForeColor", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.InfoForeColor = GetOleColorFromColor(value);
            }
        }
        
        /// <summary>
        /// Unlike the stock Font, this font has no base fallback and throws while ocx is null. The
        /// conversion and the IFontDisp cast match those in Font's setter.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(28)]
        [ComAliasName("stdole.IFontDisp")]
        public virtual System.Drawing.Font InfoFont {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("InfoFont", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return GetFontFromIFont(ocx.InfoFont);
            }
            set {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("InfoFont", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.InfoFont = ((stdole.IFontDisp)(GetIFontFromFont(value)));
            }
        }
        
        /// <summary>
        /// The int is passed through unchanged in both directions. No range is checked here, so it
        /// is up to the control to accept or reject a value.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(35)]
        public virtual int TextBackStyle {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TextBackStyle", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.TextBackStyle;
            }
            set {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TextBackStyle", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.TextBackStyle = value;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(36)]
        [ComAliasName("System.UInt32")]
        public virtual System.Drawing.Color TextBackColor {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TextBackColor", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return GetColorFromOleColor(ocx.TextBackColor);
            }
            set {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TextBackColor", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.TextBackColor = GetOleColorFromColor(value);
            }
        }
        
        /// <summary>
        /// Pictures cross the COM boundary as OLE pictures. The getter converts with
        /// GetPictureFromIPicture, and the setter converts with GetIPictureFromPicture and casts to
        /// IPictureDisp, the type the interface declares.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(25)]
        [ComAliasName("stdole.IPictureDisp")]
        public virtual System.Drawing.Image BackgroundPicture {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("BackgroundPicture", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return GetPictureFromIPicture(ocx.BackgroundPicture);
            }
            set {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("BackgroundPicture", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.BackgroundPicture = ((stdole.IPictureDisp)(GetIPictureFromPicture(value)));
            }
        }
        
        /// <summary>
        /// A plain bool pass-through with the usual null check. The wrapper adds no state, so
        /// reading it always asks the control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(32)]
        public virtual bool Active {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("Active", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Active;
            }
            set {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("Active", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.Active = value;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(29)]
        public virtual bool KeepAspectRatio {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("KeepAspectRatio", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.KeepAspectRatio;
            }
            set {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("KeepAspectRatio", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.KeepAspectRatio = value;
            }
        }
        
        /// <summary>
        /// Enum types from the interop assembly are passed through without conversion. The
        /// underlying numeric value reaches the control exactly as given, including values not
        /// named in the enum.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(22)]
        public virtual EvleDex.ImageFormatEnum CaptureFormat {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("CaptureFormat", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.CaptureFormat;
            }
            set {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("CaptureFormat", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.CaptureFormat = value;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(39)]
        public virtual bool CaptureDetails {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("CaptureDetails", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.CaptureDetails;
            }
            set {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("CaptureDetails", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.CaptureDetails = value;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(33)]
        public virtual EvleDex.DateFormatEnum DateFormat {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("DateFormat", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.DateFormat;
            }
            set {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("DateFormat", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.DateFormat = value;
            }
        }
        
        /// <summary>
        /// Use24HourTimeFormat, DateFormat, TimeFormat and TimeZoneDisplay are independent
        /// pass-throughs. The wrapper applies no ordering or consistency between them.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(34)]
        public virtual bool Use24HourTimeFormat {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("Use24HourTimeFormat", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Use24HourTimeFormat;
            }
            set {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("Use24HourTimeFormat", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.Use24HourTimeFormat = value;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(30)]
        public virtual bool EnableInWinPTZ {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("EnableInWinPTZ", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.EnableInWinPTZ;
            }
            set {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("EnableInWinPTZ", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.EnableInWinPTZ = value;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(31)]
        public virtual bool EnableContextMenu {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("EnableContextMenu", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.EnableContextMenu;
            }
            set {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("EnableContextMenu", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.EnableContextMenu = value;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(37)]
        public virtual bool DisplayPlayback {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("DisplayPlayback", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.DisplayPlayback;
            }
            set {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("DisplayPlayback", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.DisplayPlayback = value;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(40)]
        public virtual EvleDex.RendererEnum PreferredRenderer {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("PreferredRenderer", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.PreferredRenderer;
            }
            set {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("PreferredRenderer", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.PreferredRenderer = value;
            }
        }
        
        /// <summary>
        /// A bool pass-through. The four .NET events below exist whatever this is set to; this
        /// wrapper does not read the flag itself.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(41)]
        public virtual bool MouseEventsEnabled {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("MouseEventsEnabled", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.MouseEventsEnabled;
            }
            set {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("MouseEventsEnabled", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.MouseEventsEnabled = value;
            }
        }
        
        /// <summary>
        /// Stock border width (DispId -505), typed as short to match the interface. Values outside
        /// -32768..32767 cannot be passed at all.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(-505)]
        public virtual short BorderWidth {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("BorderWidth", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.BorderWidth;
            }
            set {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("BorderWidth", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.BorderWidth = value;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(42)]
        public virtual bool EnableOverlay {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("EnableOverlay", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.EnableOverlay;
            }
            set {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("EnableOverlay", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.EnableOverlay = value;
            }
        }
        
        /// <summary>
        /// A read-only property: with no setter, callers cannot change it through this wrapper. It
        /// still throws while ocx is null, like the settable ones.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(43)]
        public virtual int NativeVideoWidth {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("NativeVideoWidth", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.NativeVideoWidth;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(44)]
        public virtual int NativeVideoHeight {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("NativeVideoHeight", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.NativeVideoHeight;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(45)]
        public virtual bool EnableRendererFallback {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("EnableRendererFallback", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.EnableRendererFallback;
            }
            set {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("EnableRendererFallback", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.EnableRendererFallback = value;
            }
        }
        
        /// <summary>
        /// The four VideoResolution values are read-only shorts read from the control on every
        /// access. No caching is done, so two reads can differ if the control's state changes
        /// between them.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(47)]
        public virtual short VideoResolutionWidth {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("VideoResolutionWidth", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.VideoResolutionWidth;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(48)]
        public virtual short VideoResolutionHeight {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("VideoResolutionHeight", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.VideoResolutionHeight;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(49)]
        public virtual short VideoResolutionAspectX {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("VideoResolutionAspectX", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.VideoResolutionAspectX;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(50)]
        public virtual short VideoResolutionAspectY {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("VideoResolutionAspectY", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.VideoResolutionAspectY;
            }
        }
        
        /// <summary>
        /// Returned as a plain object with no conversion. Callers must cast it to whatever COM
        /// interface they expect.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(7)]
        public virtual object VcaConfig {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("VcaConfig", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.VcaConfig;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(46)]
        public virtual bool SnapVideoToWindow {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("SnapVideoToWindow", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.SnapVideoToWindow;
            }
            set {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("SnapVideoToWindow", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.SnapVideoToWindow = value;
            }
        }
        
        /// <summary>
        /// Browsable(false) hides this interface-valued property from the property grid. It is
        /// still readable from code once ocx is attached.
        /// </summary>
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(52)]
        public virtual EvleDex.CameoInformation CameoInformation {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("CameoInformation", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.CameoInformation;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(53)]
        public virtual EvleDex.TimeFormatEnum TimeFormat {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TimeFormat", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.TimeFormat;
            }
            set {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TimeFormat", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.TimeFormat = value;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(54)]
        public virtual EvleDex.TimeZoneDisplayEnum TimeZoneDisplay {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TimeZoneDisplay", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.TimeZoneDisplay;
            }
            set {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TimeZoneDisplay", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.TimeZoneDisplay = value;
            }
        }
        
        /// <summary>
        /// ImageObject, ImageAdjustments and TextOverlay hand out interop objects directly. Changes
        /// made through them go to the control without passing through this wrapper.
        /// </summary>
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(55)]
        public virtual EvleDex.CameoImageObject ImageObject {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("ImageObject", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ImageObject;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(56)]
        public virtual EvleDex.OverlayModeEnum OverlayMode {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("OverlayMode", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.OverlayMode;
            }
            set {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("OverlayMode", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.OverlayMode = value;
            }
        }
        
        /// <summary>
        /// Uses the same picture conversion as BackgroundPicture in both directions. GapPicture
        /// below repeats this pattern.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(57)]
        [ComAliasName("stdole.IPictureDisp")]
        public virtual System.Drawing.Image ConnectionLossPicture {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("ConnectionLossPicture", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return GetPictureFromIPicture(ocx.ConnectionLossPicture);
            }
            set {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("ConnectionLossPicture", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ConnectionLossPicture = ((stdole.IPictureDisp)(GetIPictureFromPicture(value)));
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(58)]
        [ComAliasName("stdole.IPictureDisp")]
        public virtual System.Drawing.Image GapPicture {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("GapPicture", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return GetPictureFromIPicture(ocx.GapPicture);
            }
            set {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("GapPicture", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.GapPicture = ((stdole.IPictureDisp)(GetIPictureFromPicture(value)));
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(60)]
        public virtual EvleDex.ClickModeEnum ClickMode {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("ClickMode", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ClickMode;
            }
            set {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("ClickMode", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ClickMode = value;
            }
        }
        
        /// <summary>
        /// Like VcaConfig and View, this is returned untyped and is not hidden from the property
        /// grid, unlike the typed interface properties.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(61)]
        public virtual object ObjectTracker {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("ObjectTracker", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ObjectTracker;
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(62)]
        public virtual EvleDex.IImageAdjustments ImageAdjustments {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("ImageAdjustments", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ImageAdjustments;
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(63)]
        public virtual EvleDex.ITextOverlay TextOverlay {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TextOverlay", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.TextOverlay;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(64)]
        public virtual bool SupportFullscreenMode {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("SupportFullscreenMode", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.SupportFullscreenMode;
            }
            set {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("SupportFullscreenMode", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.SupportFullscreenMode = value;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(65)]
        public virtual object View {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("View", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.View;
            }
        }
        
        /// <summary>
        /// The four events are raised only through the internal RaiseOn methods at the end of this
        /// class. The DefaultEvent attribute makes MouseAction the one the designer wires up on a
        /// double-click.
        /// </summary>
        public event _ICameoEvents_MouseActionEventHandler MouseAction;
        
        public event _ICameoEvents_VideoStatusEventHandler VideoStatus;
        
        public event _ICameoEvents_InformationChangedEventHandler InformationChanged;
        
        public event _ICameoEvents_KeyActionEventHandler KeyAction;
        
        /// <summary>
        /// The stream object is passed to the control untouched. Its expected type is not checked
        /// here.
        /// </summary>
        public virtual void SetVideoStream(object pDataStream) {
            if ((ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SetVideoStream", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.SetVideoStream(pDataStream);
        }
        
        /// <summary>
        /// Returns the control's own bool result unchanged. The path string is not validated before
        /// it is passed on.
        /// </summary>
        public virtual bool CaptureSingleFrame(string filePath) {
            if ((ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("CaptureSingleFrame", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.CaptureSingleFrame(filePath);
        }
        
        public virtual void ClearDisplay() {
            if ((ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("ClearDisplay", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.ClearDisplay();
        }
        
        /// <summary>
        /// All four values are shorts and are forwarded without clamping or checking. For example,
        /// a negative width reaches the control as given.
        /// </summary>
        public virtual void DigitalZoom(short x, short y, short w, short h) {
            if ((ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("DigitalZoom", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.DigitalZoom(x, y, w, h);
        }
        
        public virtual void SetMouseCursor(EvleDex.MouseCursorEnum cursorType) {
            if ((ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SetMouseCursor", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.SetMouseCursor(cursorType);
        }
        
        /// <summary>
        /// Converts the Image to an OLE picture before the call, in the same way as the picture
        /// properties.
        /// </summary>
        public virtual void SetMetaDataIcon(EvleDex.MetaDataIconEnum iconType, System.Drawing.Image pPicture) {
            if ((ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SetMetaDataIcon", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The cast matches the IPictureDisp parameter type of the interop method.
            stdole.IPictureDisp evtParam = ((stdole.IPictureDisp)(GetIPictureFromPicture(pPicture)));
            ocx.SetMetaDataIcon(iconType, evtParam);
        }
        
        public virtual void AddIntermediateFilter(object pFilter) {
            if ((ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("AddIntermediateFilter", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.AddIntermediateFilter(pFilter);
        }
        
        /// <summary>
        /// Both coordinates are forwarded as given. Nothing here limits them to 0..100.
        /// </summary>
        public virtual void SetMetaDataIconPosition(EvleDex.MetaDataIconEnum iconType, int xInPercent, int yInPercent) {
            if ((ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SetMetaDataIconPosition", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.SetMetaDataIconPosition(iconType, xInPercent, yInPercent);
        }
        
        /// <summary>
        /// Combines SetMetaDataIcon and SetMetaDataIconPosition into one call to the control, with
        /// the same picture conversion.
        /// </summary>
        public virtual void SetMetaDataIcon2(EvleDex.MetaDataIconEnum iconType, System.Drawing.Image pPicture, int xInPercent, int yInPercent) {
            if ((ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SetMetaDataIcon2", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            stdole.IPictureDisp evtParam = ((stdole.IPictureDisp)(GetIPictureFromPicture(pPicture)));
            ocx.SetMetaDataIcon2(iconType, evtParam, xInPercent, yInPercent);
        }
        
        /// <summary>
        /// Both flags go to the control in a single call, so the video and vca parts can be set
        /// independently, for example true and false.
        /// </summary>
        public virtual void FreezeFrame(bool video, bool vca) {
            if ((ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("FreezeFrame", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.FreezeFrame(video, vca);
        }
        
        /// <summary>
        /// AxHost calls this after AttachInterfaces, so ocx should already be set when the
        /// connection point is requested.
        /// </summary>
        protected override void CreateSink() {
            try {
                // The multicaster is created before the cookie because the cookie constructor
                // needs the sink object to advise.
                this.eventMulticaster = new AxCameoEventMulticaster(this);
                // The connection is made for the _ICameoEvents interface of ocx. Any exception
                // from either step is discarded, and cookie then keeps its earlier value.
                this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(EvleDex._ICameoEvents));
            }
            catch (System.Exception) {
            }
        }
        
        /// <summary>
        /// Called by AxHost when events are to be detached. It undoes the connection made in
        /// CreateSink.
        /// </summary>
        protected override void DetachSink() {
            try {
                // If cookie was never assigned, calling it throws, and that exception is caught
                // and ignored just like any failure to disconnect.
                this.cookie.Disconnect();
            }
            catch (System.Exception) {
            }
        }
        
        /// <summary>
        /// AxHost calls this once the COM object exists. It is the only place ocx is assigned.
        /// </summary>
        protected override void AttachInterfaces() {
            try {
                // If the object does not implement ICameo, the cast throws and the exception is
                // discarded. ocx then stays null, so later members throw
                // InvalidActiveXStateException and the stock properties fall back to their base
                // values.
                this.ocx = ((EvleDex.ICameo)(this.GetOcx()));
            }
            catch (System.Exception) {
            }
        }
        
        /// <summary>
        /// Internal, so only code in this assembly can fire the event. The sender and event
        /// arguments are forwarded as received.
        /// </summary>
        internal void RaiseOnMouseAction(object sender, _ICameoEvents_MouseActionEvent e) {
            // With no subscribers the event field is null, and the call does nothing instead of
            // throwing.
            if ((this.MouseAction != null)) {
                this.MouseAction(sender, e);
            }
        }
        
        /// <summary>
        /// Same pattern as RaiseOnMouseAction, for VideoStatus: nothing happens when there are no
        /// handlers.
        /// </summary>
        internal void RaiseOnVideoStatus(object sender, _ICameoEvents_VideoStatusEvent e) {
            if ((this.VideoStatus != null)) {
                this.VideoStatus(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards to InformationChanged subscribers. The arguments are passed on without being
        /// copied or checked.
        /// </summary>
        internal void RaiseOnInformationChanged(object sender, _ICameoEvents_InformationChangedEvent e) {
            if ((this.InformationChanged != null)) {
                this.InformationChanged(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards to KeyAction subscribers with the same null guard as the other three raise
        /// methods.
        /// </summary>
        internal void RaiseOnKeyAction(object sender, _ICameoEvents_KeyActionEvent e) {
            if ((this.KeyAction != null)) {
                this.KeyAction(sender, e);
            }
        }
    }
}
