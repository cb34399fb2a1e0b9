/*
 * Declares a native COM dual interface whose only member, SetBoundary, passes a single double Time
 * to the native object. No managed logic runs here.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EvleDex
{
  [Guid ("3759C66A-5941-4962-81A7-726D7E5DE707")]
  [TypeLibType (TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
  [ComImport]
  public interface IBVIPTrack
  {
    [DispId (1)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    void SetBoundary ([In] double Time);
  }
}
