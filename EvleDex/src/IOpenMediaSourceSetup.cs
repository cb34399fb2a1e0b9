/*
 * COM binding that tells a media source whether it runs in replay mode and gives it a playback
 * controller.
 */
using System;
using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// Interface for the media source setup
    /// </summary>
    [ComImport,
    Guid("4F1200F1-BED3-49F5-8B6B-8160BC6A98BA"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOpenMediaSourceSetup
    {

        [DispId(1610678272)]
        Boolean IsReplay { get; }


        [DispId(1610678273)]
        IPlaybackController PlaybackController
        {
            // The getter's result is marshaled as a COM interface pointer.
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
