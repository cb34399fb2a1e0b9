/*
 * Wraps a COM video display control. A caller hands it a data stream with SetVideoStream, then
 * shapes how frames are drawn through zoom, freeze, overlay, renderer and picture settings, and
 * can capture a frame to a file. Colors, fonts and border width use the standard OLE stock
 * property DispIds, so any ActiveX host can reach them by number. Mouse, key, video status and
 * information changes come back through four events on the _ICameoEvents source interface. Every
 * member is an extern call into the component, so nothing is cached on the managed side.
 */
namespace EvleDex {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// FControl marks this coclass as an ActiveX control, so it is usually hosted in a window.
    /// </summary>
    [TypeLibType((TypeLibTypeFlags.FControl | TypeLibTypeFlags.FCanCreate))]
    [Guid("DB74C0E8-23CB-4DF9-AEFC-8F2FFF087A16")]
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("EvleDex._ICameoEvents\0\0")]
    public class CameoClass : ICameo, Cameo, _ICameoEvents_Event {
        
        /// <summary>
        /// The argument is marshaled as a bare IUnknown pointer, so the compiler does not restrict
        /// which object type is passed.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetVideoStream([MarshalAs(UnmanagedType.IUnknown), In()] object pDataStream);
        
        /// <summary>
        /// FilePath crosses as a BSTR, and the result comes back converted from a VARIANT_BOOL.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool CaptureSingleFrame([MarshalAs(UnmanagedType.BStr), In()] string FilePath);
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearDisplay();
        
        /// <summary>
        /// All four values are 16-bit shorts, so each must lie between -32768 and 32767; a width of
        /// 40000, for example, only fits through an unchecked cast, which wraps it to -25536.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DigitalZoom([In()] short X, [In()] short Y, [In()] short W, [In()] short H);
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetMouseCursor([In()] MouseCursorEnum CursorType);
        
        /// <summary>
        /// The picture crosses as an OLE IPictureDisp from stdole, so a managed image has to be
        /// converted to that interface before it is passed.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetMetaDataIcon([In()] MetaDataIconEnum IconType, [MarshalAs(UnmanagedType.Interface), In()] [ComAliasName("stdole.IPictureDisp")] stdole.IPictureDisp pPicture);
        
        /// <summary>
        /// DispIds 51 and 59 are out of sequence with the rest; they must stay as declared.
        /// </summary>
        [DispId(51)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddIntermediateFilter([MarshalAs(UnmanagedType.IUnknown), In()] object pFilter);
        
        /// <summary>
        /// Positions are given in percent of the display rather than pixels.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetMetaDataIconPosition([In()] MetaDataIconEnum IconType, [In()] int XInPercent, [In()] int YInPercent);
        
        /// <summary>
        /// Takes the picture and the two position values in one call, using the same parameter
        /// types as SetMetaDataIcon and SetMetaDataIconPosition.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetMetaDataIcon2([In()] MetaDataIconEnum IconType, [MarshalAs(UnmanagedType.Interface), In()] [ComAliasName("stdole.IPictureDisp")] stdole.IPictureDisp pPicture, [In()] int XInPercent, [In()] int YInPercent);
        
        /// <summary>
        /// Video and Vca are two independent flags passed as VARIANT_BOOL values in a single call.
        /// </summary>
        [DispId(59)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void FreezeFrame([In()] bool Video, [In()] bool Vca);

        /// <summary>
        /// Each of the four events is bound to the matching method of _ICameoEvents; adding a
        /// handler advises a sink on the connection point, and removing it unadvises that sink.
        /// </summary>
        public virtual extern event _ICameoEvents_MouseActionEventHandler MouseAction;
        public virtual extern event _ICameoEvents_VideoStatusEventHandler VideoStatus;
        public virtual extern event _ICameoEvents_InformationChangedEventHandler InformationChanged;
        public virtual extern event _ICameoEvents_KeyActionEventHandler KeyAction;

        /// <summary>
        /// DispId -513 is the standard DISPID_FORECOLOR stock property.
        /// </summary>
        [DispId(-513)]
        [ComAliasName("System.UInt32")]
        public virtual extern uint ForeColor { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// DispId -512 is the stock DISPID_FONT; the value is an OLE IFontDisp, not a
        /// System.Drawing.Font.
        /// </summary>
        [DispId(-512)]
        public virtual extern stdole.IFontDisp Font { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// DispId -510 is the stock DISPID_FILLCOLOR.
        /// </summary>
        [DispId(-510)]
        [ComAliasName("System.UInt32")]
        public virtual extern uint FillColor { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// DispId -505 is the stock DISPID_BORDERWIDTH; as a short, it holds at most 32767.
        /// </summary>
        [DispId(-505)]
        public virtual extern short BorderWidth { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// DispId -503 is the stock DISPID_BORDERCOLOR.
        /// </summary>
        [DispId(-503)]
        [ComAliasName("System.UInt32")]
        public virtual extern uint BorderColor { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// DispId -501 is the stock DISPID_BACKCOLOR.
        /// </summary>
        [DispId(-501)]
        [ComAliasName("System.UInt32")]
        public virtual extern uint BackColor { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Typed as object, so the value arrives as a VARIANT and the caller must cast it to the
        /// interface it expects.
        /// </summary>
        [DispId(7)]
        public virtual extern object VcaConfig { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Active and inactive border colors are separate uint values, distinct from the stock
        /// BorderColor at -503.
        /// </summary>
        [DispId(20)]
        [ComAliasName("System.UInt32")]
        public virtual extern uint ActiveBorderColor { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(21)]
        [ComAliasName("System.UInt32")]
        public virtual extern uint InactiveBorderColor { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(22)]
        public virtual extern ImageFormatEnum CaptureFormat { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// DispIds jump from 22 to 25 and later skip 38; each value must match the type library,
        /// not the order of members here.
        /// </summary>
        [DispId(25)]
        public virtual extern stdole.IPictureDisp BackgroundPicture { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(26)]
        [ComAliasName("System.UInt32")]
        public virtual extern uint InfoBackColor { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(27)]
        [ComAliasName("System.UInt32")]
        public virtual extern uint InfoForeColor { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// InfoFont is an OLE IFontDisp that is set independently of the stock Font at -512.
        /// </summary>
        [DispId(28)]
        public virtual extern stdole.IFontDisp InfoFont { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(29)]
        public virtual extern bool KeepAspectRatio { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(30)]
        public virtual extern bool EnableInWinPTZ { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(31)]
        public virtual extern bool EnableContextMenu { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(32)]
        public virtual extern bool Active { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(33)]
        public virtual extern DateFormatEnum DateFormat { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(34)]
        public virtual extern bool Use24HourTimeFormat { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// TextBackStyle is a plain int, so the wrapper does not limit it to any set of values.
        /// </summary>
        [DispId(35)]
        public virtual extern int TextBackStyle { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(36)]
        [ComAliasName("System.UInt32")]
        public virtual extern uint TextBackColor { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(37)]
        public virtual extern bool DisplayPlayback { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(39)]
        public virtual extern bool CaptureDetails { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// PreferredRenderer is an enum, and EnableRendererFallback at DispId 45 is a separate flag
        /// that is set on its own.
        /// </summary>
        [DispId(40)]
        public virtual extern RendererEnum PreferredRenderer { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(41)]
        public virtual extern bool MouseEventsEnabled { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(42)]
        public virtual extern bool EnableOverlay { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// NativeVideoWidth and NativeVideoHeight are read-only ints, while VideoResolutionWidth
        /// and VideoResolutionHeight at 47 and 48 are read-only shorts; the two pairs are separate
        /// properties with separate DispIds.
        /// </summary>
        [DispId(43)]
        public virtual extern int NativeVideoWidth { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(44)]
        public virtual extern int NativeVideoHeight { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(45)]
        public virtual extern bool EnableRendererFallback { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(46)]
        public virtual extern bool SnapVideoToWindow { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(47)]
        public virtual extern short VideoResolutionWidth { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(48)]
        public virtual extern short VideoResolutionHeight { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(49)]
        public virtual extern short VideoResolutionAspectX { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(50)]
        public virtual extern short VideoResolutionAspectY { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(52)]
        public virtual extern CameoInformation CameoInformation { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(53)]
        public virtual extern TimeFormatEnum TimeFormat { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(54)]
        public virtual extern TimeZoneDisplayEnum TimeZoneDisplay { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(55)]
        public virtual extern CameoImageObject ImageObject { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// OverlayMode is an enum setting separate from the EnableOverlay flag at DispId 42; the
        /// wrapper does not tie the two together.
        /// </summary>
        [DispId(56)]
        public virtual extern OverlayModeEnum OverlayMode { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// ConnectionLossPicture and GapPicture are both OLE IPictureDisp values, like
        /// BackgroundPicture at 25.
        /// </summary>
        [DispId(57)]
        public virtual extern stdole.IPictureDisp ConnectionLossPicture { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(58)]
        public virtual extern stdole.IPictureDisp GapPicture { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(60)]
        public virtual extern ClickModeEnum ClickMode { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// ObjectTracker and View are typed as object and come back as VARIANTs, so callers cast
        /// them to the interfaces they expect.
        /// </summary>
        [DispId(61)]
        public virtual extern object ObjectTracker { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// ImageAdjustments and TextOverlay have no setter, so a caller cannot replace either
        /// object and can only use what the getter returns.
        /// </summary>
        [DispId(62)]
        public virtual extern IImageAdjustments ImageAdjustments { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(63)]
        public virtual extern ITextOverlay TextOverlay { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(64)]
        public virtual extern bool SupportFullscreenMode { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(65)]
        public virtual extern object View { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
