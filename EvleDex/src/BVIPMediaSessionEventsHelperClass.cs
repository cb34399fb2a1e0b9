/*
 * Wraps a creatable COM helper object whose single member, Cleanup, is forwarded by the runtime.
 */
namespace EvleDex
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("10B0A5B4-9168-4243-A672-05D287386F55"), ComImport]
    public class BVIPMediaSessionEventsHelperClass : IBVIPMediaSessionEventsHelper, BVIPMediaSessionEventsHelper
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Cleanup();
    }
}
