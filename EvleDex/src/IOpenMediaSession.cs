using System;
using System.Runtime.InteropServices;


namespace EvleDex
{
    /// <summary>
    /// Used to create an input session for live video data.
    /// 
    /// A IOpenMediaSession object is created by calling CreateInstance using the MitaLia 
    /// Media Session Filter (OpenSDK Media Filter) identifier (CLSID).
    /// Note: this interface approach is only required if you intend to use encrypted video.
    /// if you are not handling encrypted video we recommend to use the simple MitaLia
    /// file source object. 
    /// </summary>
    [ComImport,
    Guid("54C85C37-2303-44D8-80A2-4596B52DA43E"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOpenMediaSession
    {
        /// <summary>
        /// This function can be used to attach a video stream to the session.
        /// </summary>
        /// <param name="pDataStream">Pointer to a Video Stream</param>
        void SetVideoStream([In, MarshalAs(UnmanagedType.Interface)] IDataStream pDataStream);
        /// <summary>
        /// This function can be used to attach a audio stream to the session. 
        /// It is currently not used.
        /// </summary>
        /// <param name="pDataStream">Pointer to an Audio Stream</param>
        void SetAudioStream([In, MarshalAs(UnmanagedType.Interface)] IDataStream pDataStream);
        /// <summary>
        /// Set ASCII string url that is used to identify the source.
        /// e.g. "rtsp://camera.example:10243/?icid=testcamera
        /// </summary>
        /// <param name="URL">Device URL</param>
        void SetSourceURL([In, MarshalAs(UnmanagedType.BStr)] String URL);
        /// <summary>
        /// Set ASCII string url that is used to identify the sink.
        /// e.g. "rtsp://camera.example:10243/?icid=testcamera
        /// </summary>
        /// <param name="URL">Client URL</param>
        void SetSinkURL([In, MarshalAs(UnmanagedType.BStr)] String URL);


        /// <summary>
        /// This function was part of the RPP stack. It has no functionality in
        /// this software version and will return Success (i.e. 1).
        /// </summary>
        /// <param name="pPlaybackController">Replay Playback Controller interface</param>
        void AttachPlaybackController([In, MarshalAs(UnmanagedType.Interface)] IPlaybackController pPlaybackController);
    }
}
