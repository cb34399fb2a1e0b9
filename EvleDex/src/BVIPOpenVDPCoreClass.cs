/*
 * Wraps a creatable COM object whose one member returns a status string.
 */
namespace EvleDex
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), Guid("D2AE1A7F-2FA0-4071-A79C-C2FA46931869"), TypeLibType(TypeLibTypeFlags.FCanCreate), ComImport]
    public class BVIPOpenVDPCoreClass : IBVIPOpenVDPCore, BVIPOpenVDPCore
    {
        /// <summary>
        /// Although named like a property getter, this is declared as a method, so callers pass an
        /// out string that receives the BSTR result.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void get_Status([MarshalAs(UnmanagedType.BStr)] out string Status);
    }
}
