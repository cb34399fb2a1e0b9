namespace Britetec.VidosLite.Viewer
{
    /// <summary>
    /// One camera of a salvo: a video source (url, encoder line and coder, preset, proxy ProgID,
    /// audio) with the names the salvo stepping uses, plus the camera key and name it is known by.
    /// </summary>
    public class EncoderInfo : SourceInfo
    {
        /// <summary>
        /// Video input (encoder line) of the device, 1-based.
        /// </summary>
        public int LineId
        {
            get { return EncoderLine; }
            set { EncoderLine = value; }
        }

        /// <summary>
        /// Encoder (stream) of the video input, 1-based.
        /// </summary>
        public int CoderId
        {
            get { return Encoder; }
            set { Encoder = value; }
        }

        /// <summary>
        /// ProgID of the device proxy, e.g. "GCA.VIP.DeviceProxy".
        /// </summary>
        public string ProgId
        {
            get { return MitaLiaConnectProgID; }
            set { MitaLiaConnectProgID = value; }
        }

        public bool Audio
        {
            get { return AllowAudio; }
            set { AllowAudio = value; }
        }

        public bool AudioBackchannel = false;

        /// <summary>
        /// Camera key of the salvo camera table; -1 if none.
        /// </summary>
        public int CameraIndex = -1;

        /// <summary>
        /// Display name; filled in from the device when empty.
        /// </summary>
        public string Name = "";

        /// <summary>
        /// Cleared once the camera fails to go to a preset itself.
        /// </summary>
        public bool NativePresetSupported = true;
    }
}
