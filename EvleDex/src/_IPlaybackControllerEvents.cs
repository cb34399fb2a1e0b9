/*
 * Defines the COM dispatch interface for playback notifications: DispId 1 carries the current
 * playback time as a Time64 interface, and DispId 2 carries the playback rate as an int.
 */
namespace EvleDex {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The Guid is the IID that COM uses to ask for this interface.
    /// </summary>
    [Guid("D3DCB385-AB10-4A40-88EF-80CF76E65B15")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IPlaybackControllerEvents {
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void PlaybackTime([In, MarshalAs(UnmanagedType.Interface)] Time64 pCurrentPlaybackTime);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void PlaybackSpeed([In] int Rate);
    }
}
