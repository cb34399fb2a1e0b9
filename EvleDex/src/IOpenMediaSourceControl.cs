using System;
using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// Provides services to control a media source
    /// </summary>
    [ComImport,
    Guid("62D6F5EA-A8A7-4D94-9029-31DB43964313"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOpenMediaSourceControl
    {
        /// <summary>
        /// Sets any connected MediaFilter to request a KeyItem as soon as possible
        /// This function is only supported by JALVOTIX-P8 transmitters (L4 StreamingMode)
        /// Will send the same to MagicArrow
        /// </summary>
        void RequestKeyItem();

        /// <summary>
        /// Passes the current connection state to the media source
        /// </summary>
        /// <param name="cre">Connection state</param>
        void UpdateConnectionState(ConnectResultEnum cre);

        /// <summary>
        /// Controls the volume of the coding content of the media
        /// source (e.g. jpeg, tiff, flv, text etc.)
        /// The source may or may not be capable to handle data of huge
        /// volume. E.g. an mpeg-2 source, a jpeg source or high
        /// compression H.264 source may be able to server 10us but
        /// a simple motion jpeg source might not.
        /// The values can be aggregated to a bitfield:
        /// Selecting OPENMEDIA_CODING_ANY means the source can serve all images.
        /// </summary>
        /// <param name="Value">one of those coding types</param>
        void UpdateCodingType(CodingEnum Value);

        /// <summary>
        /// Enables events of the media source
        /// </summary>
        void EnableEvents();

        /// <summary>
        /// Disables events of the media source
        /// </summary>
        void DisableEvents();
 
    }
}
