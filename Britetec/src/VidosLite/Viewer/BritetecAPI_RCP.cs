using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


namespace Britetec.VidosLite.Viewer
{
    //-----------------------------------------------------------------------------
    // Enum RcpCmd
    //-----------------------------------------------------------------------------
    public enum RcpCmd : uint
    {
        /// <summary>
        /// The low 16 bits of each code follow a pattern: codes ending in 0x30 are reads and codes
        /// ending in 0x31 are writes. In GetPasswordSettings and SetPasswordSettings only that
        /// final byte differs.
        /// </summary>
        SetPasswordSettings                     = 0x028B1031,     // passwords for the authentication levels
        GetPasswordSettings                     = 0x028B1030,

        GetHardwareVersion                      = 0x002E1030,     // hardware version number
        GetSoftwareVersion                      = 0x002F1030,     // software release

        GetTimeZoneString                       = 0xD0271430,
        SetTimeZoneString                       = 0xD0271431,

        SetNtpServerIpStr                       = 0x024F1031,

        SetTime                                 = 0x0A0F0C31,     // set time / date

        SetSystemDateTimeV2                     = 0x0BA81031,

        GetUnitName                             = 0x00241430,     // unit name
        SetUnitName                             = 0x00241431,

        GetUnitId                               = 0x00251430,     // unit id
        SetUnitId                               = 0x00251431,

        SetIpStr                                = 0x007C1031,
        SetSubnetStr                            = 0x007D1031,
        SetGatewayIpStr                         = 0x007F1031,
        SetDeviceIpAddress                      = 0xD0520C31,

        SetAlarmConnectToIp                     = 0x00410831,
        GetAlarmConnectToIp                     = 0x00410830,
        SetAlarmConnectToIpStr                  = 0x00811031,
        GetAlarmConnectToIpStr                  = 0x00811030,
        GetRemotePassword                       = 0x010C1030,
        SetRemotePassword                       = 0x010C1031,

        GetNbrOfAlternativeAlarmIps             = 0x03030830,

        GetSerialNumber                         = 0x0AE71030,
        GetConfigTypeIds                        = 0x0B070C30,

        SetBoardReset                           = 0x08110031,

        /// <summary>
        /// Codes starting 0xFF share their upper part with a neighbouring command; for example
        /// ConnectTo and GetNumPendingConnectRequests differ only in the low 16 bits.
        /// </summary>
        GetNumPendingConnectRequests            = 0xFFCC0000,
        ConnectTo                               = 0xFFCC0C31,
        /// <summary>
        /// DisconnectFrom and DisconnectFromFlag share 0xFF0D and differ only in the third byte
        /// (0x0C against 0x00).
        /// </summary>
        DisconnectFrom                          = 0xFF0D0C31,
        DisconnectFromFlag                      = 0xFF0D0031,
        ActiveConnectionList                    = 0xFFC10C30,

        DecoderLayoutList                       = 0x09A10C30,
        GetDecoderLayout                        = 0x09A20C30,
        SetDecoderLayout                        = 0x09A20C31,
        GetDiscoveryPort                        = 0x09760230,
        SetDiscoveryPort                        = 0x09760231,

        /// <summary>
        /// The 0xE2 prefix groups commands specific to this decoder; the following byte selects the
        /// setting.
        /// </summary>
        SetShowMetadata                         = 0xE2010031,     // set decoder instance show metadata overlay state to 'on' or 'off'
        GetShowMetadata                         = 0xE2010030,     // get decoder instance show metadata overlay state

        SetLatency                              = 0xE2020431,     // set decoder instance latency
        GetLatency                              = 0xE2020430,     // get decoder instance latency setting

        GetCameoAspectRatio                     = 0xE2030130,     // get decoder instance aspect ratio handling mode
        SetCameoAspectRatio                     = 0xE2030131,     // set decoder instance aspect ratio handling mode

        GetCameoDistance                        = 0xE2090430,     // get decoder instance distance between cameos in pixels
        SetCameoDistance                        = 0xE2090431,     // set decoder instance distance between cameos in pixels

        GetReconnect                            = 0xE20A0430,     // get decoder instance data connection auto-reconnect
        SetReconnect                            = 0xE20A0431,     // set decoder instance data connection auto-reconnect

        SetSalvoPauseState                      = 0xE2220031,     // set salvo pause state
        /// <summary>
        /// Its value comes from DigitalZoomPersistenceMode.
        /// </summary>
        SetDigitalZoomPersistenceMode           = 0xE23E0131,     // set how digital zoom is persisted
        SetMemoryLoadOverride                   = 0xE2490831,     // set stimulator override for the memory load level
        SetTemperatureOverride                  = 0xE24A0831,     // set stimulator override to simulate high temperature
        SetDecodingModeOverride                 = 0xE24B0831,     // set stimulator override for the decoding mode
        SetPlaybackPosition                     = 0xE24C0C31,     // sets playback position
        SetSwapMonitor                          = 0xE2070C31,     // swaps monitors
        SetMonitorInstanceIdOrder               = 0xE2690C31,     // sets monitor order of individual monitor instance Ids
        SetMonitorModelOrder                    = 0xE26A0C31,     // sets monitor order of individual monitor models
        SetMonitorSerialNumberOrder             = 0xE26B0C31,     // sets monitor order of individual monitor serial numbers
        /// <summary>
        /// Its value comes from DisplayOrientationMode.
        /// </summary>
        SetTargetDisplayOrientation             = 0xE23D0C31,     // sets monitor orientation (DisplayOrientationMode)
        /// <summary>
        /// Its value comes from AutomaticVideoResolutionMode.
        /// </summary>
        SetAutomaticDisplayResolutionChangeExt  = 0xE2050131,     // sets monitor resolution strategy (AutomaticVideoResolutionMode)


        /// <summary>
        /// Separate code from SetShowMetadata (0xE201), with a different third byte (0x08 against
        /// 0x00).
        /// </summary>
        SetShowMetadata2                        = 0xE26D0831,     // sets to show metadata overlay or not
        SetInsightsOverlayMode                  = 0xE2610431,     // sets insights overlay mode
        /// <summary>
        /// Its value comes from RenderingModeType.
        /// </summary>
        SetRenderingMode                        = 0xE24D0831,     // sets decoder rendering mode (RenderingModeType)
        SetLineToScreenAssignmentMode           = 0xE26C0431,     // sets the video line to screen assignment mode

        SetInWinPTZMode                         = 0xE25C0431,     // sets in-window PTZ mode

        /// <summary>
        /// Shares 0xE20C with SetVideoZoomMode; only the third byte (0x10 against 0x04) tells them
        /// apart.
        /// </summary>
        SetConnectUrl                           = 0xE20C1031,

        DeleteConfig                            = 0xE2500031,     // triggers to delete local stored configuration

        BackupConfig                            = 0xE26F0031,     // backup local configuration
        RestoreConfig                           = 0xE2700031,     // restore local configuration

        /// <summary>
        /// The low 16 bits are zero here, so neither the 0x30 read suffix nor the 0x31 write suffix
        /// is present.
        /// </summary>
        GetViewsCount                           = 0x01D70000,
        GetTilesCount                           = 0x01D80000,

        /// <summary>
        /// Its value comes from DebugModeType, whose members are combinable bits.
        /// </summary>
        SetDebugMode                            = 0xE2100431,     // sets debug mode (DebugModeType)

        SetKbdConnectCamera                     = 0xE2110C31,
        SetKbdConnectSalvo                      = 0xE2120C31,
        SetConnectBannerSalvo                   = 0xE2400C31,
        SetKbdLayoutStep                        = 0xE2130C31,
        SetKbdGotoPreset2                       = 0xE2440C31,
        SetKbdStorePreset2                      = 0xE2450C31,
        SetLogDuration                          = 0xE2650431,     // sets log duration
        SetKbdConfigSalvo                       = 0x0A3E0C31,
        SetPTZIF                                = 0xE2150C31,
        SetFreezeMode                           = 0xE2160C31,
        SetActiveTile                           = 0xE2170C31,
        /// <summary>
        /// Get and Set playback speed share 0xE2180C and differ only in the final 0x30 or 0x31.
        /// </summary>
        GetPlaybackSpeed                        = 0xE2180C30,
        SetPlaybackSpeed                        = 0xE2180C31,
        SetPlaybackSkip                         = 0xE2320C31,
        SetInfoOverlayMode                      = 0xE2190431,
        SetFullscreenTile                       = 0xE21B0C31,
        LoadFavorite                            = 0xE21C0431,
        SaveFavorite                            = 0xE2250431,
        SetRecording                            = 0xE2340C31,
        SetKbdEvent                             = 0xE2360C31,     // Set keyboard event.
        SetCameoAlarmFrameColor                 = 0xE2670831,     // sets the color of the alarm frames for each tile
        SetCameoAlarm                           = 0xE2680C31,     // sets an alarm on a tile

        /// <summary>
        /// Same upper 16 bits as SetConnectUrl; do not assume the upper part alone is unique.
        /// </summary>
        SetVideoZoomMode                        = 0xE20C0431,

        SetHwDecodingThresholdsOverride         = 0xE25E0C31,
        SetNameStampVal                         = 0x00840131,
        SetTimeStampVal                         = 0x00850131,
        SetAlarmDispVal                         = 0x008E0131,
        DisconnectAllMonitors                   = 0xE22B0C31,
        GetDecoderGroup                         = 0xE21D0C30,
        SetDecoderGroup                         = 0xE21D0C31,
        GetKbdConnectParams                     = 0x0A330C30,
        SetKbdConnectParams                     = 0x0A330C31,

        SetKbdPasswordCamera                    = 0x0A341031,
        SetKbdPassword                          = 0x0A691031,
        SetKbdTimeout                           = 0x0A6A0431,
        GetKbdConfig                            = 0xE21A0C30,
        SetKbdConfig                            = 0xE21A0C31,

        GetKbdLicensedChannels                  = 0xE21F0430,
        GetTransferTransparentData              = 0xFFDD0C30,
        SetTransferTransparentData              = 0xFFDD0C31,
        /// <summary>
        /// Get and Set camera mapping differ only in the final byte.
        /// </summary>
        GetKbdConfigCameraMapping = 0xE2540C30,
        SetKbdConfigCameraMapping = 0xE2540C31,
        SetSsdWriteProtectionMode               = 0xE2270831,
        SetSsdEncryptionMode                    = 0xE2280831,
        SetUsbMode                              = 0xE2290831,

        SetKbdCameraStep                        = 0xE2300C31,

        SetAudioMute                            = 0xE2310031,

        SetEapEnable                            = 0x09EB0131,
    };
    //
    // End of enum RcpCmd
    //-----------------------------------------------------------------------------

    public interface IGrabber
    {
        /// <summary>
        /// Grabs the current snapshot of all encoders indicated by IDs to a map of Bitmaps
        /// </summary>
        /// <param name="encoderIds">mapping from used ID to serverId (i.e. CoderID)</param>
        /// <param name="timeoutMs">Timeout for the grabbing process in milliseconds</param>
        /// <param name="snapshots">Map of snapshots keyed by their id (line or coder). Can be null.</param>
        void GetSnapshot(SortedDictionary<int, int> encoderIds, int timeoutMs, out SortedDictionary<int, Bitmap> snapshots);
        /// <summary>
        /// Grabs the current snapshot of one encoder indicated by lineId and coderId
        /// </summary>
        /// <param name="lineId">id for accessing the encoder configuration</param>
        /// <param name="coderId">serverId as sent to the encoder</param>
        /// <param name="timeStampUtc">UTC timestamp of the snapshot</param>
        /// <param name="localTimeOffsetS">the seconds offset from UTC to local zone at the time of snapShot creation</param>
        /// <param name="snapshot">the bitmap of the snapshot, can be null</param>
        void GetSnapshot(int lineId, int coderId, out DateTime timeStampUtc, out int localTimeOffsetS, out Bitmap snapshot);
    };

    /// <summary>
    /// Additional optional extended header flags for HDR extension.
    /// </summary>
    public enum HdrExtFlags
    {
        /// <summary>
        /// Flags sit in the high nibble of a byte, bits 7 down to 4.
        /// </summary>
        cFlag = 1 << 7,
        eFlag = 1 << 6,
        dFlag = 1 << 5,
        tFlag = 1 << 4,
    }

    //-----------------------------------------------------------------------------
    // Struct RtpConstants
    //-----------------------------------------------------------------------------
    public struct RtpConstants
    {
        public const ushort MIN_RTP_HEADER_LEN = 12;    // minimal RTP header length
        /// <summary>
        /// Extensions start straight after the 12-byte fixed RTP header, which is why this equals
        /// MIN_RTP_HEADER_LEN.
        /// </summary>
        public const ushort HDR_EXT_OFFSET = 12;        // offset of the rtp extended headers
        public const ushort HDR_EXT_HDR_LEN = 0x04;     // ONVIF HDR ext header/identifier len

        /// <summary>
        /// Same offset as HDR_EXT_OFFSET; this field is read from the start of the extension.
        /// </summary>
        public const ushort HDR_EXT_FLAGS_OFFSET = 12;  // Flags 16 bit value offset

        /// <summary>
        /// One byte after the flags byte at offset 12.
        /// </summary>
        public const ushort HDR_EXT_CSEQ_OFFSET = 13;   // relative RTP packet seq number for HDR recovery if RTP number is missing

        public const ushort ONVIF_HDR_EXT_PAYLOAD_LEN = 12; // ONVIF_HDR fixed length

        /// <summary>
        /// Four-byte prefix in front of each RTP packet when it is interleaved over the RTSP TCP
        /// connection.
        /// </summary>
        public const ushort INTERLEAVED_HEADER_SIZE     // Size of the interleaved TCP frame RTSP header
            = 4;

    };

    //-----------------------------------------------------------------------------
    //-----------------------------------------------------------------------------
    // Struct RtspConstants
    //-----------------------------------------------------------------------------
    public struct RtspConstants
    {
        public const string RtspVersionStr = "RTSP/1.0";
        /// <summary>
        /// RTSP header lines end in CR LF.
        /// </summary>
        public const string LineSeparatorStr = "\r\n";

        /// <summary>
        /// All bits set marks a missing CSeq or port, so real values must stay below 0xFFFFFFFF.
        /// </summary>
        public const uint INVALID_CSEQ = 0xFFFFFFFFU;
        public const uint INVALID_PORT = 0xFFFFFFFFU;
    };
    //-----------------------------------------------------------------------------
    // End of Struct RtspConstants
    //-----------------------------------------------------------------------------

    /// <summary>
    /// RTSP reply codes list.
    /// </summary>
    public enum RtspErrorCode
    {
        //
        // OK replies
        //-----------------------------------
        SwitchingProtocols = 0x0065, // 101

        /// <summary>
        /// Values are the numeric RTSP status codes written in hex; for example 0x00C8 is 200.
        /// </summary>
        OK = 0x00C8, // 200
        NoContent = 0x00CC, // 204

        //
        // Error replies
        //-----------------------------------
        BadRequest = 0x0190,                // 400
        Unauthorized = 0x0191,              // 401
        Forbidden = 0x0193,                 // 403
        NotFound = 0x0194,                  // 404
        SessionNotFound = 0x01C6,           // 454
        MethodNotValid = 0x01C7,            // 455

        //
        // Server internal error replies
        //-----------------------------------
        InternalServerError = 0x01F4, // 500
        NotImplemented = 0x01F5, // 501

        /// <summary>
        /// Placeholder for an unrecognised status code, outside the range of real codes.
        /// </summary>
        Unknown = 0xFFFF,
    };

    /// <summary>
    /// RTSP method or command (RTSP Request-line)
    /// </summary>
    public enum RtspMethod
    {
        /// <summary>
        /// Values index the request-line methods; Unknown is kept apart at 0xFFFF.
        /// </summary>
        OPTIONS = 0,
        DESCRIBE = 1,
        ANNOUNCE = 2,
        SETUP = 3,
        PLAY = 4,
        PLAY_NOTIFY = 5,
        PAUSE = 6,
        TEARDOWN = 7,

        GET_PARAMETER = 8,
        SET_PARAMETER = 9,

        REDIRECT = 10,

        RECORD = 11,

        Unknown = 0xFFFF
    };

    /// <summary>
    /// RTSP session state. Need to follow the RFC standard on session state transition
    /// </summary>
    public enum RtspSessionState
    {
        /// <summary>
        /// Transitions run Init, then Ready on SETUP, then Play on PLAY.
        /// </summary>
        Init,   // The initial state. No valid SSRC has been received yet.
        Ready,  // SETUP has been received, reply sent.
        Play    // PLAY has been received, reply sent and data is being transmitted.
    }
}
