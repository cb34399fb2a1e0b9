/*
 * Declares managed views of COM interfaces so .NET code can call a native component through
 * runtime callable wrappers. Casting a COM object to one of these interfaces makes the runtime
 * call QueryInterface with that interface's Guid, so the Guids must not change. Interfaces with no
 * InterfaceType attribute default to dual, so calls bind through vtable slots after the IDispatch
 * methods, in declaration order, and their DispIds serve late binding. The stream-item, processor
 * and provider interfaces derive only from IUnknown. Strings cross as BSTRs, object results as
 * VARIANTs and byte arrays as SAFEARRAYs, while all behaviour lives in the native server.
 */
namespace EvleDex
{
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Interface ISecurityProperties
/// </summary>
[Guid("6DCB1778-107A-4EF6-A7A7-0B6181887639")]
[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
[ComImport()]
public interface ISecurityProperties
{
  /// <summary>
  /// Only a setter is declared, so managed code can push this value to the object but cannot read
  /// it back through this interface.
  /// </summary>
  int SecurityProperties
  {
    [param: In()]
    [DispId(1)]
    set;
  }
}

/// <summary>
/// Interface IStatistic
/// </summary>
[Guid("901D4FF0-EA06-483D-AFA5-141B05E55A94")]
[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
[ComImport()]
public interface IStatistic
{
  string Name
  {
    [return: MarshalAs(UnmanagedType.BStr)]
    [DispId(1)]
    get;
  }

  string Units
  {
    [return: MarshalAs(UnmanagedType.BStr)]
    [DispId(2)]
    get;
  }

  string Description
  {
    [return: MarshalAs(UnmanagedType.BStr)]
    [DispId(3)]
    get;
  }

  /// <summary>
  /// Without PreserveSig, each method here returns an HRESULT natively, and a failing HRESULT is
  /// raised as an exception in managed code.
  /// </summary>
  [DispId(4)]
  void Reset();

  [DispId(5)]
  void Refresh();

  EvleDex.StatisticTypeEnum StatisticType
  {
    [DispId(6)]
    get;
  }

  /// <summary>
  /// An object declared with UnmanagedType.Struct receives a native VARIANT, converted to whatever
  /// managed type the variant tag names. Callers must check or convert the runtime type rather than
  /// assume a particular numeric type, and this holds for Min through SnapshotArray as well.
  /// </summary>
  object SampleCount
  {
    [return: MarshalAs(UnmanagedType.Struct)]
    [DispId(7)]
    get;
  }

  object Min
  {
    [return: MarshalAs(UnmanagedType.Struct)]
    [DispId(8)]
    get;
  }

  object Max
  {
    [return: MarshalAs(UnmanagedType.Struct)]
    [DispId(9)]
    get;
  }

  object Avg
  {
    [return: MarshalAs(UnmanagedType.Struct)]
    [DispId(10)]
    get;
  }

  object Var
  {
    [return: MarshalAs(UnmanagedType.Struct)]
    [DispId(11)]
    get;
  }

  object StdDev
  {
    [return: MarshalAs(UnmanagedType.Struct)]
    [DispId(12)]
    get;
  }

  /// <summary>
  /// When the VARIANT carries a SAFEARRAY, the interop marshaler yields a managed System.Array, so
  /// the result is cast to an array type rather than a scalar.
  /// </summary>
  object CurrentArray
  {
    [return: MarshalAs(UnmanagedType.Struct)]
    [DispId(13)]
    get;
  }

  object SnapshotArray
  {
    [return: MarshalAs(UnmanagedType.Struct)]
    [DispId(14)]
    get;
  }
}

/// <summary>
/// Interface IStatistics
/// </summary>
[Guid("33AB0BB9-66DB-46A3-94A3-0E9398E010AD")]
[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
[ComImport()]
public interface IStatistics : System.Collections.IEnumerable
{
  /// <summary>
  /// DispId 0 together with FDefaultCollelem makes this indexer the default member, so late-bound
  /// clients can index the collection directly. Whether the first valid Index is zero or one is
  /// decided by the server.
  /// </summary>
  [DispId(0)]
  EvleDex.IStatistic this[[In] int Index]
  {
    [return: MarshalAs(UnmanagedType.Interface)]
    [TypeLibFunc(TypeLibFuncFlags.FDefaultCollelem)]
    [DispId(0)]
    get;
  }

  /// <summary>
  /// DispId -4 is DISPID_NEWENUM, so the native method returns an IEnumVARIANT. The named custom
  /// marshaler wraps that object as an IEnumerator, which lets foreach walk the collection. The new
  /// modifier restates the inherited member so that it takes its own vtable slot at this position.
  /// </summary>
  [return: MarshalAs(UnmanagedType.CustomMarshaler, 
    MarshalType="System.Runtime.InteropServices.CustomMarshalers." + 
    "EnumeratorToEnumVariantMarshaler, " + 
    "CustomMarshalers, Version=4.0.0.0, Culture=neutral, " + 
    "PublicKeyToken=b03f5f7f11d50a3a")]
  [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
  [DispId(-4)]
  new System.Collections.IEnumerator GetEnumerator();

  int Count
  {
    [DispId(1)]
    get;
  }
}

/// <summary>
/// Interface IStreamItem
/// </summary>
[Guid("7322DF24-58EF-4309-BF61-95EF57E107AA")]
[ComImport()]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IStreamItem
{
  /// <summary>
  /// Calls bind by vtable slot in the order the properties are declared, so reordering members
  /// breaks calls into the native object. The DispIds do not affect binding here.
  /// </summary>
  System.Guid CodingType
  {
    [DispId(1)]
    get;
  }

  /// <summary>
  /// A DateTime crosses as an OLE Automation DATE, which holds no time zone and is rounded to the
  /// millisecond when converted. IStreamItem3 offers tick-based readings of the same times.
  /// </summary>
  System.DateTime DeviceTime
  {
    [DispId(2)]
    get;
  }

  System.DateTime ArrivalTime
  {
    [DispId(3)]
    get;
  }

  uint Flags
  {
    [DispId(4)]
    get;
  }

  uint HierarchyLevel
  {
    [DispId(5)]
    get;
  }

  EvleDex.IBuffer Payload
  {
    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(6)]
    get;
  }
}

/// <summary>
/// Interface IStreamItem2
/// </summary>
[Guid("EE959C56-E4BD-4851-8D04-7D2BC5955788")]
[ComImport()]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IStreamItem2
{
  /// <summary>
  /// It carries DispId 2 even though it is the only member, and on an IUnknown-only interface that
  /// number plays no part in binding.
  /// </summary>
  System.DateTime ClientTime
  {
    [DispId(2)]
    get;
  }
}

/// <summary>
/// Interface IStreamItem3
/// </summary>
[Guid("2651DFA4-ADDD-4EFA-AED8-7C7AE808A257")]
[ComImport()]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IStreamItem3
{
  /// <summary>
  /// These are declared as plain methods rather than properties, so C# callers pass three out
  /// arguments. Dividing TimeInTicks by TicksPerMs gives milliseconds, for example 90000 / 90 =
  /// 1000 ms. DeviceTime must stay declared before ArrivalTime to keep the slot order.
  /// </summary>
  void get_DeviceTime(out long TimeInTicks, out uint TicksPerMs, out uint UncertaintyInTicks);

  void get_ArrivalTime(out long TimeInTicks, out uint TicksPerMs, out uint UncertaintyInTicks);
}

/// <summary>
/// Interface IStreamItem4
/// </summary>
[Guid("F47DD1A5-825F-40D4-9CDB-75611E8779D0")]
[ComImport()]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IStreamItem4
{
  /// <summary>
  /// This is the tick-based counterpart of IStreamItem2.ClientTime and uses the same three-part
  /// output as the IStreamItem3 methods.
  /// </summary>
  void get_ClientTime(out long TimeInTicks, out uint TicksPerMs, out uint UncertaintyInTicks);
}

/// <summary>
/// Interface IStreamItemProcessor
/// </summary>
[Guid("24B40380-032F-43E9-A5FE-1A4143753AD8")]
[ComImport()]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IStreamItemProcessor
{
  /// <summary>
  /// Every member takes the logical type Guid, so one processor can be asked about, fed and reset
  /// separately for each logical type.
  /// </summary>
  bool AcceptFrame([In] System.Guid LogicalType);

  void ProcessFrame([In] System.Guid LogicalType, [In] [MarshalAs(UnmanagedType.Interface)] EvleDex.IStreamItem pStreamItem);

  void Reset([In] System.Guid LogicalType);
}

/// <summary>
/// Interface IStreamItemProvider
/// </summary>
[Guid("2F6C2757-5EAA-436B-BF8D-F5C1C41932FF")]
[ComImport()]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IStreamItemProvider
{
  void SelectStream([In] [MarshalAs(UnmanagedType.Interface)] EvleDex.IDataStream pStream, [In] System.Guid LogicalType, [In] uint Index);

  void StartStreaming();

  void StopStreaming();

  void RequestKeyFrame();

  /// <summary>
  /// Both properties take vtable slots after the four methods above, in declaration order. Their
  /// DispIds do not apply because the interface derives only from IUnknown.
  /// </summary>
  [DispId(2)]
  IPlaybackController PlaybackController { get; set; }

  [DispId(3)]
  IStreamItemProcessor StreamItemProcessor { get; set; }
}

/// <summary>
/// Interface ITextOverlay
/// </summary>
[Guid("525181BD-A8D1-4368-ABC1-4428DD5FD698")]
[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
[ComImport()]
public interface ITextOverlay
{
  /// <summary>
  /// The getter and setter share DispId 1, as the propget and propput halves of a single COM
  /// property do.
  /// </summary>
  string Text
  {
    [return: MarshalAs(UnmanagedType.BStr)]
    [DispId(1)]
    get;
    [param: In()]
    [param: MarshalAs(UnmanagedType.BStr)]
    [DispId(1)]
    set;
  }
}

/// <summary>
/// Interface ITimeModel
/// </summary>
[Guid("D8EE1F9F-A1B5-4CBE-A14D-E7B453676900")]
[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
[ComImport()]
public interface ITimeModel
{
  EvleDex.ITimeModelSettings Settings
  {
    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(1)]
    get;
  }

  [DispId(2)]
  System.DateTime ComputeSystemTime([In] System.DateTime DeviceTime);

  [DispId(3)]
  System.DateTime ComputeDeviceTime([In] System.DateTime SystemTime);

  [DispId(4)]
  void InvalidateRevision();
}

/// <summary>
/// Interface ITimeModelSettings
/// </summary>
[Guid("234B00B0-1751-4CAC-B532-55B4996DDDA2")]
[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
[ComImport()]
public interface ITimeModelSettings
{
  System.DateTime DeviceTime
  {
    [DispId(1)]
    get;
    [param: In()]
    [DispId(1)]
    set;
  }

  System.DateTime SystemTime
  {
    [DispId(2)]
    get;
    [param: In()]
    [DispId(2)]
    set;
  }

  double Speed
  {
    [DispId(3)]
    get;
    [param: In()]
    [DispId(3)]
    set;
  }

  ulong Revision
  {
    [DispId(4)]
    get;
    [param: In()]
    [DispId(4)]
    set;
  }
}

/// <summary>
/// Interface ITimeline
/// </summary>
[Guid("B36A7101-84C5-48BC-9795-0E099B132EFD")]
[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
[ComImport()]
public interface ITimeline
{
  [DispId(6)]
  void GetRawData([In] int RawDataPointer, [In] int BufferSize);

  [DispId(7)]
  bool GetCell([In] int Row, [In] int Col);
}

/// <summary>
/// Interface ITimeline2
/// </summary>
[Guid("39863952-D306-4662-9A7A-3C1F63577EEB")]
[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
[ComImport()]
public interface ITimeline2 : ITimeline
{
  /// <summary>
  /// ComImport interfaces do not inherit vtable layout, so ITimeline2 must restate ITimeline's
  /// members first, in the same order and with the same DispIds. Only then does GetRawData2 land in
  /// the slot after them.
  /// </summary>
  [DispId(6)]
  new void GetRawData([In] int RawDataPointer, [In] int BufferSize);

  [DispId(7)]
  new bool GetCell([In] int Row, [In] int Col);

  /// <summary>
  /// The SAFEARRAY of VT_UI1 comes back as a managed byte array sized by the server. The caller
  /// therefore supplies no buffer or size, unlike GetRawData.
  /// </summary>
  [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)]
  [DispId(10)]
  byte[] GetRawData2();
}

/// <summary>
/// Interface ITrack
/// </summary>
[Guid("BE81A0FB-98D7-4EF1-A2C3-38BD420054C5")]
[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
[ComImport()]
public interface ITrack
{
  [return: MarshalAs(UnmanagedType.Interface)]
  [DispId(4)]
  EvleDex.IMediaSession GetMediaSession([In] [MarshalAs(UnmanagedType.Interface)] EvleDex.IPlaybackController pPlaybackController);
}

/// <summary>
/// Interface IVcaConfig
/// </summary>
[Guid("2617DAB4-5F4B-45D6-9A3A-4A7B0BAAC6FC")]
[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
[ComImport()]
public interface IVcaConfig
{
  [DispId(1)]
  uint ViprocId { get; }

  [DispId(2)]
  VcaDisplayModesEnum DisplayMode { get; set; }

  [DispId(3)]
  void AttachPlugin([In] uint ViprocId, [In] uint PluginID, [In] uint Mode, [In] [MarshalAs(UnmanagedType.BStr)] string Language);

  [DispId(4)]
  void UploadConfiguration();

  [DispId(5)]
  void DownloadConfiguration();

  [DispId(6)]
  VcaConfigData Configuration { get; set; }

  [DispId(7)]
  void SetConfigTags([In] [MarshalAs(UnmanagedType.Interface)] EvleDex.VcaConfigData pConfigTag);

  [DispId(8)]
  void Initialize();

  [DispId(9)]
  VcaConfigStateEnum State { get; set; }

  [return: MarshalAs(UnmanagedType.BStr)]
  [DispId(10)]
  string GetOption([In] [MarshalAs(UnmanagedType.BStr)] string Option);

  [DispId(11)]
  void SetOption([In] [MarshalAs(UnmanagedType.BStr)] string Option, [In] [MarshalAs(UnmanagedType.BStr)] string Value);

  [DispId(12)]
  void Uninitialize();
}

/// <summary>
/// Interface IVcaConfigData
/// </summary>
[Guid("39741F18-3DEC-4AA6-BB8A-583F56A9B52F")]
[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
[ComImport()]
public interface IVcaConfigData
{
  [DispId(2)]
  int BufferSize { get; }

  [DispId(3)]
  uint ID { get; }

  /// <summary>
  /// The declaration has no MarshalAs attribute, unlike NextTag, which spells out a SAFEARRAY of
  /// VT_UI1.
  /// </summary>
  [DispId(4)]
  byte[] FirstTag { get; }

  /// <summary>
  /// Both the Current argument and the result cross as byte SAFEARRAYs, so passing a tag in and
  /// getting the next one back allocates a fresh managed array on every call.
  /// </summary>
  [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)]
  [DispId(5)]
  byte[] NextTag([In] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)] byte[] Current);

  [return: MarshalAs(UnmanagedType.Interface)]
  [DispId(6)]
  EvleDex.VcaConfigData Clone();
}

/// <summary>
/// Interface IVideoEncoderConfiguration
/// </summary>
[Guid("FF4B0DDE-F80E-4370-948F-A8C507C40B6F")]
[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
[ComImport()]
public interface IVideoEncoderConfiguration
{
  string Token
  {
    [return: MarshalAs(UnmanagedType.BStr)]
    [DispId(1)]
    get;
  }

  string Name
  {
    [return: MarshalAs(UnmanagedType.BStr)]
    [DispId(2)]
    get;
  }

  EvleDex.CodingEnum Encoding
  {
    [DispId(3)]
    get;
  }

  EvleDex.VideoResolution Resolution
  {
    [DispId(4)]
    get;
  }

  double Quality
  {
    [DispId(5)]
    get;
  }

  EvleDex.VideoRateControl RateControl
  {
    [DispId(6)]
    get;
  }

  EvleDex.VideoCodecConfiguration Config
  {
    [DispId(7)]
    get;
  }

  EvleDex.IMulticastConfiguration Multicast
  {
    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(8)]
    get;
  }

  int SessionTimeout
  {
    [DispId(9)]
    get;
  }
}
}
