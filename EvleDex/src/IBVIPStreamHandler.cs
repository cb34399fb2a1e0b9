/*
 * Declares the managed view of a native COM dual interface for setting up and controlling video
 * streams. Render, Render2 and Render4 take one, two or four cameo objects with a URL, a stream id
 * and flag words, and return a uint. Every other member except GetVersion and InitBackground takes
 * a uint TransactionID as its first argument. No logic runs here: the runtime forwards each call
 * to the native object, so member order, parameter types and DispIds must stay in step with the
 * native definition.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EvleDex
{
  /// <summary>
  /// The Guid is the interface id the runtime passes to QueryInterface when a COM object is cast to
  /// this type, and a mismatch makes that cast throw InvalidCastException. FDual lets callers bind
  /// either through the vtable, whose slots a ComImport interface takes from declaration order, or
  /// through IDispatch by the DispIds 1 to 58. Inserting, removing or reordering a member therefore
  /// shifts every later slot.
  /// </summary>
  [Guid ("C04A3E81-1BED-4BEA-B73C-82273338C936")]
  [TypeLibType (TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
  [ComImport]
  public interface IBVIPStreamHandler
  {
    /// <summary>
    /// PreserveSig is not set, so a failing HRESULT from any member is thrown as an exception
    /// rather than returned. Members with a return type receive the native out-retval value.
    /// </summary>
    [DispId (1)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    uint GetVersion();

    [DispId (2)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    void Disconnect (
      [In] uint TransactionID);

    /// <summary>
    /// cameo crosses as a raw IUnknown pointer rather than inside a VARIANT. URL crosses as a BSTR
    /// that the marshaller allocates before the call and frees after it. The remaining arguments
    /// pass unchanged as 32-bit values.
    /// </summary>
    [DispId (3)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    uint Render (
      [MarshalAs (UnmanagedType.IUnknown), In] object cameo,
      [MarshalAs (UnmanagedType.BStr), In] string URL,
      [In] uint StreamId,
      [In] uint connectFlags,
      [In] uint receiveChannels,
      [In] uint Flags);

    [DispId (4)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    uint GetSessionId(
      [In] uint TransactionID);

    [DispId (5)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    void SetOverlayMode (
      [In] uint TransactionID,
      [In] int OverlayMode);

    [DispId (6)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    void SetVolume (
      [In] uint TransactionID,
      [In] uint volumeInPercent);

    [DispId (7)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    uint GetConnectionState(
      [In] uint TransactionID);

    /// <summary>
    /// Filename travels as a BSTR. The size limit and file count are unsigned 32-bit values, so 0
    /// is the smallest value they can hold and no negative sentinel can be passed.
    /// </summary>
    [DispId (8)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    void StartRecording (
      [In] uint TransactionID,
      [MarshalAs (UnmanagedType.BStr), In] string Filename,
      [In] uint mediaFileFormat,
      [In] uint FileSizeLimitKB,
      [In] uint MaximumNumberOfFiles);

    [DispId (9)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    void StopRecording (
      [In] uint TransactionID);

    /// <summary>
    /// The slice and seek times are unsigned, but localTimeOffsetS and PlaybackRate are signed int,
    /// so only these two can carry negative values. For example, an offset of -3600 crosses intact,
    /// while the same number cast into one of the uint time fields would arrive as 4294963696.
    /// </summary>
    [DispId (10)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    void SeekAndPlay (
      [In] uint TransactionID,
      [In] uint localSliceStartTimeS,
      [In] uint localSliceEndTimeS,
      [In] uint localSeekTimeS,
      [In] uint localSeekTimeMs,
      [In] int localTimeOffsetS,
      [In] int PlaybackRate);

    [DispId (11)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    void Play (
      [In] uint TransactionID,
      [In] int PlaybackRate);

    /// <summary>
    /// The bool result has no MarshalAs attribute, so the runtime applies its default COM mapping
    /// for bool, VARIANT_BOOL.
    /// </summary>
    [DispId (12)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    bool CaptureSingleFrame (
      [In] uint TransactionID,
      [MarshalAs (UnmanagedType.BStr), In] string Filename);

    [DispId (13)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    void DownloadVcaConfig (
      [In] uint TransactionID);

    [DispId (14)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    void UploadVcaConfig (
      [In] uint TransactionID);

    [DispId (15)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    void ConfigureVca (
      [In] uint TransactionID,
      [In] uint DisplayMode,
      [In] uint ViprocId,
      [In] uint PluginID,
      [In] uint Mode,
      [MarshalAs (UnmanagedType.BStr), In] string Language);

    [DispId (16)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    uint GetViprocId(
      [In] uint TransactionID);

    [DispId (17)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    uint GetVcaConfigState(
      [In] uint TransactionID);

    /// <summary>
    /// The marshaller copies the returned BSTR into a managed string and frees the native copy.
    /// Option and the Value argument of SetOption travel as input BSTRs in the same way.
    /// </summary>
    [DispId (18)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    [return: MarshalAs (UnmanagedType.BStr)]
    string GetOption (
      [In] uint TransactionID,
      [MarshalAs (UnmanagedType.BStr), In] string Option);

    [DispId (19)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    void SetOption (
      [In] uint TransactionID,
      [MarshalAs (UnmanagedType.BStr), In] string Option,
      [MarshalAs (UnmanagedType.BStr), In] string Value);

    /// <summary>
    /// fullScreen is sent as a 16-bit VARIANT_BOOL, with true sent as -1 and false as 0, the same
    /// as every parameter marked this way.
    /// </summary>
    [DispId (20)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    void SetFullScreenMode (
      [In] uint TransactionID,
      [In] [MarshalAs (UnmanagedType.VariantBool)] bool fullScreen);

    [DispId (21)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    void SetController (
      [In] uint TransactionID,
      [MarshalAs (UnmanagedType.BStr), In] string ModelName,
      [MarshalAs (UnmanagedType.BStr), In] string XmlConfig,
      [In] int ComPortNumber);

    [DispId (22)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    bool GetIsControllable(
      [In] uint TransactionID);

    [DispId (23)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    void PTZIF (
      [In] uint TransactionID,
      [In] int PanSpeed,
      [In] int TiltSpeed,
      [In] int ZoomSpeed,
      [In] int irisSpeed,
      [In] int focusSpeed);

    [DispId (24)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    void GotoPreset (
      [In] uint TransactionID,
      [In] int Preset);

    [DispId (25)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    void SetPreset (
      [In] uint TransactionID,
      [In] int Preset);

    [DispId (26)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    void SendCommand (
      [In] uint TransactionID,
      [In] int Command,
      [In] int FunctionCode);

    /// <summary>
    /// Both times come back through out parameters rather than a return value. If the call throws,
    /// neither value can be used.
    /// </summary>
    [DispId (27)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    void GetVideoFrameSEITime (
      [In] uint TransactionID,
      out uint localTimeS,
      out uint localTimeMs);

    /// <summary>
    /// wParam and lParam are declared as 64-bit ulong, so their width stays the same whatever the
    /// bitness of the process. Message stays 32-bit.
    /// </summary>
    [DispId (28)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    void PostWindowMessage (
      [In] uint TransactionID,
      [In] uint Message,
      [In] ulong wParam,
      [In] ulong lParam);

    [DispId (29)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    uint GetViewType(
      [In] uint TransactionID);

    /// <summary>
    /// X, Y and S are each read by a separate call returning one double, but are written together
    /// through SetXYS. The PTS group below is split the same way.
    /// </summary>
    [DispId (30)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    double GetXYS_X(
      [In] uint TransactionID);

    [DispId (31)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    double GetXYS_Y(
      [In] uint TransactionID);

    [DispId (32)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    double GetXYS_S(
      [In] uint TransactionID);

    [DispId (33)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    void SetXYS (
      [In] uint TransactionID,
      [In] double xCenter,
      [In] double yCenter,
      [In] double Scale);

    [DispId (34)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    double GetPTS_P(
      [In] uint TransactionID);

    [DispId (35)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    double GetPTS_T(
      [In] uint TransactionID);

    [DispId (36)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    double GetPTS_S(
      [In] uint TransactionID);

    [DispId (37)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    void SetPTS (
      [In] uint TransactionID,
      [In] double Pan,
      [In] double Tilt,
      [In] double Scale);

    [DispId (38)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    uint GetDewarpingMode(
      [In] uint TransactionID);

    [DispId (39)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    void SetDewarpingMode (
      [In] uint TransactionID,
      [In] uint Mode);

    [DispId (40)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    void SetView (
      [In] uint TransactionID,
      [In] double X,
      [In] double Y,
      [In] double width,
      [In] double height);

    /// <summary>
    /// Render2 and Render4 repeat Render's trailing parameters after two or four cameo arguments,
    /// and each cameo crosses as its own IUnknown pointer.
    /// </summary>
    [DispId (41)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    uint Render2 (
      [MarshalAs (UnmanagedType.IUnknown), In] object cameo1,
      [MarshalAs (UnmanagedType.IUnknown), In] object cameo2,
      [MarshalAs (UnmanagedType.BStr), In] string URL,
      [In] uint StreamId,
      [In] uint connectFlags,
      [In] uint receiveChannels,
      [In] uint Flags);

    [DispId (42)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    uint Render4 (
      [MarshalAs (UnmanagedType.IUnknown), In] object cameo1,
      [MarshalAs (UnmanagedType.IUnknown), In] object cameo2,
      [MarshalAs (UnmanagedType.IUnknown), In] object cameo3,
      [MarshalAs (UnmanagedType.IUnknown), In] object cameo4,
      [MarshalAs (UnmanagedType.BStr), In] string URL,
      [In] uint StreamId,
      [In] uint connectFlags,
      [In] uint receiveChannels,
      [In] uint Flags);

    /// <summary>
    /// Each _i member from here through SetView_i matches the signature of its unsuffixed
    /// counterpart, with oneBasedCameoIndex inserted right after TransactionID. As the parameter
    /// name states, the index starts at 1, not 0.
    /// </summary>
    [DispId (43)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    void SetFullScreenMode_i (
      [In] uint TransactionID,
      [In] uint oneBasedCameoIndex,
      [In] [MarshalAs (UnmanagedType.VariantBool)] bool fullScreen);

    [DispId (44)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    double GetXYS_X_i(
      [In] uint TransactionID,
      [In] uint oneBasedCameoIndex);

    [DispId (45)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    double GetXYS_Y_i(
      [In] uint TransactionID,
      [In] uint oneBasedCameoIndex);

    [DispId (46)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    double GetXYS_S_i(
      [In] uint TransactionID,
      [In] uint oneBasedCameoIndex);

    [DispId (47)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    void SetXYS_i (
      [In] uint TransactionID,
      [In] uint oneBasedCameoIndex,
      [In] double xCenter,
      [In] double yCenter,
      [In] double Scale);

    [DispId (48)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    double GetPTS_P_i(
      [In] uint TransactionID,
      [In] uint oneBasedCameoIndex);

    [DispId (49)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    double GetPTS_T_i(
      [In] uint TransactionID,
      [In] uint oneBasedCameoIndex);

    [DispId (50)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    double GetPTS_S_i(
      [In] uint TransactionID,
      [In] uint oneBasedCameoIndex);

    [DispId (51)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    void SetPTS_i (
      [In] uint TransactionID,
      [In] uint oneBasedCameoIndex,
      [In] double Pan,
      [In] double Tilt,
      [In] double Scale);

    [DispId (52)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    void SetView_i (
      [In] uint TransactionID,
      [In] uint oneBasedCameoIndex,
      [In] double X,
      [In] double Y,
      [In] double width,
      [In] double height);

    [DispId (53)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    void SetClickMode (
      [In] uint TransactionID,
      [In] uint ClickMode);

    /// <summary>
    /// This member takes a cameo index and also a separate cameo passed as an IUnknown pointer.
    /// color is passed as a bare 32-bit value.
    /// </summary>
    [DispId (54)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    void SetBackColor (
      [In] uint TransactionID,
      [In] uint oneBasedCameoIndex,
      [In] uint color,
      [MarshalAs (UnmanagedType.IUnknown), In] object cameo);

    [DispId (55)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    void SetLatencyControlMode (
      [In] uint TransactionID,
      [In] uint Mode);

    [DispId (56)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    uint GetLatencyControlMode(
      [In] uint TransactionID);

    /// <summary>
    /// Video and Vca are independent VARIANT_BOOL flags, so a single call can set both, either one
    /// or neither.
    /// </summary>
    [DispId (57)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    void FreezeFrame (
      [In] uint TransactionID,
      [In] [MarshalAs (UnmanagedType.VariantBool)] bool Video,
      [In] [MarshalAs (UnmanagedType.VariantBool)] bool Vca);

    /// <summary>
    /// Like GetVersion, this member takes no TransactionID. Both of its arguments cross as IUnknown
    /// pointers.
    /// </summary>
    [DispId (58)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    void InitBackground (
      [MarshalAs (UnmanagedType.IUnknown), In] object cameo,
      [MarshalAs (UnmanagedType.IUnknown), In] object BackgroundPicture);
  }
}
