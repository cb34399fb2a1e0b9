// Stand-in for System.IO.Ports.SerialPort, compiled into the viewer on Linux only. Mono's
// SerialPort never raises DataReceived (the DCZ keyboard reads only through it), and its Open
// fails on a pseudo-terminal (it sets the DTR/RTS modem lines with an ioctl that a pty refuses
// with ENOTTY on current kernels), so no keyboard could be read on Mono, nor one stood in for by
// a pty pair. This one opens, sets up, reads and writes the device through the same native
// helper as Mono's (libMonoPosixHelper), sets the modem lines only where the device has them,
// and raises DataReceived from a reader thread. Declared in the assembly, it takes precedence
// over Mono's (CS0436). Only the members that the viewer uses are here.
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace System.IO.Ports
{
    public class SerialDataReceivedEventArgs : EventArgs { }

    public delegate void SerialDataReceivedEventHandler(object sender, SerialDataReceivedEventArgs e);

    public class SerialPort : IDisposable
    {
        public SerialPort() { }
        public SerialPort(string portName) { PortName = portName; }

        public string PortName { get; set; }
        public int BaudRate { get; set; } = 9600;
        public Parity Parity { get; set; } = Parity.None;
        public int DataBits { get; set; } = 8;
        public StopBits StopBits { get; set; } = StopBits.One;
        public Handshake Handshake { get; set; } = Handshake.None;
        public bool RtsEnable { get; set; }
        public int WriteTimeout { get; set; } = -1;
        public bool IsOpen { get { return m_fd >= 0; } }
        public event SerialDataReceivedEventHandler DataReceived;

        public void Open()
        {
            if (IsOpen)
                throw new InvalidOperationException("Port is already open");
            int fd = open_serial(PortName);
            if (fd < 0)
                throw new IOException(string.Format("Failed to open {0} (errno {1})", PortName, Marshal.GetLastWin32Error()));
            if (!set_attributes(fd, BaudRate, Parity, DataBits, StopBits, Handshake))
            {
                close_serial(fd);
                throw new IOException(string.Format("Failed to set up {0} (errno {1})", PortName, Marshal.GetLastWin32Error()));
            }
            // A pty has no modem lines: there the calls fail and are left.
            set_signal(fd, 8 /* DTR */, false);
            if (Handshake != Handshake.RequestToSend && Handshake != Handshake.RequestToSendXOnXOff)
                set_signal(fd, 16 /* RTS */, RtsEnable);
            m_fd = fd;
            m_reader = new Thread(ReadLoop) { IsBackground = true, Name = "SerialPort " + PortName };
            m_reader.Start();
        }

        /// <summary>Moves what the device received into the buffer and tells the DataReceived handlers.</summary>
        private void ReadLoop()
        {
            byte[] chunk = new byte[4096];
            int error;
            // Close waits for this loop to end before it closes the device.
            for (int fd = m_fd; fd >= 0; fd = m_fd)
            {
                // A device that hung up polls at once with nothing to read: the pause keeps that
                // from spinning.
                int n = 0;
                if (!poll_serial(fd, out error, 50) || (n = read_serial(fd, chunk, 0, chunk.Length)) <= 0)
                {
                    Thread.Sleep(10);
                    continue;
                }
                lock (m_received)
                {
                    for (int i = 0; i < n; i++)
                        m_received.Enqueue(chunk[i]);
                }
                SerialDataReceivedEventHandler handler = DataReceived;
                if (handler != null)
                    handler(this, new SerialDataReceivedEventArgs());
            }
        }

        public int BytesToRead { get { lock (m_received) return m_received.Count; } }

        public int Read(byte[] buffer, int offset, int count)
        {
            lock (m_received)
            {
                int n = 0;
                while (n < count && m_received.Count > 0)
                    buffer[offset + n++] = m_received.Dequeue();
                return n;
            }
        }

        public string ReadExisting()
        {
            byte[] data;
            lock (m_received)
            {
                data = m_received.ToArray();
                m_received.Clear();
            }
            return Encoding.ASCII.GetString(data);
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            if (!IsOpen)
                throw new InvalidOperationException("Port is not open");
            if (write_serial(m_fd, buffer, offset, count, WriteTimeout) < 0)
                throw new IOException(string.Format("Failed to write to {0} (errno {1})", PortName, Marshal.GetLastWin32Error()));
        }

        public void Write(string text)
        {
            byte[] data = Encoding.ASCII.GetBytes(text);
            Write(data, 0, data.Length);
        }

        public void Close()
        {
            int fd = m_fd;
            m_fd = -1;
            if (fd < 0)
                return;
            if (m_reader != Thread.CurrentThread)
                m_reader.Join();
            close_serial(fd);
        }

        public void Dispose()
        {
            Close();
        }

        private volatile int m_fd = -1;
        private Thread m_reader;
        private readonly Queue<byte> m_received = new Queue<byte>();

        [DllImport("MonoPosixHelper", SetLastError = true)]
        private static extern int open_serial(string portName);

        [DllImport("MonoPosixHelper", SetLastError = true)]
        private static extern bool set_attributes(int fd, int baudRate, Parity parity, int dataBits, StopBits stopBits, Handshake handshake);

        [DllImport("MonoPosixHelper", SetLastError = true)]
        private static extern int set_signal(int fd, int signal, bool value);

        [DllImport("MonoPosixHelper", SetLastError = true)]
        private static extern bool poll_serial(int fd, out int error, int timeout);

        [DllImport("MonoPosixHelper", SetLastError = true)]
        private static extern int read_serial(int fd, byte[] buffer, int offset, int count);

        [DllImport("MonoPosixHelper", SetLastError = true)]
        private static extern int write_serial(int fd, byte[] buffer, int offset, int count, int timeout);

        [DllImport("MonoPosixHelper", SetLastError = true)]
        private static extern int close_serial(int fd);
    }
}
