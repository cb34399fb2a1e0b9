/*
 * Declares managed views of native COM interfaces covering core startup and statistics, device
 * discovery and device details, a device proxy, data streams, dewarping, image adjustment and
 * processor configuration. Each interface is marked ComImport with a fixed IID, so the runtime
 * wraps native objects in runtime callable wrappers and sends every call to the native object's
 * matching vtable slot or DISPID; no managed logic or shared state lives here. Most interfaces are
 * dual, reachable through the vtable or IDispatch, and two derive only from IUnknown.
 */
namespace EvleDex {
    using System.Runtime.InteropServices;
    using System;

    /// <summary>
    /// For a dual interface the vtable slots follow the IUnknown and IDispatch methods in member
    /// declaration order, so reordering, inserting or removing members here or in any interface
    /// below makes calls reach the wrong native method.
    /// </summary>
    [ComImport()]
    [Guid("2E22C7CB-250A-4F46-BB22-D903F79AA997")]
    [TypeLibType((TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual))]
    public interface ICommandResponseDataInt {
        [DispId(1)]
        void SetRawResponse([MarshalAs(UnmanagedType.BStr)] string Response);

        /// <summary>
        /// ReturnCode and ErrorText declare only setters, so managed code can pass a response's
        /// outcome into the native object but can never read it back through this interface.
        /// </summary>
        [DispId(2)]
        int ReturnCode { [DispId(2)]
        set; }

        [DispId(3)]
        string ErrorText {
            [DispId(3)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }

    [ComImport()]
    [Guid("E264032E-D006-4D44-998D-F3CF3FBB8CBD")]
    [TypeLibType((TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual))]
    public interface ICore {
        [DispId(1)]
        void Startup();

        /// <summary>
        /// Synchronous is marshaled as a VARIANT_BOOL, the default COM marshaling for bool in
        /// interface methods.
        /// </summary>
        [DispId(2)]
        void Shutdown([In()] bool Synchronous);

        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IStatistic GetStatisticsValue([In()][MarshalAs(UnmanagedType.BStr)] string Name);

        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IStatistics GetAllStatisticsValues();

        [DispId(5)]
        void GlobalStatisticsReset();

        /// <summary>
        /// No DispId of it is in the sources, so none is given.
        /// </summary>
        ILoadBalancingConfiguration LoadBalancingConfiguration { get; }
    }

    [ComImport()]
    [Guid("3F767CAA-3BF6-4DF2-B8FC-49268713BD1C")]
    [TypeLibType((TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual))]
    public interface IDataStream {
        [DispId(1)]
        bool Multicast { get; set; }

        [DispId(2)]
        int Encoder { get; set; }

        [DispId(3)]
        CodingEnum Coding { get; set; }

        [DispId(8)]
        object Filter { get; set; }

        [DispId(9)]
        int Volume { get; set; }

        [DispId(10)]
        object MetaDataFilter { get; set; }

        [DispId(11)]
        bool EnableLipSync { get; set; }

        [DispId(12)]
        StreamingProtocolEnum Protocol { get; set; }

        [DispId(13)]
        int KeyFrameMode { get; set; }

        /// <summary>
        /// pFilter is passed as its IUnknown pointer, so any COM object, or a managed object
        /// exposed through a COM callable wrapper, can be given.
        /// </summary>
        [DispId(14)]
        void Stop([In()][MarshalAs(UnmanagedType.IUnknown)] object pFilter);

        /// <summary>
        /// MediaType has only a getter, so the stream's media type cannot be set through this
        /// interface.
        /// </summary>
        [DispId(15)]
        MediaTypeEnum MediaType { get; }
    }

    [ComImport()]
    [Guid("6AA738B3-09D8-44FE-91BB-42936D47698F")]
    [TypeLibType((TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual))]
    public interface IDataStream2 {

        [DispId(1)]
        ConnectResultEnum ConnectionState {
            [DispId(1)]
            get;
        }
    }

    [ComImport()]
    [TypeLibType((TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual))]
    [Guid("63170AE3-00D3-4095-9871-86FD54FA76C6")]
    public interface IDeviceFinder {
        
        /// <summary>
        /// Timeout = 0 is a C# optional value: callers that omit it send 0, and what 0 means is up
        /// to the native object.
        /// </summary>
        [DispId(1)]
        void StartDetect([In()] int Timeout = 0);

        [DispId(2)]
        void StopDetect();
    }

    /// <summary>
    /// COM interop does not place inherited interface members in the derived vtable, so StartDetect
    /// and StopDetect are declared again with new, in the same order and with the same DispIds,
    /// ahead of the added members.
    /// </summary>
    [ComImport()]
    [Guid("FA4829B4-9245-4CF3-9F76-3945A7357C97")]
    [TypeLibType((TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual))]
    public interface IDeviceFinder2 : IDeviceFinder {

        [DispId(1)]
        new void StartDetect([In()] int Timeout = 0);

        [DispId(2)]
        new void StopDetect();

        [DispId(3)]
        DeviceInfos DeviceInfos { get; }

        [DispId(4)]
        bool IsDetecting { get; }

        [DispId(5)]
        bool EnableDuplicateIP { get; set; }

        [DispId(6)]
        DiscoveryModeEnum DiscoveryMode { get; set; }

        [DispId(7)]
        void AddProgIDFilter([In()][MarshalAs(UnmanagedType.BStr)] string ProgID);

        [DispId(8)]
        void ClearProgIDFilter();
    }

    [ComImport()]
    [Guid("6746622B-D9B9-4770-93CD-F5AC7734A967")]
    [TypeLibType((TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual))]
    public interface IDeviceInfo2 {

        /// <summary>
        /// System.Guid crosses as a native GUID structure.
        /// </summary>
        [DispId(1)]
        System.Guid ID {
            [DispId(1)]
            get;
        }

        [DispId(2)]
        bool IPCamera {
            [DispId(2)]
            get;
        }

        [DispId(3)]
        bool PTZ {
            [DispId(3)]
            get;
        }

        /// <summary>
        /// Array returns use SAFEARRAY marshaling by default, so each read converts the native
        /// array of strings into a new managed string array.
        /// </summary>
        [DispId(4)]
        string[] AllURLs {
            [DispId(4)]
            get;
        }
    }

    [ComImport()]
    [Guid("0104DBEE-2DBD-4C5D-B988-F29D76C051B9")]
    [TypeLibType((TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual))]
    public interface IDeviceInfo3 {

        /// <summary>
        /// The getter's return is marshaled as an interface pointer and wrapped for managed use.
        /// </summary>
        [DispId(1)]
        Certificates Certificates {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    [ComImport()]
    [Guid("8FDE1120-6E05-4D0B-AA56-8CC0646148DF")]
    [TypeLibType((TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual))]
    public interface IDeviceInfo4 {

        [DispId(1)]
        string SoftwareVersion {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }

    [ComImport()]
    [Guid("34F57CB9-D0A6-4506-A996-DA2C35B42DE8")]
    [TypeLibType((TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual))]
    public interface IDeviceInfo5 {

        [DispId(1)]
        int VariantID {
            [DispId(1)]
            get;
        }
    }

    [ComImport()]
    [TypeLibType((TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual))]
    [Guid("0CC1A643-33D9-4EC3-9D5B-10451223A5D5")]
    public interface IDeviceInfo6 {

        [DispId(1)]
        string NetworkScanResponseDetails {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }

    [ComImport()]
    [Guid("A0A1533D-07B5-4541-B741-BEA6E1A92804")]
    [TypeLibType((TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual))]
    public interface IDeviceInfos : System.Collections.IEnumerable {

        /// <summary>
        /// DispId -4 is DISPID_NEWENUM; the custom marshaler wraps the native IEnumVARIANT as an
        /// IEnumerator so foreach works, and FRestricted hides the member from type-library
        /// browsers. It is declared with new because it replaces IEnumerable.GetEnumerator.
        /// </summary>
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
    }

    [ComImport()]
    [Guid("7B9C437E-8F37-4FBC-AF28-6C11ADA9099D")]
    [TypeLibType((TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual))]
    public interface IDeviceProxy {

        /// <summary>
        /// The result is a raw IUnknown; casting it to a ComImport interface makes the runtime call
        /// QueryInterface for that IID, and the cast throws InvalidCastException if the object does
        /// not support it.
        /// </summary>
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetInterface([In()][MarshalAs(UnmanagedType.BStr)] string UUID);

        [DispId(2)]
        void Disconnect();

        [DispId(3)]
        IDeviceInfo Info { get; }

        [DispId(4)]
        ConnectResultEnum ConnectionState { get; }

        /// <summary>
        /// DefaultTimeout has only a setter, so its current value cannot be read back here.
        /// </summary>
        [DispId(5)]
        int DefaultTimeout { set; }

        [DispId(6)]
        IMediaDatabase MediaDatabase { get; }

        [DispId(7)]
        VideoInputs VideoInputs { get; }

        [DispId(8)]
        AudioInputs AudioInputs { get; }

        [DispId(9)]
        Relays Relays { get; }

        [DispId(10)]
        AlarmInputs AlarmInputs { get; }

        [DispId(11)]
        AudioOutputs AudioOutputs { get; }

        [DispId(12)]
        VideoOutputs VideoOutputs { get; }

        /// <summary>
        /// An object return is marshaled as a VARIANT by default, so callers must cast the result
        /// themselves.
        /// </summary>
        [DispId(13)]
        object CommandProcessor { get; }

        [DispId(14)]
        AlarmStateEnum AlarmState { get; }

        [DispId(15)]
        void AcknowledgeAlarm();
    }

    [ComImport()]
    [Guid("164A7DD0-3F0A-4AA0-88E4-269A3477A34E")]
    [TypeLibType((TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual))]
    public interface IDewarpingView {

        /// <summary>
        /// Pan, Tilt and Scale are read-only properties, so Set is the only way to change them, and
        /// it changes all three in one call.
        /// </summary>
        [DispId(1)]
        void Set([In()] double Pan, [In()] double Tilt, [In()] double Scale);

        [DispId(2)]
        double Pan {
            [DispId(2)]
            get;
        }

        [DispId(3)]
        double Tilt {
            [DispId(3)]
            get;
        }

        [DispId(4)]
        double Scale {
            [DispId(4)]
            get;
        }

        [DispId(5)]
        bool Enabled {
            [DispId(5)]
            get;
            [DispId(5)]
            [param: In()]
            set;
        }
    }

    /// <summary>
    /// With an IUnknown-only interface calls bind by vtable position and there is no IDispatch, so
    /// the DispId below is not used to dispatch calls.
    /// </summary>
    [ComImport()]
    [Guid("4CEDACE7-A042-4461-AB9E-2C1FB380B04A")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDiagnosticLogDebug {

        [DispId(1610678272)]
        string LogFilter {
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }

    [ComImport()]
    [Guid("C0D5764D-03B2-41E6-B6C7-90D089FDF80E")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDisplayCursorWrapperInt {
        
        /// <summary>
        /// ulong crosses as an unsigned 64-bit integer; the getter occupies the slot before the
        /// setter, matching declaration order.
        /// </summary>
        ulong GetDisplayCursorId();

        void SetDisplayCursorId([In()] ulong ID);
    }

    [ComImport()]
    [Guid("102D5BB5-A0C0-4E73-9E6C-E8E5C8A96271")]
    [TypeLibType((TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual))]
    public interface IGCACollection : System.Collections.IEnumerable {

        /// <summary>
        /// Same DISPID_NEWENUM enumerator pattern as IDeviceInfos, letting foreach walk the native
        /// collection.
        /// </summary>
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
    }

    [ComImport()]
    [Guid("6DBF7733-4CD5-46B8-AED0-572A9A070CF2")]
    [TypeLibType((TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual))]
    public interface IHardwareDecodingProperties {

        /// <summary>
        /// The getter and setter share DispId 1, forming one propget/propput pair on the native
        /// side.
        /// </summary>
        [DispId(1)]
        bool HardwareDecodingEnabled {
            [DispId(1)]
            get;
            [DispId(1)]
            [param: In()]
            set;
        }
    }

    [ComImport()]
    [Guid("C6551A1A-5392-42EC-896C-7B3F828D8118")]
    [TypeLibType((TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual))]
    public interface IHomePosition {
        
        [DispId(1)]
        void GotoHomePosition();

        [DispId(2)]
        void SetHomePosition();
    }

    [ComImport()]
    [TypeLibType((TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual))]
    [Guid("D4E4C9E4-341D-4683-83D6-72381CE03832")]
    public interface IImageAdjustments {

        [DispId(1)]
        ImgPostProcCapabilitiesEnum Capabilities {
            [DispId(1)]
            get;
        }

        [DispId(2)]
        void Reset();

        /// <summary>
        /// Red, Green and Blue each return a separate per-channel interface whose values are set
        /// through that interface, while Sharpness applies to the whole image.
        /// </summary>
        [DispId(3)]
        IChannelAdjustments Red {
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(4)]
        IChannelAdjustments Green {
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(5)]
        IChannelAdjustments Blue {
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(6)]
        double Sharpness {
            [DispId(6)]
            get;
            [DispId(6)]
            [param: In()]
            set;
        }
    }

    [ComImport()]
    [Guid("EE36FFA4-FB6C-44ED-9A35-139AD6240BA3")]
    [TypeLibType((TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual))]
    public interface IImageProcessorConfig {
        
        /// <summary>
        /// The byte array is returned as a SAFEARRAY and converted into a new managed byte array on
        /// each read.
        /// </summary>
        [DispId(1)]
        byte[] Buffer {
            [DispId(1)]
            get;
        }
    }

    [ComImport()]
    [Guid("4EAF4803-5DFC-4A21-B617-1988CF38CE8C")]
    [TypeLibType((TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual))]
    public interface IImageProcessorConfigFactory {
        /// <summary>
        /// The factory produces a configuration object for the given type, whose contents are then
        /// read through its Buffer property.
        /// </summary>
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IImageProcessorConfig CreateConfigurationFromType([In()] ImgProcConfigTypeEnum Value);
    }

    [ComImport()]
    [Guid("F00E5F12-211C-4237-9D81-9BA1FEAF28EF")]
    [TypeLibType((TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual))]
    public interface IIscsiProperties {
        
        /// <summary>
        /// Only a setter is declared, so this value can be written from managed code but not read
        /// back.
        /// </summary>
        [DispId(1)]
        string GlobalIScsiTargetPassword {
            [DispId(1)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
}
