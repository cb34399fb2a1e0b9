/*
 * Connects one workstation keyboard over a serial port and decides, from a configured per-port
 * mode, whether its traffic is parsed as keyboard messages or passed through as transparent data.
 * CreateSerialPortForKbd opens the port and starts the keyboard object, whose poll thread reads
 * through ReadSerialData and whose message sender writes through WriteSerialData.
 * RemoveSerialPortForKbd tells the keyboard to leave terminal mode, then closes the port. Port
 * access is serialized on m_spMutex, while mode checks and keyboard updates lock the static
 * s_spMutex. The mode value is re-read from configuration only when more than a second has passed
 * since the last read.
 */
using System;
using System.IO.Ports;
using System.Runtime.InteropServices;
using Britetec.Util;

namespace Britetec.VidosLite.Viewer
{
    /// <summary>
    /// Keyboard handler for Intuilink workstation keyboards.
    /// </summary> 
    public class IntuiKeyboardHandler : KeyboardHandler
    {

        /// <summary>
        /// Native entry point taking a pointer and a byte count; the managed wrapper below supplies
        /// both from a pinned array.
        /// </summary>
        [DllImport("unmanaged.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern unsafe void fireTransparentDataReceived(byte* data, int length, ushort keyboardIndexOneBased);

        /// <summary>
        /// Passes received bytes to native code along with the one-based keyboard number. An empty
        /// or null array throws at &amp;data[0]; that exception, like any failure of the native
        /// call, is caught and ignored, so the caller never sees it.
        /// </summary>
        public static unsafe void FireTransparentDataReceived(byte[] data, ushort keyboardIndexOneBased)
        {
            try
           {
                // push a byte array across to unmanaged c++, pin the memory to prevent the GC from moving the location.
                fixed (byte* p = &data[0])  
                { 
                    fireTransparentDataReceived(p, data.Length, keyboardIndexOneBased); 
                }

            }
            catch
            {
            }
        }
   
        
        /// <summary>
        /// Shared by every handler instance; the cached mode and its timestamp below are kept per
        /// handler.
        /// </summary>
        private static readonly object s_spMutex = new object();
        /// <summary>
        /// Starts at DateTime.MinValue so the first SerialPortModeInt call reads configuration.
        /// </summary>
        private DateTime m_previousSerialPortModeSystemTime = DateTime.MinValue;
        /// <summary>
        /// Cached configured mode. TransparentDataModeInt tests for 255 and
        /// TransparentDataReflectionMode for 254. The config lookup is given 0 as its default.
        /// </summary>
        private int m_serialPortMode = 0; // Keyboard

        // Initized in VideoCard.Init
        private IntuiWorkstationKeyboard m_intuiKbd = null;

        public IntuiKeyboardHandler(int handlerIndexZeroBased) 
            : base(handlerIndexZeroBased)
        {            
        }

        /// <summary>
        /// The finalizer runs the same teardown as an explicit removal. If a handler is collected
        /// while still holding a port, the exit message and port close still happen.
        /// </summary>
        ~IntuiKeyboardHandler()
        {
            RemoveSerialPortForKbd();
        }

        public bool TransparentDataMode()
        {
            // Locking s_spMutex makes the cache check and refresh in SerialPortModeInt atomic with
            // respect to every other handler's mode checks.
            lock (s_spMutex)
            {
                return TransparentDataModeInt();
            }
        }

        /// <summary>
        /// Takes no lock; callers must already hold s_spMutex, as TransparentDataMode does.
        /// </summary>
        public bool TransparentDataModeInt()
        {
            return (SerialPortModeInt() == 255);
        }

        public bool TransparentDataReflectionMode()
        {
            lock (s_spMutex)
            {
                return (SerialPortModeInt() == 254);
            }
        }

        /// <summary>
        /// Returns the cached mode, refreshing it from the serialPortMode/portN key (N =
        /// IndexZeroBased + 1) only when more than one second has passed. Example: after a read at
        /// 10.0 s, a call at 10.6 s reuses the cached value and a call at 11.2 s reads again.
        /// Callers hold s_spMutex; this method takes no lock itself.
        /// </summary>
        protected int SerialPortModeInt()
        {
            // read register only if some time is passed from last call.
            DateTime currSystemTime = DateTime.Now;
            if ((currSystemTime - m_previousSerialPortModeSystemTime).TotalSeconds > 1)
            {
                m_serialPortMode = Config.GetInt32(string.Format("serialPortMode/port{0}", IndexZeroBased + 1), 0);
                m_previousSerialPortModeSystemTime = currSystemTime;        
            }
            return m_serialPortMode;
        }


        /// <summary>
        /// Writes raw bytes only while mode 255 is active. Returns false when the mode differs or
        /// the write fails.
        /// </summary>
        public bool SendTransparentData(byte[] data, int offset, int count)
        {
            if (TransparentDataMode())
            {
                if (WriteSerialData(data, offset, count))
                {
                    return true;
                }

            }
            return false;
        }
        /// <summary>
        /// Any existing port is removed first, so calling this twice reopens cleanly instead of
        /// leaking a port. A new handler has none: removing would stop its matrix controller.
        /// </summary>
        public override void CreateSerialPortForKbd(string portName)
        {
            if (m_serialPort != null) RemoveSerialPortForKbd();

            lock (m_spMutex)
            {
                try
                {
                    // Opens at 19200 baud with 8 data bits, no parity, one stop bit and
                    // request-to-send hardware flow control. The 250 ms write timeout makes a
                    // blocked write throw instead of waiting indefinitely.
                    m_serialPort = new SerialPort();
                    m_serialPort.WriteTimeout = 250;
                    m_serialPort.PortName = portName;
                    m_serialPort.BaudRate = 19200;
                    m_serialPort.Parity = Parity.None;
                    m_serialPort.DataBits = 8;
                    m_serialPort.StopBits = StopBits.One;
                    m_serialPort.Handshake = Handshake.RequestToSend;
                    m_serialPort.Open();
                    // Created only after Open succeeds; this builds the message sender and driver
                    // and starts the poll thread that reads this port.
                    m_intuiKbd = IntuiWorkstationKeyboard.Create(this);
                    Logger.Log(Logger.LogType.Info, "[{0}] Serial port {1} opened for kbd {2}.",
                        GetType().Name, m_serialPort.PortName, m_indexZeroBased);
                }
                catch
                {
                    // Failures of Open or of keyboard creation are logged and not rethrown, so
                    // callers learn of them only from the log.
                    Logger.Log(Logger.LogType.Error, "[{0}] Failed to create serial port {1} for kbd {2}.",
                        GetType().Name, portName, m_indexZeroBased);
                }
            }
        }

        /// <summary>
        /// Stops the matrix controller first, outside the lock. Under m_spMutex it then sends the
        /// exit-terminal-mode frame while the port is still open, drops the keyboard reference, and
        /// closes and disposes the port. With no port or keyboard present, only the controller stop
        /// and the log entry take effect.
        /// </summary>
        public override void RemoveSerialPortForKbd()
        {
            // for IP matrix
            m_ipMatrixController.Stop();

            lock (m_spMutex)
            {
                try
                {
                    if (m_intuiKbd != null)
                    {
                        // Terminal mode exited: written at once, as the port closes below.
                        WriteSerialData(IntuiKeyboardMsg.ExitTerminalMode, 0, IntuiKeyboardMsg.ExitTerminalMode.Length);

                        // Explicit dispose would be another option
                        m_intuiKbd = null;
                    }

                    if (m_serialPort != null)
                    {
                        if (m_serialPort.IsOpen)
                            m_serialPort.Close();
                        m_serialPort.Dispose();
                        m_serialPort = null;
                    }

                    Logger.Log(Logger.LogType.Info, "[{0}] Serial port of kbd {1} removed.",
                        GetType().Name, m_indexZeroBased);
                }
                catch (Exception ex)
                {
                    // Both references are cleared on any failure, so a later
                    // CreateSerialPortForKbd starts from scratch instead of reusing a half-closed
                    // port.
                    m_intuiKbd = null;
                    m_serialPort = null;
                    Logger.Log(Logger.LogType.Error, 
                        "[{0}] Failure during removal of serial port of kbd {1}. {2}",
                        GetType().Name, m_indexZeroBased, ex.Message);
                }
            }
        }

        /// <summary>
        /// Accepts the range only when data is non-null, offset is non-negative and offset + count
        /// stays within the array; for example, length 10 with offset 4 allows a count up to 6.
        /// Returns false for a rejected range, a missing port, or a write that throws, such as one
        /// hitting the 250 ms timeout.
        /// </summary>
        public bool WriteSerialData(byte[] data, int offset, int count)
        {
            if (data != null && offset >= 0 && count <= (data.Length - offset))
            {
                lock (m_spMutex)
                {
                    if (m_serialPort != null)
                    {
                        try
                        {
                            m_serialPort.Write(data, offset, count);
                        }
                        catch (Exception)
                        {
                            return false;
                        }
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns every byte buffered at the moment of the call. Returns null when nothing is
        /// waiting, no port exists or the read throws. The poll thread calls this on every cycle.
        /// </summary>
        public byte[] ReadSerialData()
        {
            lock (m_spMutex)
            {
                if (m_serialPort != null)
                {
                    try
                    {
                        int bytesToRead = m_serialPort.BytesToRead;
                        if (bytesToRead <= 0)
                            return null;

                        byte[] readBuf = new byte[bytesToRead];
                        m_serialPort.Read(readBuf, 0, bytesToRead);

                        return readBuf;
                    }
                    catch (Exception ex)
                    {
                        System.Console.WriteLine("Error: Could not read data from serial port. " + ex.Message);
                    }
                }
                else return null;
            }
            return null;
        }

        public override void UpdateKeyboardPassword()
        {
            // These updates lock s_spMutex rather than the port lock. They do nothing until a
            // keyboard has been created.
            lock(s_spMutex)
            {
                if (m_intuiKbd != null)
                    m_intuiKbd.UpdateKeyboardPassword();
            }
        }

        public override void UpdateKeyboardTimeout()
        {
            lock (s_spMutex)
            {
                if (m_intuiKbd != null)
                    m_intuiKbd.UpdateKeyboardTimeout();
            }
        }
    }
}
