/*
 * Declares the managed side of a COM type library: three creatable COM classes, a set of dual
 * interfaces and the enumerations that travel through them. No member has a managed body, so each
 * call is forwarded by the runtime to the underlying COM object, with strings marshaled as BSTRs
 * and object arguments as IUnknown or interface pointers. The collection interfaces pair a COM
 * enumerator with an indexer and a count, and the runtime bridges that enumerator so foreach
 * works. Enum numbers must match the values the COM side sends and expects, so they cannot be
 * renumbered.
 */
namespace EvleDex
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    
    
    /// <summary>
    /// Because of ComImport and FCanCreate, `new DeviceProxyClass()` makes the runtime create the
    /// COM object whose class id is the Guid above. Its outgoing events are wired through the
    /// source interface named in ComSourceInterfaces. That string is a null-separated list that
    /// ends with a double null.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("2E02C436-11AA-48F8-A2B5-E332EB365725")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("EvleDex._IDeviceProxyEvents\0\0")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class DeviceProxyClass : IDeviceProxy, DeviceProxy, _IDeviceProxyEvents_Event
    {
        
        /// <summary>
        /// Sends UUID as a BSTR and returns the raw IUnknown as object. Casting the result to a
        /// managed COM interface makes the runtime call QueryInterface, and the cast throws
        /// InvalidCastException when the object does not support that interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.IUnknown)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object GetInterface([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.BStr)] string UUID);
        
        /// <summary>
        /// Like every member of this class, it is extern with InternalCall, so its work happens in
        /// the COM object. A failing HRESULT comes back as a COMException rather than as a return
        /// value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Disconnect();
        
        /// <summary>
        /// Its dispatch id is 15 even though it is declared before the properties numbered 3 to 14.
        /// The attribute fixes the dispatch id, not the declaration order, so late-bound callers
        /// reach the same method wherever it sits in the class.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AcknowledgeAlarm();

        /// <summary>
        /// These four events are extern as well. Adding a handler makes the runtime connect a sink
        /// for the source interface to the COM object, and the connection point holds that sink
        /// while handlers remain attached.
        /// </summary>
        public virtual extern event _IDeviceProxyEvents_ConnectionStateChangedEventHandler ConnectionStateChanged;
        public virtual extern event _IDeviceProxyEvents_DeviceEventReceivedEventHandler DeviceEventReceived;
        public virtual extern event _IDeviceProxyEvents_ConfigurationChangedEventHandler ConfigurationChanged;
        public virtual extern event _IDeviceProxyEvents_AlarmStateChangedEventHandler AlarmStateChanged;

        /// <summary>
        /// Only a getter is declared, so the info object can be read but not replaced from managed
        /// code.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern IDeviceInfo Info { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern ConnectResultEnum ConnectionState { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// This property is write-only because no getter is declared. A caller that needs the value
        /// again must keep its own copy. Its unit is defined by the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern int DefaultTimeout { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern IMediaDatabase MediaDatabase { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern VideoInputs VideoInputs { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern AudioInputs AudioInputs { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern Relays Relays { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern AlarmInputs AlarmInputs { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern AudioOutputs AudioOutputs { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern VideoOutputs VideoOutputs { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Typed as plain object, so callers cast it to the interface they need. As with
        /// GetInterface, that cast runs QueryInterface and fails with InvalidCastException when the
        /// interface is unsupported.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern object CommandProcessor { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern AlarmStateEnum AlarmState { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
    
    /// <summary>
    /// dseTransmitterReceiver (3) is numerically dseTransmitter | dseReceiver. The enum has no
    /// Flags attribute, though, so 3 is treated only as its own named member and ToString prints
    /// that single name.
    /// </summary>
    public enum DeviceSubtypeEnum
    {
        
        dseNone = 0,
        
        dseTransmitter = 1,
        
        dseReceiver = 2,
        
        dseTransmitterReceiver = 3,
        
        dseTranscoder = 4,
    }
    
    /// <summary>
    /// The numbers have gaps: for example 4, 11, 12, 18 and 20 are unused. Several names are
    /// aliases that share a value with an earlier member. Casting an unlisted number still
    /// succeeds, but the result has no name and Enum.IsDefined returns false for it.
    /// </summary>
    public enum DeviceTypeEnum
    {
        
        dteUnknown = 0,
        
        dteVIPX1 = 1,
        
        dteVIPX2 = 2,
        
        dteVIPXD = 3,
        
        dteVideoJetX10 = 5,
        
        dteVideoJetX20 = 6,
        
        dteVideoJetX40 = 7,
        
        dteVideoJetX40SN = 8,
        
        dteVideoJetX10SN = 9,
        
        dteVideoJetX20SN = 10,
        
        dteDinionIP = 13,
        
        dteG4AutoDomeIP = 14,
        
        dteVIP1600 = 15,
        
        dteVIPX2E = 16,
        
        dteFlexiDomeIP = 17,
        
        dteVIP1600XF = 19,
        
        /// <summary>
        /// Alias of dteVIP1600XF, so both names are 19. A switch cannot have separate cases for
        /// them, and Enum.ToString on 19 returns one of the two names without specifying which.
        /// </summary>
        dteVIP1600XFMD = dteVIP1600XF,
        
        dteVIP1600XFM4 = 21,
        
        dteAutoDomeEasy = 22,
        
        dteVideoJetX20VCA = 23,
        
        dteExtremeSeriesIP = 25,
        
        dteNBC225P = 26,
        
        dteVIPX1600M2 = 27,
        
        dteVideoJetX20SNVCA = 28,
        
        dteVIPX1XF = 30,
        
        dteNBC225W = 31,
        
        dteNBC255P = 32,
        
        dteNBC255W = 33,
        
        dteAutoDomeEasy2IVA = 35,
        
        dteAutoDomeEasy2 = 36,
        
        dteVIPX1XFE = 37,
        
        dteVJTX20XFE = 38,
        
        dteVJTX40XFE = 39,
        
        dteVIPX1XFW = 40,
        
        dteVG5AutoDome700QT = 41,
        
        dteNDx4xxP = 42,
        
        dteNDx4xxPIVA = 43,
        
        dteNBx4xxP = 44,
        
        dteNBx4xxPIVA = 45,
        
        dteVG4AutoDome = 46,
        
        dteNDC225P = 47,
        
        dteNDC255P = 48,
        
        dteVOT320V = 50,
        
        dteNDC274Px = 53,
        
        /// <summary>
        /// Shares 53 with dteNDC274Px. The same pairing repeats for the next three members, so each
        /// number from 53 to 56 carries two names (for example 54 is both dteNDC284PT and
        /// dteNBx4xxPSDIVA).
        /// </summary>
        dteNBx4xxPSD = dteNDC274Px,
        
        dteNDC284PT = 54,
        
        dteNBx4xxPSDIVA = dteNDC284PT,
        
        dteNTC265PI = 55,
        
        dteNDx4xxPSD = dteNTC265PI,
        
        dteNDN265PIO = 56,
        
        dteNDx4xxPSDIVA = dteNDN265PIO,
        
        dteNBN921P = 57,
        
        dteNDN822x = 58,
        
        dteNDN921P = 59,
        
        dteNBC265W = 60,
        
        dteNDC265P = 61,
        
        dteNBC265P = 62,
        
        dteNDC225PI = 63,
        
        dteNTC255PI = 64,
        
        dteAutoDomeEasy2HDIVA = 65,
        
        /// <summary>
        /// Shares 65 with dteAutoDomeEasy2HDIVA. Code that branches on the value cannot tell the
        /// two names apart.
        /// </summary>
        dteAutoDomeJuniorHDIVA = dteAutoDomeEasy2HDIVA,
        
        dteAutoDomeEasy2HD = 66,
        
        dteAutoDomeJuniorHD = dteAutoDomeEasy2HD,
        
        /// <summary>
        /// Resolves to 66, like dteAutoDomeEasy2HD and dteAutoDomeJuniorHD, so 66 carries three
        /// names.
        /// </summary>
        dteAutoDomeJuniorHDIVAFixed = dteAutoDomeEasy2HD,
        
        dteEX30IR = 67,
        
        dteVG5AutoDomeHD = 69,
        
        dteEX65 = 70,
        
        dteNBN832VxP = 71,
        
        dteNDN832V0xxP = 72,
        
        dteVIPXDHD = 73,
        
        dteVG5AutoDome800HD = 74,
        
        dteDinionNERL2 = 75,
        
        dteMICxxx = 76,
        
        dteVG5AutoDome836 = 77,
        
        dteVJTXTCXF = 78,
        
        dteNBN932V = 79,
        
        dteNDN932V = 80,
        
        dteVG5AutoDome7xx = 82,
        
        dteVideoJetDecoder7000 = 84,
        
        dteVIPX16XFE = 85,
        
        dteNBN733 = 86,
        
        dteNDN733V = 87,
        
        dteNIN832V = 88,
        
        dteNIN932V = 89,
        
        dteNIN733V = 90,
        
        dteNUC10002 = 91,
        
        dteNUC10012 = 92,
        
        dteNUC10022 = 93,
        
        dteNUC10051 = 94,
        
        dteNPC10002F2 = 95,
        
        dteNPC10012F2 = 96,
        
        dteNPC10012F2W = 97,
        
        dteNIN20022V3 = 98,
        
        dteNII20022V3 = 99,
        
        dteNDN20022V3 = 100,
        
        dteNDI20022V3 = 101,
        
        dteNTI20022V3 = 102,
        
        dteNIN20052V3 = 103,
        
        dteNDN20052V3 = 104,
        
        dteNAI70022AAA = 105,
        
        dteNCN50022F1 = 106,
        
        dteVJTXDXF = 108,
        
        dteDinion5000HD = 109,
        
        dteDinion4000HD = 110,
        
        dteVideoJetMulti7000 = 111,
        
        dteDinionStarlight8000 = 113,
        
        dteMIC7230 = 114,
        
        dteEX65HD = 115,
        
        dteDinionUltra8000 = 116,
        
        dteIPMicro2000L = 117,
        
        dteVideoJetConnect7000 = 118,
        
        dteDinion5000MP = 120,
        
        dteFlexiDomeIndoor4000HD = 121,
        
        dteFlexiDomeIndoor4000IR = 122,
        
        dteFlexiDomeOutdoor4000HD = 123,
        
        dteFlexiDomeOutdoor4000IR = 124,
        
        dteIPBullet4000HD = 125,
        
        dteFlexiDomeIndoor5000IR = 126,
        
        dteFlexiDomeOutdoor5000IR = 127,
        
        dteAutoDomeIP4000HD = 128,
        
        dteDinionIPBullet3000HD = 129,
        
        dteDinionIPBullet4000HD = 130,
        
        dteDinionIPBullet5000HD = 131,
        
        dteDinionIPBullet5000MP = 132,
        
        dteFlexiDomePanorama180Deg7000 = 133,
        
        dteFlexiDomePanorama360Deg7000 = 134,
        
        dteAutoDomeIP5000HD = 136,
        
        dteAutoDomeIP5000IR = 137,
        
        dteFlexiDomePanorama5000Indoor = 139,
        
        dteDinionUltra8000x = 140,
        
        dteFlexiDomePanorama5000Vandal = 141,
        
        dteFlexiDomePanorama5000MSI = 142,
        
        dteVideoJetDecoder8000 = 144,
        
        dteDinionStarlight6000 = 145,
        
        /// <summary>
        /// Equals dteDinionStarlight6000, so both names are 145. The next two alias pairs work the
        /// same way, at 148 and 150.
        /// </summary>
        dteDinionStarlight7000 = dteDinionStarlight6000,
        
        dteFlexiDomeStarlight6000 = 148,
        
        dteFlexiDomeStarlight7000 = dteFlexiDomeStarlight6000,
        
        dteFCS8000VFDB = 149,
        
        dteFlexiDome4000XX = 150,
        
        dteFlexiDome5000XX = dteFlexiDome4000XX,
        
        /// <summary>
        /// Numbering jumps from 150 to 248 here. Every number in between is undefined, and those
        /// values print as plain numbers.
        /// </summary>
        dte1200SeriesStorageSystem = 248,
        
        dte1400SeriesStorageSystem = 249,
        
        dteBSG = 251,
        
        dteSM = 252,
        
        dteMonitorWall = 254,
        
        dteNVR = 257,
        
        dteVideoJet8000 = 258,
        
        dteVIP10 = 259,
        
        dteVIP1000 = 260,
        
        dteVideoJet110 = 264,
        
        dteVideoJet1000 = 265,
        
        dteVideoJet100 = 266,
        
        dteVideoJet10 = 267,
        
        dteVideoJet8008 = 268,
        
        dteVideoJet8004 = 269,
        
        dteDivar2 = 528,
        
        dteDiBos8 = 768,
        
        dteBRS = 769,
        
        dteDivarIPBVMS = 784,
        
        dteDivarXF = 1536,
        
        dteDivar700 = 1537,
        
        dteDivar400 = 1538,
        
        dteDivar600 = 1539,
        
        dteDVR3000 = 1540,
        
        dteDVR5000 = 1541,
        
        dteDivarMR = 1792,
        
        dteDDH3000 = 2048,
        
        dteDRH5000 = 2049,
        
        dteDDN2000 = 2050,
        
        dteDDN3000 = 2051,
        
        dteDRN5000 = 2052,
        
        /// <summary>
        /// At 2304 this is the largest value. The enum's underlying type is int, so every listed
        /// value fits without overflow.
        /// </summary>
        dteThLine = 2304,
    }
    
    /// <summary>
    /// This creatable COM class has no ComSourceInterfaces entry, so unlike the device proxy and
    /// playback controller it raises no events. It exposes only two methods and two read-write
    /// integer properties.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("BC0747F6-8834-4614-AEFD-50A19975E090")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class DiagnosticLogClass : IDiagnosticLog, DiagnosticLog
    {
        
        /// <summary>
        /// Filename crosses as a BSTR and Size as a 32-bit int. The unit of Size, and what happens
        /// when the limit is reached, are decided inside the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetLogFilenameAndSize([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.BStr)] string Filename, [System.Runtime.InteropServices.InAttribute()] int Size);
        
        /// <summary>
        /// All four text arguments are marshaled as BSTRs and LogLevel as int. Because the order is
        /// fixed by the COM signature, swapping two string arguments still compiles but sends them
        /// to the wrong parameters.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void LogMessage([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.BStr)] string ClassName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.BStr)] string FunctionName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.BStr)] string Type, [System.Runtime.InteropServices.InAttribute()] int LogLevel, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.BStr)] string Message);

        /// <summary>
        /// The getter and setter each cross into COM, so a read returns whatever the COM object
        /// currently holds.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern int LoggingLevel { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// A separate int from LoggingLevel. No bit meanings are declared here, so its values are
        /// interpreted entirely by the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern int LoggingMask { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
    }
    
    /// <summary>
    /// Starts at 1 and has no zero member. default(DiscoveryModeEnum), an unassigned field and a
    /// zeroed struct all hold 0, which matches neither name.
    /// </summary>
    public enum DiscoveryModeEnum
    {
        
        dmeCrossSubnet = 1,
        
        dmeWithinSubnet = 2,
    }
    
    /// <summary>
    /// Zero is eoeFullyOrdered, so an unset value of this type means full ordering.
    /// </summary>
    public enum EventOrderingEnum
    {
        
        eoeFullyOrdered = 0,
        
        eoePartiallyOrdered = 1,
        
        eoeUnordered = 2,
    }
    
    /// <summary>
    /// Numbers 18 and 19 are skipped between eteRemoteAlarmRecording and eteContactTrigger. A value
    /// in that gap casts without error, but it has no name and ToString prints the number.
    /// </summary>
    public enum EventTypeEnum
    {
        
        eteNone = 0,
        
        eteContact = 1,
        
        eteRelay = 2,
        
        eteVideoSignal = 3,
        
        eteMotion = 4,
        
        eteSystem = 5,
        
        eteVideoRecorded = 6,
        
        eteAudioRecorded = 7,
        
        eteVideoLoss = 8,
        
        eteProtected = 9,
        
        eteOffline = 10,
        
        eteBookmark = 11,
        
        eteRemoteAlarm = 12,
        
        etePreAlarmRecording = 13,
        
        eteAlarmRecording = 14,
        
        eteMotionRecording = 15,
        
        eteVideoLossRecording = 16,
        
        eteRemoteAlarmRecording = 17,
        
        eteContactTrigger = 20,
        
        eteMotionTrigger = 21,
        
        eteTextTrigger = 22,
        
        eteText = 23,
        
        eteRestricted = 24,
    }
    
    /// <summary>
    /// Creatable COM class that exposes IPlaybackController plus the two events of its source
    /// interface. Every member is extern, so the playback position lives in the COM object and is
    /// read back through GetCurrentDisplayTime.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("EvleDex._IPlaybackControllerEvents\0\0")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("8C6FCC77-E1DD-40D8-81C9-BBE4121AF72A")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class ExportPlaybackControllerClass : IPlaybackController, ExportPlaybackController, _IPlaybackControllerEvents_Event
    {
        
        /// <summary>
        /// Rate is a plain int passed unchanged to COM. Its scale is defined by the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Play([System.Runtime.InteropServices.InAttribute()] int Rate);
        
        /// <summary>
        /// pSeekTime is marshaled as an interface pointer, so the caller passes a Time64 COM
        /// object, not a value. A null argument is sent as a null pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Seek([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] Time64 pSeekTime);
        
        /// <summary>
        /// Takes the same argument and marshaling as Seek. It differs only in reaching the COM
        /// method with dispatch id 3 instead of 2.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SeekIFrame([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] Time64 pSeekTime);
        
        /// <summary>
        /// The stream goes across as an interface pointer and Frames as an int, both unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Step([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] IDataStream pDataStream, [System.Runtime.InteropServices.InAttribute()] int Frames);
        
        /// <summary>
        /// Returns the time as a Time64 COM object, reached through an interface pointer. The
        /// caller therefore holds a reference to a COM object, which Marshal.ReleaseComObject can
        /// release early.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Time64 GetCurrentDisplayTime();

        /// <summary>
        /// Subscribing to PlaybackTime or PlaybackSpeed connects a sink to the source interface
        /// named in this class's ComSourceInterfaces attribute.
        /// </summary>
        public virtual extern event _IPlaybackControllerEvents_PlaybackTimeEventHandler PlaybackTime;
        public virtual extern event _IPlaybackControllerEvents_PlaybackSpeedEventHandler PlaybackSpeed;

        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern bool SmoothReverseEnabled { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern string Name { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// This property is read-only, so the sessions collection object is obtained from the COM
        /// object but cannot be replaced.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern IMediaSessions MediaSessions { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Read-write int. Any range check happens in the COM object, so an out-of-range value
        /// surfaces as a COMException.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern int OverlapIndex { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
    }
    
    /// <summary>
    /// fteUnknown is 0, so a default or unset frame type reads as unknown rather than as either
    /// frame kind.
    /// </summary>
    public enum FrameTypeEnum
    {
        
        fteUnknown = 0,
        
        fteKeyFrame = 1,
        
        fteNonKeyFrame = 2,
    }
    
    /// <summary>
    /// No InterfaceType attribute is given, so the runtime treats this interface as dual and binds
    /// early-bound calls by vtable slot in declaration order. Reordering, inserting or removing
    /// members would route calls to the wrong COM method even though the dispatch ids stay the
    /// same. The same rule holds for every interface that follows.
    /// </summary>
    [Guid("62B8080F-96C4-48ED-8DC0-CB88940A1143")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    [ComImport()]
    public interface IAlarmInput
    {
        
        /// <summary>
        /// State is read through this method and written through SetState rather than through one
        /// property.
        /// </summary>
        [DispId(1)]
        bool GetState();

        [DispId(2)]
        string Name { get; }

        [DispId(3)]
        bool IsControllable { get; }
        
        /// <summary>
        /// Declared after the Name and IsControllable getters, so it occupies the fourth slot after
        /// IDispatch.
        /// </summary>
        [DispId(4)]
        void SetState([System.Runtime.InteropServices.InAttribute()] bool State);
    }
    
    /// <summary>
    /// Collection interface: foreach calls GetEnumerator, the indexer fetches one item, and Count
    /// gives the size.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    [Guid("0255D089-C192-4C65-BD79-D1E46CCD1666")]
    [ComImport()]
    public interface IAlarmInputs : System.Collections.IEnumerable
    {
        /// <summary>
        /// Dispatch id -4 is the standard COM id for an enumerator. The custom marshaler wraps the
        /// returned IEnumVARIANT as an IEnumerator. The new modifier hides
        /// IEnumerable.GetEnumerator, so foreach binds to this COM-backed version. FRestricted
        /// keeps the member out of user-facing browsers.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// Dispatch id 0 makes this the default member. Index is marshaled as a VARIANT, so any
        /// value the COM side accepts can be passed.
        /// </summary>
        [DispId(0)]
        IAlarmInput this[[In] object Index] { get; }

        [DispId(1)]
        int Count { get; }
    }
    
    /// <summary>
    /// Holds a single read-write bool property in the first slot after IDispatch. Its setter
    /// argument is marked In, so it is passed in only.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    [Guid("0EA74D69-2C86-4CF0-BD8E-1238EE25CCD6")]
    [ComImport()]
    public interface IAllowAdditionsInt
    {
        
        [DispId(1)]
        bool AllowAdditions { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.InAttribute()] set; }
    }
    
    /// <summary>
    /// Unlike the other collection interfaces here, it declares only the enumerator, with no
    /// indexer or Count, so items are reached only by iterating.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    [Guid("0596C9C3-AB96-439A-8450-BEB215ADCFB9")]
    [ComImport()]
    public interface IAudioInputs : System.Collections.IEnumerable
    {
        /// <summary>
        /// Uses the same enumerator marshaling as IAlarmInputs.GetEnumerator.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
    }
    
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    [Guid("F7B5762C-646E-4725-99D4-9FFD39E4E17C")]
    [ComImport()]
    public interface IAudioOutput
    {
        
        /// <summary>
        /// pStream is sent as a bare IUnknown, so any COM object can be passed and type checking is
        /// left to the COM side.
        /// </summary>
        [DispId(1)]
        void SetStream([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.IUnknown)] object pStream);

        [DispId(2)]
        string Name { get; }
    }
    
    /// <summary>
    /// Separate interface that carries only ConnectionState. Casting a COM object to it runs
    /// QueryInterface and throws InvalidCastException when the object does not implement it.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    [Guid("ECA5BF1B-6671-4C58-8C0B-524FBF8AE1C8")]
    [ComImport()]
    public interface IAudioOutput2
    {
        
        [DispId(1)]
        ConnectResultEnum ConnectionState { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
    
    /// <summary>
    /// Collection of IAudioOutput items, with the same enumerator, default indexer and Count
    /// pattern as IAlarmInputs.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    [Guid("91775C1F-BA7B-4CEB-98F5-128D95BAA335")]
    [ComImport()]
    public interface IAudioOutputs : System.Collections.IEnumerable
    {
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();

        [DispId(0)]
        IAudioOutput this[[In] object Index] { get; }

        [DispId(1)]
        int Count { get; }
    }
    
    /// <summary>
    /// Streams are attached and detached as IUnknown objects. RemoveStream receives the object to
    /// detach.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    [Guid("2CFC7171-05CA-4EC7-8D4D-D8AF0470BCB0")]
    [ComImport()]
    public interface IAudioReceiver
    {
        
        [DispId(1)]
        void AddStream([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.IUnknown)] object pDataStream);
        
        [DispId(2)]
        void RemoveStream([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.IUnknown)] object pDataStream);
    }
    
    /// <summary>
    /// Devices and inputs are addressed by an int Index. DeviceCount and InputCount give the counts
    /// to loop over, and each name is fetched per index.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    [Guid("0FC81304-D288-45F8-B392-F131DEE688FB")]
    [ComImport()]
    public interface IAudioSource
    {

        [DispId(1)]
        object Stream { get; }
        
        /// <summary>
        /// Index crosses unchanged as an int, and its valid range is checked inside the COM object.
        /// </summary>
        [DispId(2)]
        void SelectDevice([System.Runtime.InteropServices.InAttribute()] int Index);
        
        [DispId(3)]
        void EnableInput([System.Runtime.InteropServices.InAttribute()] int Index, [System.Runtime.InteropServices.InAttribute()] bool EnableFlag);

        [DispId(4)]
        int DeviceCount { get; }

        /// <summary>
        /// An indexed property written as a method, because C# cannot declare a named property that
        /// takes parameters. SpecialName marks it as an accessor, and the BSTR result is converted
        /// to a string.
        /// </summary>
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.SpecialName]
        string get_DeviceName([In] int Index);

        [DispId(6)]
        int InputCount { get; }
        
        /// <summary>
        /// Same shape as get_DeviceName but without SpecialName, so C# callers invoke it as an
        /// ordinary method.
        /// </summary>
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_InputName([System.Runtime.InteropServices.InAttribute()] int Index);
    }
    
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    [Guid("2CD66B9E-2715-4827-9920-17A91B3ECC86")]
    [ComImport()]
    public interface IAuthenticationCheckConfig
    {
        
        /// <summary>
        /// Both the start time and the certificate cross as interface pointers, so each must be an
        /// existing COM object.
        /// </summary>
        [DispId(1)]
        void AddCertificate([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] Time64 pStartTime, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] Certificate pCertificate);
    }
    
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    [Guid("38CD65C6-C487-4992-89AF-E2FB95A5EA14")]
    [ComImport()]
    public interface IAuthenticationConfig
    {
        
        /// <summary>
        /// Read-write property in the first slot. Its setter argument is marked In, so the value is
        /// passed in only.
        /// </summary>
        [DispId(1)]
        AuthenticityEnum AuthenticationThreshold { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.InAttribute()] set; }
    }
    
    /// <summary>
    /// Its only member has dispatch id 3, yet as the first declared member it takes the first slot
    /// after IDispatch. Early-bound calls use that slot, while late-bound calls use id 3.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    [Guid("8D98C371-2997-403B-9BF3-5868B8314906")]
    [ComImport()]
    public interface IAuxCommand
    {
        
        [DispId(3)]
        void Activate([System.Runtime.InteropServices.InAttribute()] bool OnOffFlag);
    }
    
    /// <summary>
    /// Collection of IAuxCommand items, with the same enumerator, default indexer and Count pattern
    /// as IAlarmInputs.
    /// </summary>
    [Guid("180224A0-5D5E-4F3A-A7F8-B737FC7C363C")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    [ComImport()]
    public interface IAuxCommands : System.Collections.IEnumerable
    {
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();

        [DispId(0)]
        IAuxCommand this[[In] object Index] { get; }

        [DispId(1)]
        int Count { get; }
    }
    
    /// <summary>
    /// FNonExtensible marks the dispatch interface as fixed. Late-bound calls to names not
    /// described here are not added at run time and fail.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
    [Guid("AD09BCA6-4DC1-451B-A342-F82C84D4D65C")]
    [ComImport()]
    public interface IBVIPAuxCommand
    {
        
        /// <summary>
        /// Write-only values are set through methods named like setters: Code goes as an int and
        /// Description as a BSTR.
        /// </summary>
        [DispId(1)]
        void set_Code([System.Runtime.InteropServices.InAttribute()] int Code);
        
        [DispId(2)]
        void set_Description([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.BStr)] string Description);
        
        /// <summary>
        /// videoInput is passed by reference, so the runtime sends a pointer to the caller's byte.
        /// Any value the COM method writes there is visible in that variable after the call.
        /// </summary>
        [DispId(3)]
        void Init([System.Runtime.InteropServices.InAttribute()] ref byte videoInput);
    }
    
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    [Guid("A303C9A9-3793-4462-BFB1-F691A29EC4B7")]
    [ComImport()]
    public interface IBVIPCameraController
    {
        
        /// <summary>
        /// Names the command by an int Code plus an on/off flag. IAuxCommand.Activate, by contrast,
        /// acts on one command object taken from a collection.
        /// </summary>
        [DispId(1)]
        void ActivateAuxCommand([System.Runtime.InteropServices.InAttribute()] int Code, [System.Runtime.InteropServices.InAttribute()] bool OnOffFlag);
    }
    
    [Guid("652F8336-D139-4D8A-BE46-67C0280BF319")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
    [ComImport()]
    public interface IBVIPDataStreamEventsHelper
    {
        
        /// <summary>
        /// Takes no arguments and returns nothing, so its only visible outcome is success or a
        /// COMException.
        /// </summary>
        [DispId(1)]
        void Cleanup();
    }
}
