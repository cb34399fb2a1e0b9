/*
 * Declares a native COM dual interface with a single member, get_Status, which hands back a BSTR
 * through an out parameter. The marshaller copies that BSTR into a managed string and frees the
 * native copy.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EvleDex
{
  [Guid ("C5E51F24-6DA5-4408-845D-D417A8E89B4C")]
  [TypeLibType (TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
  [ComImport]
  public interface IBVIPStreamerOpenVDPCore
  {
    [DispId (1)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    void get_Status(
      [MarshalAs (UnmanagedType.BStr)] out string Status);
  }
}
