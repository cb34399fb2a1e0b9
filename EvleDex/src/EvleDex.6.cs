/*
 * Declares managed views of native COM dual interfaces so .NET code can drive a native component's
 * replay, search, security, statistics and live-stream objects through runtime callable wrappers.
 * Each interface is bound by the IID in its Guid attribute: casting a COM object to one of these
 * types makes the runtime call QueryInterface for that IID, and the cast throws
 * InvalidCastException if the object lacks it. No method has a managed body, so every call is
 * forwarded by the interop layer to the native vtable slot that matches its position in the
 * declaration. Objects pass between interfaces as IUnknown arguments, such as a search session
 * handed to IBVIPSearchSessionMonitor or cameo objects handed to IBVIPStream rendering calls.
 */
namespace EvleDex
{
    /// <summary>
    /// ComImport plus Guid marks this as a native interface, and with no InterfaceType attribute
    /// the runtime treats it as dual, so calls go through vtable slots in declaration order while
    /// DispIds serve late-bound IDispatch callers. Inserting, removing or reordering members shifts
    /// every later slot and makes early-bound calls reach the wrong native function. Because
    /// PreserveSig is not applied, a failing HRESULT is thrown as an exception rather than
    /// returned. The get_ members report values through out parameters instead of return values.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("477DE100-2BCA-4252-AE62-DF3AFC9ED7F7")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IBVIPReplayDataStream
    {     
        // Methods
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        void get_Address([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string Address);
        /// <summary>
        /// Reads an unsigned 32-bit value through an out parameter. If the native call fails, the
        /// exception is raised before the caller can read nLine, so a value is only used after a
        /// successful call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        void get_Line(out uint nLine);
        /// <summary>
        /// The returned IUnknown pointer is wrapped in a runtime callable wrapper, and a null
        /// pointer comes back as null. The wrapper keeps a native reference until it is collected
        /// or released with Marshal.ReleaseComObject. Callers cast it to a specific interface to
        /// use it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        void get_MediaSession([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] out object MediaSession);
        /// <summary>
        /// Unlike the sibling getters, this one returns its value directly. The native out-retval
        /// parameter becomes the managed return value, and a failing HRESULT becomes an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        object get_PlaybackController();
        /// <summary>
        /// Takes no arguments. Nothing here touches managed references, so a wrapper already
        /// obtained from get_MediaSession stays alive on the caller's side until it is released or
        /// collected.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        void clear_MediaSession();
        /// <summary>
        /// For an out BSTR, the interop layer copies the native string into a managed string and
        /// frees the BSTR. A null BSTR arrives as a null string, so callers check for null before
        /// using the value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        void get_MacAddress([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string MacAddress);
        /// <summary>
        /// Uses the same out-BSTR pattern as get_Address and get_MacAddress and differs only in
        /// DispId and vtable slot, so it must stay between its neighbours.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(7)]
        void get_CameraName([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string CameraName);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(8)]
        void get_IPAddress([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string IPAddress);
        /// <summary>
        /// Returns an IUnknown wrapped as an object. It can only be used by casting it to an
        /// interface, which triggers a QueryInterface that throws InvalidCastException when the
        /// object does not support the requested IID.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(9)]
        void get_DeviceProxy([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] out object deviceProxy);
        /// <summary>
        /// A bool in a COM interface method with no MarshalAs defaults to VARIANT_BOOL, a two-byte
        /// value where true is -1 and false is 0. The native side must therefore write that type,
        /// not a one-byte or four-byte boolean.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10)]
        void get_IsVRM(out bool isVRM);
        /// <summary>
        /// Uses the same VARIANT_BOOL out marshaling as get_IsVRM.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(11)]
        void get_UseRobustReplay(out bool useRobustReplay);
        /// <summary>
        /// Last slot of this interface, so any new member added below it takes DispId 13 and the
        /// next vtable slot.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(12)]
        void get_SupportsExport(out bool supportsExport); 
    }

    /// <summary>
    /// GetLocalTimeOffset reports a signed 32-bit value of the same type that
    /// IBVIPStream.SeekAndPlay takes as localTimeOffsetS, so it can be passed on without a cast.
    /// Negative offsets such as -3600 fit in the int.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("813DD11B-C186-4FFA-9BB5-95D764C16AA3")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IBVIPSearchResult
    {
        // Methods
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        void GetLocalTimeOffset(out int localTimeOffsetS);
        /// <summary>
        /// Passes a signed 32-bit value by value. The In attribute only states the direction, and
        /// nothing is copied back to the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        void SetTrackID([System.Runtime.InteropServices.In] int TrackID);
    }
    
    /// <summary>
    /// Has a single member, which returns text through an out BSTR. The interop layer converts that
    /// BSTR to a managed string or to null and frees it.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("2271C566-F7A0-4A59-99F7-86E64082AA3D")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IBVIPSearchSession
    {
        // Methods
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        void GetLogMessages([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string logMessages);
    }
    
    /// <summary>
    /// The order of attributes on the interface does not matter. The Guid still fixes the IID used
    /// for QueryInterface, and the TypeLibType flags match the other interfaces here.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("D8AEA1C6-0657-482B-8A13-E399AB1BFA66")]
    public interface IBVIPSearchSessionEventsHelper
    {
        // Methods
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        void Cleanup();
    }
    
    /// <summary>
    /// Hands an object to native code as an IUnknown together with a string. The string is copied
    /// into a BSTR for the duration of the call and freed afterwards, and a null string is passed
    /// as a null BSTR. If a managed object that is not a COM wrapper is passed, the runtime exposes
    /// it through a COM callable wrapper.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("F4FB8FE1-BBDD-4FA9-A0F0-85638D5F984E")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IBVIPSearchSessionMonitor
    {
        // Methods
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        void SetSearchSession([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object searchSession, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Address);
    }
    
    /// <summary>
    /// The single method takes one object marshaled as IUnknown. A runtime callable wrapper passes
    /// its underlying native pointer, while a plain managed object is exposed through a COM
    /// callable wrapper.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("3A2F8308-BA04-4D1D-8469-3CA42B565E8C")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IBVIPSecurityProperties
    {
        // Methods
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        void RestoreLegacyBehavior([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object core);
    }
    
    /// <summary>
    /// GetStatisticInfo takes an unsigned index and returns two values: a VARIANT_BOOL as its
    /// managed return value and a BSTR through its out parameter. A caller reads statisticName only
    /// after the call returns without an exception.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("DD2DEAD7-975B-49A9-90EA-FCCF9E575D99")]
    public interface IBVIPStatisticProvider
    {
        // Methods
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        bool GetStatisticInfo([System.Runtime.InteropServices.In] uint statistic, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string statisticName);
        /// <summary>
        /// The bool argument is sent as VARIANT_BOOL, so true arrives natively as -1 rather than 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        void EnableStatistics([System.Runtime.InteropServices.In] bool Enable);
    }
    
    /// <summary>
    /// Holds 58 members whose DispIds run from 1 to 58 in the same order as the declarations, so
    /// DispId and vtable position stay in step. Members ending in _i repeat earlier single-view
    /// calls with an extra leading uint index. Render, Render2 and Render4 take one, two and four
    /// cameo objects ahead of identical trailing connection arguments.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("F7507331-000A-4A5F-A8F8-A4CEC4963F15")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IBVIPStream
    {
        // Methods
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        uint GetVersion();
        /// <summary>
        /// Takes no arguments and returns nothing. A failing HRESULT here throws like every other
        /// member, so callers that disconnect during cleanup need to expect exceptions.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        void Disconnect();
        /// <summary>
        /// The cameo object goes out as IUnknown and the URL as a temporary BSTR, followed by four
        /// unsigned 32-bit values. Render2 and Render4 repeat the same trailing URL, StreamId,
        /// connectFlags, receiveChannels and Flags sequence, so a change to one of these parameters
        /// has to be mirrored in all three declarations.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        void Render([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object cameo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string URL, [System.Runtime.InteropServices.In] uint StreamId, [System.Runtime.InteropServices.In] uint connectFlags, [System.Runtime.InteropServices.In] uint receiveChannels, [System.Runtime.InteropServices.In] uint Flags);
        /// <summary>
        /// Returns an unsigned 32-bit value directly as the retval. A value above int.MaxValue
        /// stays positive here, but overflows if it is cast to int in a checked context.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        uint GetSessionId();
        /// <summary>
        /// OverlayMode is a signed int, while the other mode setters in this interface take uint.
        /// Passing a value held in a uint therefore needs an explicit cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        void SetOverlayMode([System.Runtime.InteropServices.In] int OverlayMode);
        /// <summary>
        /// volumeInPercent is unsigned, so a negative int has to be cast. For example,
        /// unchecked((uint)-1) reaches native code as 4294967295, not as -1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        void SetVolume([System.Runtime.InteropServices.In] uint volumeInPercent);
        /// <summary>
        /// Returns a raw uint whose meaning is decided entirely by native code. This declaration
        /// defines no enumeration for it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(7)]
        uint GetConnectionState();
        /// <summary>
        /// Sends the file name as a BSTR and three unsigned values for the format, size limit and
        /// file count. StopRecording has its own slot and takes no arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(8)]
        void StartRecording([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Filename, [System.Runtime.InteropServices.In] uint mediaFileFormat, [System.Runtime.InteropServices.In] uint FileSizeLimitKB, [System.Runtime.InteropServices.In] uint MaximumNumberOfFiles);
        /// <summary>
        /// Takes no arguments and pairs with StartRecording in the next lower slot.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(9)]
        void StopRecording();
        /// <summary>
        /// Takes three unsigned 32-bit time values, a millisecond part, a signed offset and a
        /// signed rate. The time and millisecond arguments cannot be negative, but localTimeOffsetS
        /// and PlaybackRate can, so a rate of -1 is passed unchanged. The offset has the same type
        /// that IBVIPSearchResult.GetLocalTimeOffset returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10)]
        void SeekAndPlay([System.Runtime.InteropServices.In] uint localSliceStartTimeS, [System.Runtime.InteropServices.In] uint localSliceEndTimeS, [System.Runtime.InteropServices.In] uint localSeekTimeS, [System.Runtime.InteropServices.In] uint localSeekTimeMs, [System.Runtime.InteropServices.In] int localTimeOffsetS, [System.Runtime.InteropServices.In] int PlaybackRate);
        /// <summary>
        /// PlaybackRate is a signed int of the same type that SeekAndPlay takes, so one rate value
        /// can feed both calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(11)]
        void Play([System.Runtime.InteropServices.In] int PlaybackRate);
        /// <summary>
        /// Reports its outcome two ways: a VARIANT_BOOL return value, and an exception when the
        /// native call returns a failing HRESULT. Callers have to handle both a false result and a
        /// thrown exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(12)]
        bool CaptureSingleFrame([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Filename);
        /// <summary>
        /// Takes no arguments. The download and upload calls occupy neighbouring slots and must
        /// stay in this order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(13)]
        void DownloadVcaConfig();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(14)]
        void UploadVcaConfig();
        /// <summary>
        /// ViprocId has the same uint type that GetViprocId returns, so that value can be passed
        /// straight in. Language is marshaled as a temporary BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(15)]
        void ConfigureVca([System.Runtime.InteropServices.In] uint DisplayMode, [System.Runtime.InteropServices.In] uint ViprocId, [System.Runtime.InteropServices.In] uint PluginID, [System.Runtime.InteropServices.In] uint Mode, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Language);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16)]
        uint GetViprocId();
        /// <summary>
        /// Returns a raw uint state whose values are defined only by native code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(17)]
        uint GetVcaConfigState();
        /// <summary>
        /// Keyed by a string. The returned BSTR is converted to a managed string, or to null for a
        /// null BSTR, and the native copy is freed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(18)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetOption([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Option);
        /// <summary>
        /// Takes a key and a value as two separate temporary BSTRs. It is paired with GetOption
        /// through the same key string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(19)]
        void SetOption([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Option, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Value);
        /// <summary>
        /// The flag travels as VARIANT_BOOL. SetFullScreenMode_i is the indexed counterpart of this
        /// call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(20)]
        void SetFullScreenMode([System.Runtime.InteropServices.In] bool fullScreen);
        /// <summary>
        /// Takes two strings as BSTRs and the port as a signed int, so the caller sends the port
        /// number unchanged, with no range checking on the managed side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(21)]
        void SetController([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ModelName, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string XmlConfig, [System.Runtime.InteropServices.In] int ComPortNumber);
        /// <summary>
        /// Returns a VARIANT_BOOL directly as the retval.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(22)]
        bool GetIsControllable();
        /// <summary>
        /// All five speeds are signed ints, so negative values pass through unchanged. Each one is
        /// sent separately, in this exact order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(23)]
        void PTZIF([System.Runtime.InteropServices.In] int PanSpeed, [System.Runtime.InteropServices.In] int TiltSpeed, [System.Runtime.InteropServices.In] int ZoomSpeed, [System.Runtime.InteropServices.In] int irisSpeed, [System.Runtime.InteropServices.In] int focusSpeed);
        /// <summary>
        /// GotoPreset and SetPreset both take the same signed int preset value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(24)]
        void GotoPreset([System.Runtime.InteropServices.In] int Preset);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(25)]
        void SetPreset([System.Runtime.InteropServices.In] int Preset);
        /// <summary>
        /// Passes two signed ints by value and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(26)]
        void SendCommand([System.Runtime.InteropServices.In] int Command, [System.Runtime.InteropServices.In] int FunctionCode);
        /// <summary>
        /// Returns the time as two separate unsigned out values. A caller wanting a single number
        /// combines them; for example, 100 and 250 give 100250 when the second part counts
        /// milliseconds below 1000.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(27)]
        void GetVideoFrameSEITime(out uint localTimeS, out uint localTimeMs);
        /// <summary>
        /// wParam and lParam are declared as 64-bit ulong whatever the process bitness. A
        /// pointer-sized value from a 32-bit process therefore has to be widened, for example
        /// 0x1234 becomes 0x1234UL, and the native parameters must also be 64-bit.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(28)]
        void PostWindowMessage([System.Runtime.InteropServices.In] uint Message, [System.Runtime.InteropServices.In] ulong wParam, [System.Runtime.InteropServices.In] ulong lParam);
        /// <summary>
        /// Returns a raw uint whose meaning this declaration does not define.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(29)]
        uint GetViewType();
        /// <summary>
        /// GetXYS_X, GetXYS_Y and GetXYS_S are three separate calls, while SetXYS writes all three
        /// values at once. Nothing in this declaration makes the three reads form a single
        /// snapshot.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(30)]
        double GetXYS_X();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(31)]
        double GetXYS_Y();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(32)]
        double GetXYS_S();
        /// <summary>
        /// Sets all three doubles in one call and mirrors the three separate getters above it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(33)]
        void SetXYS([System.Runtime.InteropServices.In] double xCenter, [System.Runtime.InteropServices.In] double yCenter, [System.Runtime.InteropServices.In] double Scale);
        /// <summary>
        /// GetPTS_P, GetPTS_T and GetPTS_S are read separately, like the XYS getters, and SetPTS
        /// writes the three values together.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(34)]
        double GetPTS_P();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(35)]
        double GetPTS_T();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(36)]
        double GetPTS_S();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(37)]
        void SetPTS([System.Runtime.InteropServices.In] double Pan, [System.Runtime.InteropServices.In] double Tilt, [System.Runtime.InteropServices.In] double Scale);
        /// <summary>
        /// GetDewarpingMode and SetDewarpingMode both use uint, so a value read from the getter can
        /// be passed back to the setter unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(38)]
        uint GetDewarpingMode();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(39)]
        void SetDewarpingMode([System.Runtime.InteropServices.In] uint Mode);
        /// <summary>
        /// Takes four doubles passed by value in X, Y, width, height order. SetView_i takes the
        /// same four after an index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(40)]
        void SetView([System.Runtime.InteropServices.In] double X, [System.Runtime.InteropServices.In] double Y, [System.Runtime.InteropServices.In] double width, [System.Runtime.InteropServices.In] double height);
        /// <summary>
        /// Same trailing arguments as Render, but with two cameo objects, each marshaled as its own
        /// IUnknown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(41)]
        void Render2([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object cameo1, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object cameo2, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string URL, [System.Runtime.InteropServices.In] uint StreamId, [System.Runtime.InteropServices.In] uint connectFlags, [System.Runtime.InteropServices.In] uint receiveChannels, [System.Runtime.InteropServices.In] uint Flags);
        /// <summary>
        /// Takes four cameo IUnknown arguments before the shared URL and flag arguments. Passing
        /// null for a cameo sends a null pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(42)]
        void Render4([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object cameo1, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object cameo2, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object cameo3, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object cameo4, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string URL, [System.Runtime.InteropServices.In] uint StreamId, [System.Runtime.InteropServices.In] uint connectFlags, [System.Runtime.InteropServices.In] uint receiveChannels, [System.Runtime.InteropServices.In] uint Flags);
        /// <summary>
        /// Starts the indexed block that runs through SetView_i. Each member takes the same uint
        /// index first and then the arguments of its single-view counterpart.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(43)]
        void SetFullScreenMode_i([System.Runtime.InteropServices.In] uint oneBasedCameoIndex, [System.Runtime.InteropServices.In] bool fullScreen);
        /// <summary>
        /// The indexed getters take only the index and return a double directly, matching GetXYS_X,
        /// GetXYS_Y and GetXYS_S.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(44)]
        double GetXYS_X_i([System.Runtime.InteropServices.In] uint oneBasedCameoIndex);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(45)]
        double GetXYS_Y_i([System.Runtime.InteropServices.In] uint oneBasedCameoIndex);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(46)]
        double GetXYS_S_i([System.Runtime.InteropServices.In] uint oneBasedCameoIndex);
        /// <summary>
        /// Same three doubles as SetXYS, preceded by the index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(47)]
        void SetXYS_i([System.Runtime.InteropServices.In] uint oneBasedCameoIndex, [System.Runtime.InteropServices.In] double xCenter, [System.Runtime.InteropServices.In] double yCenter, [System.Runtime.InteropServices.In] double Scale);
        /// <summary>
        /// Returns the same quantity as GetPTS_P, read for the view selected by the leading index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(48)]
        double GetPTS_P_i([System.Runtime.InteropServices.In] uint oneBasedCameoIndex);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(49)]
        double GetPTS_T_i([System.Runtime.InteropServices.In] uint oneBasedCameoIndex);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(50)]
        double GetPTS_S_i([System.Runtime.InteropServices.In] uint oneBasedCameoIndex);
        /// <summary>
        /// Same Pan, Tilt and Scale doubles as SetPTS, preceded by the index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(51)]
        void SetPTS_i([System.Runtime.InteropServices.In] uint oneBasedCameoIndex, [System.Runtime.InteropServices.In] double Pan, [System.Runtime.InteropServices.In] double Tilt, [System.Runtime.InteropServices.In] double Scale);
        /// <summary>
        /// Same four doubles as SetView, preceded by the index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(52)]
        void SetView_i([System.Runtime.InteropServices.In] uint oneBasedCameoIndex, [System.Runtime.InteropServices.In] double X, [System.Runtime.InteropServices.In] double Y, [System.Runtime.InteropServices.In] double width, [System.Runtime.InteropServices.In] double height);
        /// <summary>
        /// Takes a single uint mode, and there is no matching getter in this interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(53)]
        void SetClickMode([System.Runtime.InteropServices.In] uint ClickMode);
        /// <summary>
        /// Takes both a uint index and a cameo object, plus a uint color. All three are sent as
        /// given, in this order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(54)]
        void SetBackColor([System.Runtime.InteropServices.In] uint oneBasedCameoIndex, [System.Runtime.InteropServices.In] uint color, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object cameo);
        /// <summary>
        /// SetLatencyControlMode and GetLatencyControlMode share the uint type, so a value read
        /// from the getter can be passed back to the setter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(55)]
        void SetLatencyControlMode([System.Runtime.InteropServices.In] uint Mode);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(56)]
        uint GetLatencyControlMode();
        /// <summary>
        /// Sends two independent VARIANT_BOOL flags, so the Video and Vca values can be set to
        /// different states in a single call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(57)]
        void FreezeFrame([System.Runtime.InteropServices.In] bool Video, [System.Runtime.InteropServices.In] bool Vca);
        /// <summary>
        /// Last slot of IBVIPStream. Both arguments are marshaled as IUnknown, and any new member
        /// added after it takes DispId 59.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(58)]
        void InitBackground([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object cameo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object BackgroundPicture);
    }

    /// <summary>
    /// Has a single method that takes two signed ints and an object marshaled as IUnknown. Like
    /// every interface here, it is reached by casting a COM object, which triggers a QueryInterface
    /// for its Guid.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("AFD5656F-114B-48C0-BCAB-B559F1ABCCD7")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IBVIPStreamConfigurator
    {
        // Methods
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        void SetDecoder([System.Runtime.InteropServices.In] int branchType, [System.Runtime.InteropServices.In] int Coding, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object openStreamManager);
    }
}
