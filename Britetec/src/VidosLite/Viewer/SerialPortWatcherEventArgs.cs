using System;
using System.Management;

namespace Britetec.VidosLite.Viewer
{
    public partial class KeyboardDetector
    {
        /// <summary>
        /// The serial port device (Win32_PnPEntity) of a WMI arrival or removal event. KbdType is
        /// set by DeviceIsSupported.
        /// </summary>
        public class SerialPortWatcherEventArgs : EventArgs
        {
            public SerialPortWatcherEventArgs(EventArrivedEventArgs e)
            {
                ManagementBaseObject device = (ManagementBaseObject)e.NewEvent["TargetInstance"];
                object caption = device["Caption"] ?? device["Name"];
                PortName = MatrixKeyboard.ExtractPortName(caption != null ? caption.ToString() : "");
                DeviceID = device["DeviceID"] != null ? device["DeviceID"].ToString() : "";
            }

            /// <summary>
            /// e.g. "COM3"
            /// </summary>
            public string PortName { get; private set; }

            /// <summary>
            /// PnP device id, e.g. "FTDIBUS\VID_0403+PID_6001+A1\0000"
            /// </summary>
            public string DeviceID { get; private set; }

            public MatrixKeyboardType KbdType { get; set; }
        }
    }
}
