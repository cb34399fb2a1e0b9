/*
 * Wraps a creatable COM helper object that exposes only a Cleanup call, which the runtime forwards
 * to it.
 */
namespace EvleDex
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("4EB984AF-A62F-41D2-9232-72EAE06B5AD1"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), ComImport]
    public class BVIPPlaybackControllerEventsHelperClass : IBVIPPlaybackControllerEventsHelper, BVIPPlaybackControllerEventsHelper
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern void Cleanup();
    }
}
