/*
 * Declares a native COM dual interface of notification-style members carrying a session id, a
 * playback time, slice bounds, search results and search progress. It also has GetSourceURL, which
 * returns a BSTR through an out parameter. The runtime forwards each call to the native object by
 * vtable position or DispId, so member order and numbering must match the native definition.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EvleDex
{
  [TypeLibType (TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
  [Guid ("5D05970E-70BF-4197-BDF5-409D3447D241")]
  [ComImport]
  public interface IBVIPSuperDataStream
  {
    [DispId (1)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    void Cleanup();

    [DispId (2)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    void SessionIdChanged ([In] uint SessionID);

    /// <summary>
    /// PlaybackTime is marshalled as an OLE Automation DATE. localTimeOffsetS stays a signed int
    /// and can be negative.
    /// </summary>
    [DispId (3)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    void PlaybackTimeChanged (
      [In] DateTime PlaybackTime,
      [In] int localTimeOffsetS);

    [DispId (4)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    void SliceEndReached (
      [In] uint localSliceStartTimeS,
      [In] uint localSliceEndTimeS);

    [DispId (5)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    void SearchResultAvailable (
      [In] uint localStartTimeS,
      [In] uint localEndTimeS,
      [In] int localTimeOffsetS,
      [In] uint EventType);

    [DispId (6)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    void SearchProgressChanged([In] uint Progress);

    [DispId (7)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    void GetSourceURL ([MarshalAs (UnmanagedType.BStr)] out string SourceURL);
  }
}
