/*
 * Defines a second COM dispatch interface for video outputs, with one notification under DispId 1
 * that passes an IDisplayConfiguration together with an IVideoOutput.
 */
namespace EvleDex {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [Guid("4D8CECB8-E0B3-449D-A513-FF32F0D101E7")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IVideoOutputEvents2 {
        
        /// <summary>
        /// Both arguments are interface pointers marked as input only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void DisplayConfigurationChanged(
                    [In, MarshalAs(UnmanagedType.Interface)] IDisplayConfiguration pDisplayConfiguration,
                    [In, MarshalAs(UnmanagedType.Interface)] IVideoOutput pVideoOutput);
    }
}
