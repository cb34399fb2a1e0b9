/*
 * Serves as the abstract base for one attached keyboard. It holds an IPMatrixController built with
 * the keyboard's index, and subclasses open and close the serial port and apply PIN and timeout
 * changes. ToggleFreeze and ToggleMute flip pause flags on MonitorWallCarrier.Pause.
 */
using System.IO.Ports;
using EvleDex;

namespace Britetec.VidosLite.Viewer
{
    public abstract class KeyboardHandler
    {
        public KeyboardHandler(int indexZeroBased)
        {
            m_ipMatrixController = new IPMatrixController(indexZeroBased);
            m_indexZeroBased = indexZeroBased;
        }

        public abstract void CreateSerialPortForKbd(string portName);
        public abstract void RemoveSerialPortForKbd();
        public abstract void UpdateKeyboardPassword();
        public abstract void UpdateKeyboardTimeout();

        public void ToggleFreeze()
        {
            // Video and VCA are each inverted on their own, so if they differ before the toggle
            // they still differ after it.
            MonitorWallCarrier.Pause.Video = !MonitorWallCarrier.Pause.Video;
            MonitorWallCarrier.Pause.Vca = !MonitorWallCarrier.Pause.Vca;
        }
        public void ToggleMute()
        {
            MonitorWallCarrier.Pause.Audio = !MonitorWallCarrier.Pause.Audio;
        }

        public IPMatrixController IpMatrixController { get { return m_ipMatrixController; } }
        public int IndexZeroBased { get { return m_indexZeroBased; } set { m_indexZeroBased = value; } }

        protected IPMatrixController m_ipMatrixController = null;
        protected SerialPort m_serialPort = null;
        protected object m_spMutex = new object();
        protected int m_indexZeroBased = 0;
    }
}
