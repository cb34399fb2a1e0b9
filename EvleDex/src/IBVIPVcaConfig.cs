/*
 * Declares a native COM dual interface in which Hook takes a videoStream as an IUnknown pointer,
 * Unhook takes no arguments, and GetVcaOverlay takes a raw pointer value. ComConversionLoss marks
 * that part of the interface's type information could not be expressed in these managed
 * signatures.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EvleDex
{
  [Guid ("FE4B6DF7-533C-4157-B734-3DA07E0B5608")]
  [TypeLibType (TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
  [ComConversionLoss]
  [ComImport]
  public interface IBVIPVcaConfig
  {
    [DispId (1)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    void GetVcaOverlay([Out] IntPtr vcaOverlay);

    [DispId (2)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    void Hook ([MarshalAs (UnmanagedType.IUnknown), In] object videoStream);

    [DispId (3)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    void Unhook();
  }
}
