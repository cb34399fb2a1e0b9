/*
 * Declares a native COM dual interface whose GetOtherStream returns an IUnknown through an out
 * parameter. The runtime wraps that pointer in a runtime callable wrapper typed only as object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EvleDex
{
  [Guid ("E3A3EBF8-1A39-4A37-8B84-ED3C53465A77")]
  [TypeLibType (TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
  [ComImport]
  public interface IBVIPVRMSuperDataStream
  {
    [DispId (1)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    void GetOtherStream([MarshalAs (UnmanagedType.IUnknown)] out object otherStream);
  }
}
