using System;
using System.Linq;

namespace MivoTra.VideoSystems.RcppNet.Abstractions
{
    /// <summary>
    /// Known in the framework RTP payload types. They are independent from the payload
    /// codes that are defined with SDP. This way the framework can determine the requested
    /// codec and handle it indepentently from SDP encoding. Whether or not this meets every
    /// use case remains to be confirmed. Thus SDP encoding is provided in the framework still
    /// but FFmpeg initialization is altered for special cases.
    /// </summary>
    public enum RtpPayloadType
    {
        /// <summary>
        /// ITU-T G.711 PCMU
        /// </summary>
        RtpPayload_PCMU = 0,
        /// <summary>
        /// ITU-T G.711 PCMA
        /// </summary>
        RtpPayload_PCMA = 8,
        /// <summary>
        /// RFC 2435
        /// </summary>
        RtpPayload_JPEG = 26,
        /// <summary>
        /// RFC 4587
        /// </summary>
        RtpPayload_H261 = 31,
        /// <summary>
        /// RFC 2250
        /// </summary>
        RtpPayload_Mpeg2Video = 32,
        /// <summary>
        /// RFC 2250
        /// </summary>
        RtpPayload_Mpeg2Transport = 33,
        /// <summary>
        /// RFC 6416
        /// </summary>
        RtpPayload_Mpeg4Video = 34,
        /// <summary>
        /// RFC 6184
        /// </summary>
        RtpPayload_H264 = 35,
        /// <summary>
        /// RFC 4629
        /// According to FFSDP class we use this for H263 required for 3G videosrc
        /// </summary>
        RtpPayload_H263_1998 = 36,
        /// <summary>
        /// For RCP it can be used for meta data frames
        /// </summary>
        RtpPayload_Rtcp = 73,
        /// <summary>
        /// RFC 3640 for mpeg4 generic audio (if configured as such in SDP) AU frame type
        /// </summary>
        RtpPayload_AAC = 96,
        /// <summary>
        /// 16 bit aux stream for additional application data, 2:2:C:6:3:F 
        /// (Version:Type:Cam:Region:Frame Type: Last)
        /// </summary>
        RtpPayload_Aux = 97,
        /// <summary>
        /// 16 bit annotation stream such as motion tracking output, alignment flags
        /// </summary>
        RtpPayload_VCD = 98,
        /// <summary>
        /// (audio) 16 bit 16 kHz
        /// </summary>
        RtpPayload_L16_16KHZ = 99,
        /// <summary>
        /// RFC 7798
        /// </summary>
        RtpPayload_H265 = 102,
        /// <summary>
        /// This value has been specified to address A-RTP. However we intent to use it
        /// for meta data containing layers and ROIs too. This renders the usage of A-RTP
        /// mutually exclusive with our raw data usage.
        /// </summary>
        RtpPayload_RAW = 255
    }
}
