/*
 * Declares managed views of COM interfaces for camera video work: a large display interface
 * (ICameo) with a small companion (ICameo2) and a debug view, three generations of a camera
 * pan-tilt-zoom controller, a byte buffer, a certificate collection, per-channel image
 * adjustments, and a few small result and info objects. Every type is a ComImport interface, so
 * nothing here runs in managed code; the runtime sends each call through a runtime-callable
 * wrapper to the native object, choosing the native function by the member's position in its
 * declaration. Callers get an object elsewhere and cast it to one of these interfaces, which asks
 * the native object for that interface's Guid. No member sets PreserveSig, so a failing HRESULT
 * becomes an exception and each declared return type is the native out-retval value.
 */
namespace EvleDex {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Dual, dispatchable and non-extensible: the object can be called through its vtable or
    /// through IDispatch, and FNonExtensible records that its dispatch interface offers only the
    /// members listed here. With no InterfaceType attribute the runtime treats it as dual, so its
    /// first member sits at vtable slot 7, after the three IUnknown slots and the four IDispatch
    /// slots.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.GuidAttribute("CBEF7959-6BC3-47CE-8B4B-93365F8776D6")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IBVIPVcaConfigSearchResult {
        
        /// <summary>
        /// The setters are plain methods rather than property setters, so each takes one slot:
        /// put_ConfigStartTime at 7, put_ConfigEndTime at 8, put_Configuration at 9. MarshalAs
        /// IUnknown makes the runtime pass a bare interface pointer instead of the VARIANT it would
        /// build for object by default. The native side therefore gets a COM interface, never a
        /// VARIANT holding a number or string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void put_ConfigStartTime([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object StartTime);
        
        /// <summary>
        /// Same shape as the start-time setter. Swapping these two declarations would swap their
        /// vtable slots, and each value would then reach the other native setter with no error.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void put_ConfigEndTime([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object EndTime);
        
        /// <summary>
        /// Also takes its argument as an IUnknown pointer. The interface has no getters and the
        /// three setters share no managed state, so this declaration imposes no order in which they
        /// must be called.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void put_Configuration([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object VcaConfig);
    }
    
    /// <summary>
    /// Dual, dispatchable and non-extensible like the interface above, with one member at slot 7.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.GuidAttribute("ECC8852F-FE1A-4349-898D-1B43EFB49207")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IBVIPWatermarkingInfo {
        
        /// <summary>
        /// The int is the native out-retval value. A failing HRESULT throws before any value is
        /// returned, so callers never see an error code in place of an interval, and this
        /// declaration does not state the interval's unit.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        int GetWatermarkingInterval();
    }
    
    /// <summary>
    /// Dual and dispatchable but without FNonExtensible, and derived from
    /// ILatencyStatisticsEstimator. A cast to it asks the native object for this Guid, separately
    /// from any cast to the base interface. The three members below are laid out in declaration
    /// order.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.GuidAttribute("51B5F15D-95D1-4B66-B6CB-23E0FE6DB1EE")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IBasicLatencyStatisticsEstimator : ILatencyStatisticsEstimator {
        
        /// <summary>
        /// A method rather than a property, so callers write the parentheses. MarshalAs Interface
        /// hands back a typed ILatencyStatistics wrapper instead of a VARIANT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ILatencyStatistics LatencyStatistics();

        /// <summary>
        /// Read-write: the getter and setter take two consecutive slots, getter first, both under
        /// dispatch id 2. Setting it passes an interface pointer to the native object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        ILatencyStatisticsReceiver LatencyStatisticsReceiver { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Read-only, so only a getter slot exists, and assigning Config from managed code does not
        /// compile.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        BasicLatencyStatisticsConfig Config { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
    
    /// <summary>
    /// Based on IUnknown rather than dual, so it has no IDispatch slots and late-bound callers
    /// cannot reach it. FOleAutomation marks its signatures as Automation-compatible, which lets
    /// the type-library marshaler carry its calls across apartments.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    [System.Runtime.InteropServices.GuidAttribute("264B6243-E6E8-444D-A817-1BED1EA59B65")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IBuffer {
        
        /// <summary>
        /// Slot 3, right after QueryInterface, AddRef and Release. It has no dispatch id because
        /// the interface is not dispatchable. The stream comes back as a typed interface wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IReadableStream CreateReadableStream();
        
        /// <summary>
        /// Slot 4, the writeable counterpart. Only keeping the reader declared before the writer
        /// keeps each call on the right native function, because nothing in the signatures tells
        /// them apart by slot.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IWriteableStream CreateWriteableStream();
        
        /// <summary>
        /// A getter-only property at slot 5. Managed calls on an IUnknown interface reach members
        /// by position, so this dispatch id does not change which function runs.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        int Size {
            // The only accessor, so Size has no setter slot and cannot be assigned.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
    
    /// <summary>
    /// The largest interface here: video input, frame capture, zoom, metadata icons, stock
    /// appearance properties, renderer and overlay options. Slots follow declaration order, not
    /// dispatch ids. For example, AddIntermediateFilter has id 51 yet is the seventh method and
    /// takes slot 13, between SetMetaDataIcon (id 6) and SetMetaDataIconPosition (id 8).
    /// Early-bound callers use the slot and late-bound callers use the id.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.GuidAttribute("C18ADA2D-E97E-4F68-8C64-FB062867AE1F")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface ICameo {
        
        /// <summary>
        /// Slot 7, the first after IDispatch. The stream goes as a bare IUnknown pointer, so the
        /// signature accepts any COM object. Which interfaces the native side needs from it is not
        /// visible here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void SetVideoStream([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pDataStream);
        
        /// <summary>
        /// Slot 8. The path is marshaled as a BSTR. The bool comes back as VARIANT_BOOL, the
        /// default for bool in COM interface methods, so any nonzero native value reads as true. A
        /// false return means the call succeeded with a negative answer, while a failing HRESULT
        /// throws instead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        bool CaptureSingleFrame([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FilePath);
        
        /// <summary>
        /// Slot 9. It has no arguments and no result beyond the HRESULT, so a failure can only show
        /// up as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void ClearDisplay();
        
        /// <summary>
        /// Slot 10. All four arguments are 16-bit, so each must fit in -32768 to 32767. For
        /// example, an int of 40000 needs a cast to short, and in unchecked code it wraps to -25536
        /// before the native side sees it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        void DigitalZoom([System.Runtime.InteropServices.In()] short X, [System.Runtime.InteropServices.In()] short Y, [System.Runtime.InteropServices.In()] short W, [System.Runtime.InteropServices.In()] short H);
        
        /// <summary>
        /// Slot 11. The enum is passed as its underlying integer, so a value cast from a number
        /// outside the declared members still marshals unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        void SetMouseCursor([System.Runtime.InteropServices.In()] MouseCursorEnum CursorType);
        
        /// <summary>
        /// Slot 12. The picture is passed as an IPictureDisp interface from the OLE standard types.
        /// ComAliasName only records the type-library name stdole.IPictureDisp for tools and does
        /// not change how the argument is marshaled.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        void SetMetaDataIcon([System.Runtime.InteropServices.In()] MetaDataIconEnum IconType, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.IPictureDisp")] stdole.IPictureDisp pPicture);
        
        /// <summary>
        /// This line decides slot 13 because of where it sits, while late-bound callers reach it by
        /// id 51. Moving it would shift every later method one slot and break early-bound calls,
        /// while IDispatch calls would keep working.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        void AddIntermediateFilter([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pFilter);
        
        /// <summary>
        /// Slot 14. It takes an icon type plus two 32-bit positions without a picture, and
        /// SetMetaDataIcon2 below takes the arguments of both this method and SetMetaDataIcon in
        /// one call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        void SetMetaDataIconPosition([System.Runtime.InteropServices.In()] MetaDataIconEnum IconType, [System.Runtime.InteropServices.In()] int XInPercent, [System.Runtime.InteropServices.In()] int YInPercent);
        
        /// <summary>
        /// Slot 15. The arguments go in the order icon type, picture, X, Y. Passing the positions
        /// in swapped order compiles silently because both are int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        void SetMetaDataIcon2([System.Runtime.InteropServices.In()] MetaDataIconEnum IconType, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.IPictureDisp")] stdole.IPictureDisp pPicture, [System.Runtime.InteropServices.In()] int XInPercent, [System.Runtime.InteropServices.In()] int YInPercent);
        
        /// <summary>
        /// Slot 16, the last plain method before the properties. The two flags are marshaled as
        /// separate VARIANT_BOOL values, so the video and Vca freezes can be asked for
        /// independently or together.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(59)]
        void FreezeFrame([System.Runtime.InteropServices.In()] bool Video, [System.Runtime.InteropServices.In()] bool Vca);

        /// <summary>
        /// Dispatch id -513 is the standard OLE stock ForeColor id, which hosting containers
        /// recognize. Colors on this interface are 32-bit unsigned values, and the ComAliasName
        /// only annotates the type name. Property accessors take two slots each, so this getter is
        /// slot 17 and its setter 18.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-513)]
        [ComAliasName("System.UInt32")]
        uint ForeColor { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Stock Font id -512. The font is exchanged as an IFontDisp interface in both directions,
        /// at slots 19 and 20.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-512)]
        stdole.IFontDisp Font { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Stock FillColor id -510, another 32-bit unsigned color with a getter and a setter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-510)]
        [ComAliasName("System.UInt32")]
        uint FillColor { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Stock BorderWidth id -505. It is typed as a 16-bit short rather than a color, so widths
        /// above 32767 cannot be expressed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-505)]
        short BorderWidth { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Stock BorderColor id -503. It is separate from ActiveBorderColor and InactiveBorderColor
        /// below, which use ordinary ids 20 and 21.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-503)]
        [ComAliasName("System.UInt32")]
        uint BorderColor { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Stock BackColor id -501, the last of the stock properties. Ordinary positive ids resume
        /// after it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-501)]
        [ComAliasName("System.UInt32")]
        uint BackColor { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Read-only and typed as object with no MarshalAs, so the getter returns a VARIANT that
        /// the runtime converts to whatever managed type it holds, and callers must cast the
        /// result. Its id 7 is far from its slot because it is declared after the stock properties.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        object VcaConfig { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// A pair of border colors whose ids 20 and 21 are adjacent in both dispatch id and slot
        /// order, unlike the stock BorderColor above.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        [ComAliasName("System.UInt32")]
        uint ActiveBorderColor { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// The second color of the pair, again a 32-bit unsigned value with getter and setter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        [ComAliasName("System.UInt32")]
        uint InactiveBorderColor { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// An enum-typed read-write property, passed as its underlying integer in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        ImageFormatEnum CaptureFormat { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// The first of three read-write IPictureDisp properties. ConnectionLossPicture and
        /// GapPicture below use the same interface type.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        stdole.IPictureDisp BackgroundPicture { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// The Info colors mirror the main ForeColor and BackColor pair but use ordinary ids 26 and
        /// 27 rather than stock ones.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        [ComAliasName("System.UInt32")]
        uint InfoBackColor { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// The foreground half of the Info color pair, a 32-bit unsigned value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        [ComAliasName("System.UInt32")]
        uint InfoForeColor { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// A second font property, separate from the stock Font, exchanged as IFontDisp.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        stdole.IFontDisp InfoFont { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Read-write flag marshaled as VARIANT_BOOL. The bool properties from here to
        /// EnableOverlay each take a getter and a setter slot.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        bool KeepAspectRatio { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Read-write flag with dispatch id 30, getter before setter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        bool EnableInWinPTZ { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Read-write flag with dispatch id 31.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        bool EnableContextMenu { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Read-write flag with dispatch id 32.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        bool Active { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// An enum-typed date format. TimeFormat and TimeZoneDisplay further down are separate
        /// properties rather than parts of this one.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        DateFormatEnum DateFormat { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// A bool flag. TimeFormat below is a separate enum property at id 53, and this declaration
        /// does not relate the two.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        bool Use24HourTimeFormat { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Typed as a plain int rather than an enum, so the declaration does not limit which values
        /// can be set.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        int TextBackStyle { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Another 32-bit unsigned color at id 36.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        [ComAliasName("System.UInt32")]
        uint TextBackColor { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Read-write flag at id 37. Dispatch id 38 is not used by any member of this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        bool DisplayPlayback { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Read-write flag at id 39, following the unused id 38.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(39)]
        bool CaptureDetails { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// An enum that selects a renderer. EnableRendererFallback at id 45 is a separate flag.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        RendererEnum PreferredRenderer { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Read-write flag at id 41.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(41)]
        bool MouseEventsEnabled { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// A flag that is distinct from OverlayMode at id 56, which is an enum property of its own.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(42)]
        bool EnableOverlay { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Read-only width as int. The VideoResolution width and height below come back as short,
        /// so the two pairs are different types and need a conversion to compare.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(43)]
        int NativeVideoWidth { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Read-only height as int, the partner of NativeVideoWidth.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(44)]
        int NativeVideoHeight { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Read-write flag at id 45.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(45)]
        bool EnableRendererFallback { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Read-write flag at id 46.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(46)]
        bool SnapVideoToWindow { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Read-only 16-bit width, so values above 32767 cannot be reported through it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(47)]
        short VideoResolutionWidth { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Read-only 16-bit height.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(48)]
        short VideoResolutionHeight { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Read-only 16-bit aspect component. The X and Y pair below are separate getters, so
        /// reading both takes two native calls.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(49)]
        short VideoResolutionAspectX { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Read-only 16-bit aspect component, the Y partner of VideoResolutionAspectX.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        short VideoResolutionAspectY { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The property has the same name as its type, which C# allows. It is read-only and returns
        /// a CameoInformation wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        CameoInformation CameoInformation { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// A read-write enum at id 53, declared after CameoInformation even though it belongs with
        /// the date settings.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(53)]
        TimeFormatEnum TimeFormat { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Read-write enum at id 54.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        TimeZoneDisplayEnum TimeZoneDisplay { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Read-only wrapper typed as CameoImageObject.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(55)]
        CameoImageObject ImageObject { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// An enum distinct from the EnableOverlay flag above.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(56)]
        OverlayModeEnum OverlayMode { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Read-write picture at id 57, exchanged as IPictureDisp.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(57)]
        stdole.IPictureDisp ConnectionLossPicture { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Read-write picture at id 58, exchanged as IPictureDisp.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(58)]
        stdole.IPictureDisp GapPicture { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Also exposed by ICameo2 under dispatch id 1. Ids belong to each interface, so the two do
        /// not clash.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(60)]
        ClickModeEnum ClickMode { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Read-only and returned as a VARIANT converted to object, while ICameo2's ObjectTracker
        /// getter asks for a bare IUnknown.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61)]
        object ObjectTracker { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Read-only, returning a typed IImageAdjustments wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(62)]
        IImageAdjustments ImageAdjustments { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Read-only, returning a typed ITextOverlay wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(63)]
        ITextOverlay TextOverlay { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Read-write flag at id 64.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(64)]
        bool SupportFullscreenMode { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// The last member, so its getter holds the highest slot. New members must be appended
        /// after it to keep every existing slot in place.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(65)]
        object View { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
    
    /// <summary>
    /// A separate interface, not derived from ICameo, that repeats three ICameo members under its
    /// own ids 1 to 3. It has its own Guid, so the native object answers a cast to it independently
    /// of a cast to ICameo.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.GuidAttribute("93165E7A-4C60-4A61-BC57-3C4F1C6E8F71")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface ICameo2 {
        
        /// <summary>
        /// The dispatch id appears on the property and on each accessor.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        ClickModeEnum ClickMode {
            // The getter takes slot 7 because this interface is dual.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            get;
            // The setter takes slot 8. [In] on a by-value argument only states the default
            // direction.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Read-only property at slot 9.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        object ObjectTracker {
            // The return is marshaled as a bare IUnknown pointer, so the managed object wraps the
            // COM object itself instead of a converted VARIANT as on ICameo.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            get;
        }
        
        /// <summary>
        /// Read-only property at slot 10, the last in this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        IImageAdjustments ImageAdjustments {
            // MarshalAs Interface returns a typed IImageAdjustments wrapper.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }
    
    /// <summary>
    /// Based on IUnknown and carries no type-library flags. Managed calls reach ActiveEffects at
    /// slot 3 and the indexer getter at slot 4, and the dispatch ids play no part in those calls.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("F7295012-9AB4-47A3-B1F6-C24EC9FB1171")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface ICameoDebug {
        
        /// <summary>
        /// Getter-only int at slot 3.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610678272)]
        int ActiveEffects {
            // The only accessor, so ActiveEffects cannot be assigned.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// IndexerNameAttribute renames the indexer's underlying property from the default Item to
        /// IsEffectActive. Languages without indexers see get_IsEffectActive taking a
        /// VideoRendererEffectsEnum, while C# callers write debug[effect]. The result is a bool
        /// marshaled as VARIANT_BOOL.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerNameAttribute("IsEffectActive")]
        [System.Runtime.InteropServices.DispIdAttribute(1610678273)]
        bool this[[System.Runtime.InteropServices.In()] VideoRendererEffectsEnum Effect] {
            // Read-only, so there is a getter slot only and no setter.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
    
    /// <summary>
    /// A dual, dispatchable interface for camera movement, presets and raw serial data. Its 16
    /// members, ids 1 to 16, take slots 7 to 22 in the order written, and the two later controller
    /// interfaces redeclare them in the same order.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.GuidAttribute("86951CD1-27E3-4AF9-8907-9B1B90EA36AC")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface ICameraController {
        
        /// <summary>
        /// Slot 7. The speed is a plain 32-bit int, and the declaration enforces no range or sign
        /// convention.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void Iris([System.Runtime.InteropServices.In()] int Speed);
        
        /// <summary>
        /// Slot 8, the same signature as Iris. Swapping the two declarations would swap which
        /// native function each name reaches.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void Focus([System.Runtime.InteropServices.In()] int Speed);
        
        /// <summary>
        /// Slot 9. It takes three speeds and a mode enum in one call. The Min and Max absolute
        /// speed properties below report limits, but the declaration does not tie the arguments to
        /// them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void PTZ([System.Runtime.InteropServices.In()] int PanSpeed, [System.Runtime.InteropServices.In()] int TiltSpeed, [System.Runtime.InteropServices.In()] int ZoomSpeed, [System.Runtime.InteropServices.In()] PTZModeEnum Mode);
        
        /// <summary>
        /// Slot 10. It has the same signature as SetPreset, so swapping the two lines would turn a
        /// go-to call into a store, with no compile error.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        void GotoPreset([System.Runtime.InteropServices.In()] int Preset);
        
        /// <summary>
        /// Slot 11, the storing counterpart of GotoPreset.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        void SetPreset([System.Runtime.InteropServices.In()] int Preset);

        /// <summary>
        /// Read-only property at slot 12, returning an AuxCommands wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        AuxCommands AuxCommands { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Read-only property at slot 13, returning an INameValuePairs wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        INameValuePairs Parameters { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Read-only collection at slot 14.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        BVIPGCACollection ModelNames { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        
        /// <summary>
        /// Slot 15. Two strings go as BSTRs and the port as a 32-bit int. The signature accepts any
        /// model name string, and checking it against ModelNames, if that happens at all, is done
        /// by the native side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        void SetController([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ModelName, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string XmlConfig, [System.Runtime.InteropServices.In()] int ComPortNumber);

        /// <summary>
        /// Read-only bool at slot 16, marshaled as VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        bool IsControllable { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Slots 17 to 20 hold four read-only speed limits, maximum before minimum for pan and then
        /// for tilt.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        int MaxAbsolutePanSpeed { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Slot 18, the minimum pan speed getter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        int MinAbsolutePanSpeed { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Slot 19, the maximum tilt speed getter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        int MaxAbsoluteTiltSpeed { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Slot 20, the minimum tilt speed getter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        int MinAbsoluteTiltSpeed { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        
        /// <summary>
        /// Slot 21. The array is marshaled as a SAFEARRAY of bytes, the default for arrays in COM
        /// interface methods, and DataLength travels as a separate value. The marshaler does not
        /// link the two: passing a 10-byte array with a length of 4 sends all 10 elements together
        /// with the number 4.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        void SendData([System.Runtime.InteropServices.In()] byte[] Data, [System.Runtime.InteropServices.In()] int DataLength);
        
        /// <summary>
        /// Slot 22. It is the same as SendData except that the array goes by reference, which gives
        /// the native side a pointer to the SAFEARRAY pointer rather than the SAFEARRAY pointer
        /// itself.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        void SendData2([System.Runtime.InteropServices.In()] ref byte[] pData, [System.Runtime.InteropServices.In()] int DataLength);
    }
    
    /// <summary>
    /// Derives from ICameraController but redeclares every base member with the same ids. A
    /// ComImport interface only gets vtable slots for members it declares itself, so the repetition
    /// keeps slots 7 to 22 in place and puts SendCommand at 23. The redeclarations hide the base
    /// members, so a call through an ICameraController2 reference queries this Guid and uses its
    /// own slots.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.GuidAttribute("40FEA082-8454-401E-8B2B-0B9F37FC40ED")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface ICameraController2 : ICameraController {
        
        /// <summary>
        /// The first redeclared member. These redeclarations must stay in the same order as the
        /// base list, because each position maps to a native slot.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void Iris([System.Runtime.InteropServices.In()] int Speed);
        
        /// <summary>
        /// Redeclared at slot 8.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void Focus([System.Runtime.InteropServices.In()] int Speed);
        
        /// <summary>
        /// Redeclared at slot 9 with the same four arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void PTZ([System.Runtime.InteropServices.In()] int PanSpeed, [System.Runtime.InteropServices.In()] int TiltSpeed, [System.Runtime.InteropServices.In()] int ZoomSpeed, [System.Runtime.InteropServices.In()] PTZModeEnum Mode);
        
        /// <summary>
        /// Redeclared at slot 10, and must stay before SetPreset.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        void GotoPreset([System.Runtime.InteropServices.In()] int Preset);
        
        /// <summary>
        /// Redeclared at slot 11.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        void SetPreset([System.Runtime.InteropServices.In()] int Preset);
        
        /// <summary>
        /// Here the dispatch id and a MarshalAs Interface return are placed on the getter itself.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        AuxCommands AuxCommands {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Redeclared getter at slot 13, with its marshaling spelled out on the accessor.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        INameValuePairs Parameters {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Redeclared collection getter at slot 14.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        BVIPGCACollection ModelNames {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Redeclared at slot 15, with the same BSTR arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        void SetController([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ModelName, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string XmlConfig, [System.Runtime.InteropServices.In()] int ComPortNumber);
        
        /// <summary>
        /// Redeclared bool getter at slot 16.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        bool IsControllable {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            get;
        }
        
        /// <summary>
        /// Redeclared speed-limit getters at slots 17 to 20, in the same maximum-then-minimum
        /// order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        int MaxAbsolutePanSpeed {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            get;
        }
        
        /// <summary>
        /// Slot 18.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        int MinAbsolutePanSpeed {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            get;
        }
        
        /// <summary>
        /// Slot 19.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        int MaxAbsoluteTiltSpeed {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            get;
        }
        
        /// <summary>
        /// Slot 20.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        int MinAbsoluteTiltSpeed {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(14)]
            get;
        }
        
        /// <summary>
        /// Redeclared at slot 21, with the same SAFEARRAY and length pair.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        void SendData([System.Runtime.InteropServices.In()] byte[] Data, [System.Runtime.InteropServices.In()] int DataLength);
        
        /// <summary>
        /// Redeclared at slot 22, with the array passed by reference.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        void SendData2([System.Runtime.InteropServices.In()] ref byte[] pData, [System.Runtime.InteropServices.In()] int DataLength);
        
        /// <summary>
        /// The only new member, at slot 23. A command number and a function-code enum are both
        /// passed by value as integers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        void SendCommand([System.Runtime.InteropServices.In()] int Command, [System.Runtime.InteropServices.In()] CommandFunctionCodeEnum FunctionCode);
    }
    
    /// <summary>
    /// Repeats all seventeen members of ICameraController2 in the same order for the same slot
    /// reason, then adds NativeCameraController at slot 24. Any member added later must go after
    /// that getter.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.GuidAttribute("92DCD7EC-024C-4BA5-9921-2CBF2687F4C0")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface ICameraController3 : ICameraController2 {
        
        /// <summary>
        /// The first of the redeclared members, at slot 7.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void Iris([System.Runtime.InteropServices.In()] int Speed);
        
        /// <summary>
        /// Slot 8.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void Focus([System.Runtime.InteropServices.In()] int Speed);
        
        /// <summary>
        /// Slot 9.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void PTZ([System.Runtime.InteropServices.In()] int PanSpeed, [System.Runtime.InteropServices.In()] int TiltSpeed, [System.Runtime.InteropServices.In()] int ZoomSpeed, [System.Runtime.InteropServices.In()] PTZModeEnum Mode);
        
        /// <summary>
        /// Slot 10.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        void GotoPreset([System.Runtime.InteropServices.In()] int Preset);
        
        /// <summary>
        /// Slot 11.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        void SetPreset([System.Runtime.InteropServices.In()] int Preset);
        
        /// <summary>
        /// Slot 12.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        AuxCommands AuxCommands {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Slot 13.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        INameValuePairs Parameters {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Slot 14.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        BVIPGCACollection ModelNames {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Slot 15.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        void SetController([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ModelName, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string XmlConfig, [System.Runtime.InteropServices.In()] int ComPortNumber);
        
        /// <summary>
        /// Slot 16.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        bool IsControllable {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            get;
        }
        
        /// <summary>
        /// Slots 17 to 20 continue with the four speed limits.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        int MaxAbsolutePanSpeed {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            get;
        }
        
        /// <summary>
        /// Slot 18.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        int MinAbsolutePanSpeed {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            get;
        }
        
        /// <summary>
        /// Slot 19.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        int MaxAbsoluteTiltSpeed {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            get;
        }
        
        /// <summary>
        /// Slot 20.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        int MinAbsoluteTiltSpeed {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(14)]
            get;
        }
        
        /// <summary>
        /// Slot 21.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        void SendData([System.Runtime.InteropServices.In()] byte[] Data, [System.Runtime.InteropServices.In()] int DataLength);
        
        /// <summary>
        /// Slot 22.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        void SendData2([System.Runtime.InteropServices.In()] ref byte[] pData, [System.Runtime.InteropServices.In()] int DataLength);
        
        /// <summary>
        /// Slot 23, kept from ICameraController2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        void SendCommand([System.Runtime.InteropServices.In()] int Command, [System.Runtime.InteropServices.In()] CommandFunctionCodeEnum FunctionCode);
        
        /// <summary>
        /// The new member at slot 24. It returns an object typed as the base ICameraController, so
        /// reaching SendCommand through it needs a cast, which asks the native object for the
        /// ICameraController2 Guid and throws if that interface is not supported.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        ICameraController NativeCameraController {
            // MarshalAs Interface returns a typed wrapper rather than a VARIANT.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(18)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }
    
    /// <summary>
    /// A collection interface that also implements IEnumerable, so foreach works on it: the runtime
    /// calls GetEnumerator, which is mapped to dispatch id -4, the standard new-enum id.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.GuidAttribute("47684300-F0FF-4807-9801-92FADE01150D")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface ICertificates : System.Collections.IEnumerable {
        
        /// <summary>
        /// The new keyword hides IEnumerable.GetEnumerator with this COM-visible declaration. The
        /// custom marshaler named in the return attribute wraps the native IEnumVARIANT in a
        /// managed IEnumerator. FRestricted hides the member from type-library browsers and
        /// scripting clients.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cu" +
            "stomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50" +
            "a3a")]
        new System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// Dispatch id 0 makes this the default member, so late-bound callers can index the object
        /// directly. The index goes as a VARIANT, so an int or a string compiles. Which keys are
        /// accepted, and whether counting starts at 0 or 1, is left to the native collection.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        Certificate this[[In] object Index] { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Read-only count at id 1. Each read is a separate native call, so a loop that re-reads
        /// Count on every pass pays for a call each time.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        int Count { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
    
    /// <summary>
    /// A dual interface with three read-write double properties and a curve that is read or written
    /// as a whole array. Slots run from 7: Brightness 7 and 8, Contrast 9 and 10, GammaCorrection
    /// 11 and 12, GetCurve 13, SetCurve 14.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.GuidAttribute("21CA0E9C-7685-4BE4-B9FB-7C79E21E386B")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IChannelAdjustments {
        
        /// <summary>
        /// The dispatch id appears on the property and on both accessors. The declaration enforces
        /// no range on the double.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        double Brightness {
            // Getter at slot 7.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            get;
            // Setter at slot 8.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Same pattern as Brightness, at slots 9 and 10.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        double Contrast {
            // Getter at slot 9.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
            // Setter at slot 10.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Same pattern again, at slots 11 and 12.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        double GammaCorrection {
            // Getter at slot 11.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            get;
            // Setter at slot 12.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Slot 13. The caller passes no buffer: the native side returns a SAFEARRAY of doubles,
        /// the marshaler turns it into a new managed double[], and its length is whatever the
        /// native side chose.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        void GetCurve(out double[] pCurve);
        
        /// <summary>
        /// Slot 14. The managed array goes as a SAFEARRAY of doubles. Together with GetCurve,
        /// reading, editing and writing back a curve takes one call each way.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        void SetCurve([System.Runtime.InteropServices.In()] double[] Curve);
    }
}
