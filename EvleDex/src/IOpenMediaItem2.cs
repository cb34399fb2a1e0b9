using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// Extension to the IMediaItem interface with optional functions.
    /// </summary>
    [ComImport,
    Guid("06BFE67E-F04A-4A1C-9041-7D4245623899"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOpenMediaItem2
    {
        /// <summary>
        /// Retrieves the itemflags from the itemheader
        /// Can be interpreted together with OMIFLAGS
        /// </summary>
        /// <returns>Media item flags</returns>
        UInt32 GetFlags();

        /// <summary>
        /// Optional: Retrieves the reception timestamp of
        /// the media item.
        /// Please take care that only some services
        /// (like the ARIS connection service) fill
        /// this value. If this timestamp is not
        /// available DateTime(0) will be returned.
        /// However this would mean that the device
        /// has no own real time clock.
        /// </summary>
        /// <returns>Reception timestamp [DateTime]</returns>
        DateTime GetArrivalTimestamp();
        /// <summary>
        /// When following one of our strict codings policies, the enumeration value returned allows to directly identify
        /// the type of coding applied.
        /// </summary>
        OpenMediaSubTypeEnum GetMediaSubType();

        /// <summary>
        /// Retrieves the hierarchy level of the MediaItem in regard to the video hierarchy
        /// tree on the final receiving device. For most devices should be equal to 0.
        /// For RPP devices the Level begins at 0 with the highest level.
        /// </summary>
        /// <returns>Hierarchy level</returns>
        UInt32 GetHierarchyLevel();

        /// <summary>
        /// For MediaItems of type OPENMEDIA_SUBTYPE_H264FRAME, OPENMEDIA_SUBTYPE_JPEG2000FRAME
        /// this value specifies the serial number of the frame at the encoding source.
        /// For non encoded media items 0xffffffffffffffffn is returned. 
        /// The state must be considered at this circumstance as invalid and must be ignored.
        /// When this value was detected to op, the FrameNumber must be disregarded for
        /// the respective video frame.
        /// </summary>
        /// <returns>Frame number for encoded video streams</returns>
        UInt64 GetFrameNumber();

        /// <summary>
        ///  This function allows to retrieve a linked-list of EncodedFrameSlices belonging to the highest hierarchy level.
        /// These are necessary to provide embracing bitstreams to a decoder.
        /// This API shall only be used on media items of type OPENMEDIA_SUBTYPE_H264FRAME
        /// </summary>
        /// <returns>Interface pointer to the head of the encoded frame slice list or null if not available</returns>
        [return:MarshalAs(UnmanagedType.Interface)]
        IOpenEncodedFrameSlice GetFirstEncodedFrameSlice();

    }
}
