using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Britetec.VidosLite;
using Britetec.VidosLite.Viewer;
using MivoTra.VideoSystems.RcppNet.Abstractions;
using MivoTra.VideoSystems.RcppNet.Wrapper;
using Xunit;
using MsgType = Britetec.VidosLite.Viewer.IntuiKeyboardMsg.MsgType;

namespace Britetec.Tests
{
    /// <summary>
    /// The operator keyboards, each created on a pseudo-terminal as KeyboardDetector.CreateKeyboardHandler
    /// creates it for a licensed port (this machine licenses none). Monitor 1 is decoder 0's line 1,
    /// coder 1, at 127.0.0.1, where the RCP+ stand-in takes the matrix requests.
    /// </summary>
    [Collection("RCP+ device")]
    public class KeyboardTests
    {
        /// <summary>
        /// Opcodes of the requests whose last payload DeviceGets waits for; each is checked under
        /// the num the test passes with it, 0 or 1.
        /// </summary>
        private const uint CamToMonitor = 0xE2110C31, SalvoToMonitor = 0xE2120C31, Ptzif = 0xE2150C31,
            ToggleFreeze = 0xE2160C31, UsePreset = 0xE2440C31;

        public KeyboardTests()
        {
            Config.Init();
            Config.SetString("monitorIndices", "001");
            Config.SetString("monitor001", "0 line=1 coder=1");
            Config.SetString("keyboard/password", "1234");
            Config.SetBool("keyboard/upsideDown", false, false);
            IPMatrixController.GetIpMatrixFromConfig();
        }

        [Fact]
        public void DczKeyboardUnlocksSelectsCameraRunsCommandsAndLocks()
        {
            using (PtyPair pty = new PtyPair())
            {
                DczKeyboardHandler handler = new DczKeyboardHandler(0);
                handler.CreateSerialPortForKbd(pty.Port);
                try
                {
                    // Waiting for this LED text, written on attach, makes sure the PIN goes to a
                    // keyboard that is already locked.
                    pty.WaitForText("[Led-Al][Led+69]");
                    pty.Send("[K+34][K+35][K+36][K+44][K+66]"); // PIN 1 2 3 4, Enter
                    pty.WaitForText("[Led+13]");

                    pty.Send("[K+35][K+66]"); // 2 Enter: camera 2 to the monitor
                    DeviceGets(CamToMonitor, 0, "00010002");
                    pty.Send("[J+05-03+00]"); // pan 5, tilt -3 (of 14)
                    // One joystick step is 0x1249 (4681): pan 5 gives 5 × 4681 = 23405 = 0x5B6D
                    // and tilt -3 gives -14043, 0xFFFFC925 in two's complement.
                    DeviceGets(Ptzif, 1, "01010000" + "00005B6D" + "FFFFC925" + "000000000000000000000000");
                    pty.Send("[K+38][K+36][K+66]"); // preset key, 3 Enter
                    DeviceGets(UsePreset, 1, "00010003");
                    pty.Send("[K+42][K+44][K+66]"); // salvo key, 4 Enter
                    DeviceGets(SalvoToMonitor, 0, "00010004");
                    // The freeze key toggles, so the expected payload depends on the pause state
                    // read before the key is sent.
                    bool frozen = MonitorWallCarrier.Pause.Video;
                    pty.Send("[K+85]");
                    DeviceGets(ToggleFreeze, 0, frozen ? "00000000" : "00000003");

                    // The same LED text already arrived at attach, so the buffer is cleared to
                    // make the next wait see only what the lock key causes.
                    pty.Clear();
                    pty.Send("[K+69]"); // lock key
                    pty.WaitForText("[Led-Al][Led+69]");
                    handler.UpdateKeyboardTimeout(); // a new timeout keeps it locked: the PIN unlocks it
                    pty.Send("[K+34][K+35][K+36][K+44][K+66]");
                    pty.WaitForText("[Led+13]");
                }
                finally
                {
                    // Detaching in finally keeps the handler off the port even when an assert
                    // fails, before the using block kills socat.
                    handler.RemoveSerialPortForKbd();
                }
            }
        }

        [Fact]
        public void IntuiKeyboardShowsMenusUnlocksAndSelectsCamera()
        {
            // An Intui pair parses the program's frames and acknowledges them, which the handler
            // needs in order to go on.
            using (PtyPair pty = new PtyPair(true))
            {
                IntuiKeyboardHandler handler = new IntuiKeyboardHandler(0);
                handler.CreateSerialPortForKbd(pty.Port);
                try
                {
                    // The handler must answer a NoOperation frame with NoOperationR before the
                    // keyboard enters terminal mode.
                    pty.Send(PtyPair.Frame(MsgType.NoOperation, 0));
                    pty.WaitFor(() => pty.Got(MsgType.NoOperationR));
                    pty.Send(PtyPair.Frame(MsgType.TerminalModeEntered));
                    pty.WaitFor(() => pty.Texts.Contains("Enter PIN"));
                    foreach (byte key in Encoding.ASCII.GetBytes("1234&")) // '&' (38) is the command key
                        pty.Send(PtyPair.Frame(MsgType.KeyPress, key));
                    pty.WaitFor(() => pty.Texts.Contains("Main Menu") && pty.Texts.Contains("IP Matrix"));

                    // Digit 5 followed by the command key (38) selects camera 5, which shows in
                    // the payload's last bytes as 0005.
                    pty.Send(PtyPair.Frame(MsgType.KeyPress, (byte)'5'));
                    pty.Send(PtyPair.Frame(MsgType.KeyPress, 38));
                    DeviceGets(CamToMonitor, 0, "00010005");
                    pty.WaitFor(() => pty.Texts.Contains("5"));
                    pty.Send(PtyPair.Frame(MsgType.JoystickMovement, 0x81, 2, 0)); // pan -1, tilt 2 (sign and size)
                    // Tilt 2 gives twice the pan size: 0x1110 = 2 × 0x888.
                    DeviceGets(Ptzif, 1, "01010000" + "00000888" + "00001110" + "000000000000000000000000");

                    // Detaching inside the try lets the test see the ExitTerminalMode frame that
                    // the handler sends on removal.
                    handler.RemoveSerialPortForKbd();
                    pty.WaitFor(() => pty.Got(MsgType.ExitTerminalMode));
                }
                finally
                {
                    handler.RemoveSerialPortForKbd();
                }
            }
        }

        /// <summary>
        /// A frame with a bad checksum is dropped, and a wrong PIN is refused: of the keys 1 (bad
        /// frame), 2 3 4 Enter and 1 2 3 4 Enter only the second PIN unlocks, after seven masked digits.
        /// </summary>
        [Fact]
        public void IntuiKeyboardDropsMalformedFrameAndRefusesWrongPin()
        {
            using (PtyPair pty = new PtyPair(true))
            {
                IntuiKeyboardHandler handler = new IntuiKeyboardHandler(0);
                handler.CreateSerialPortForKbd(pty.Port);
                try
                {
                    pty.Send(PtyPair.Frame(MsgType.TerminalModeEntered));
                    pty.WaitFor(() => pty.Texts.Contains("Enter PIN"));
                    byte[] malformed = PtyPair.Frame(MsgType.KeyPress, (byte)'1');
                    // Flipping bits of the last byte spoils the checksum while the frame keeps its
                    // length.
                    malformed[malformed.Length - 1] ^= 0x5A;
                    pty.Send(malformed);
                    // Gives the handler time to read and drop the bad frame before the valid keys
                    // follow.
                    Thread.Sleep(300);
                    foreach (byte key in Encoding.ASCII.GetBytes("234&1234&"))
                        pty.Send(PtyPair.Frame(MsgType.KeyPress, key));
                    pty.WaitFor(() => pty.Texts.Contains("Main Menu"));

                    // Each digit typed at the PIN prompt shows as one masked character: three for
                    // the wrong PIN 2 3 4 and four for 1 2 3 4 make 7, and the dropped '1' adds
                    // none.
                    Assert.Equal(7, pty.Texts.TakeWhile(t => t != "Main Menu").Count(t => t == "\u0095"));
                }
                finally
                {
                    handler.RemoveSerialPortForKbd();
                }
            }
        }

        [Fact]
        public void DczEmulatorTurnsClicksIntoKeys()
        {
            // The emulator takes its characters straight through DataReceivedHandler, with no port
            // or PIN in between.
            DczKeyboardEmulator emulator = new DczKeyboardEmulator();
            emulator.DataReceivedHandler('7');
            emulator.DataReceivedHandler('*'); // Enter
            DeviceGets(CamToMonitor, 0, "00010007");
            emulator.DataReceivedHandler('^'); // joystick tilt up one step
            DeviceGets(Ptzif, 1, "01010000" + "00000000" + "00001249" + "000000000000000000000000");
        }

        /// <summary>
        /// A port that the detector is told of stays unattached: no keyboard is licensed here.
        /// </summary>
        [Fact]
        public void KeyboardDetectorAttachesNoKeyboardBeyondTheLicence()
        {
            // The subclass reaches the protected AddKeyboard that a port arrival would call.
            Detector detector = new Detector();
            detector.Attach("COM3");
            // No port is licensed on this machine, so the added DCZ port must not appear among the
            // attached keyboards.
            Assert.Empty(detector.GetAttachedKbds());
            detector.Stop();
        }

        /// <summary>The WMI arrival of a DCZ keyboard's serial port (OnComPortConnected).</summary>
        private class Detector : KeyboardDetector
        {
            public void Attach(string port)
            {
                AddKeyboard(port, MatrixKeyboardType.DCZ);
            }
        }

        [Fact]
        public void MonitorWallFilterBlocksMouseAndKeysOtherThanTheEmulatorsAndEditingKeys()
        {
            // The current value is kept so the finally block can put it back after the filter has
            // been checked.
            uint contextMenuMode = Config.GetUInt32("contextMenuMode", 0);
            Config.SetInt32("inWinPTZMode", 0, false);
            Config.SetUInt32("contextMenuMode", 0, false);
            MonitorWallFilter filter = new MonitorWallFilter();
            try
            {
                // True means PreFilterMessage swallowed the message; the key goes in WParam, where
                // keyboard messages carry it.
                Func<int, Keys, bool> blocked = (msg, key) =>
                {
                    Message m = Message.Create(IntPtr.Zero, msg, (IntPtr)(int)key, IntPtr.Zero);
                    return filter.PreFilterMessage(ref m);
                };
                // Clicks, the wheel and a letter key are blocked, while arrow and Pause keys,
                // WM_CHAR and mouse moves pass.
                Assert.True(blocked(0x201, Keys.None));  // WM_LBUTTONDOWN
                Assert.True(blocked(0x20A, Keys.None));  // WM_MOUSEWHEEL
                Assert.True(blocked(0x100, Keys.A));     // WM_KEYDOWN
                Assert.False(blocked(0x100, Keys.Up));
                Assert.False(blocked(0x101, Keys.Pause));
                Assert.False(blocked(0x102, Keys.A));    // WM_CHAR
                Assert.False(blocked(0x200, Keys.None)); // WM_MOUSEMOVE
            }
            finally
            {
                Config.SetUInt32("contextMenuMode", contextMenuMode, false);
            }
        }

        /// <summary>
        /// Waits until the last write of the opcode with that num at 127.0.0.1 carried these bytes.
        /// </summary>
        private static void DeviceGets(uint opCode, ushort num, string hex)
        {
            // When WaitFor returns something other than hex, the equality assert fails and shows
            // what was returned.
            Assert.Equal(hex, DeviceStore.WaitFor("127.0.0.1", opCode, num, hex));
        }
    }

    /// <summary>
    /// A pseudo-terminal pair (socat) in place of a keyboard's serial line: the program opens Port;
    /// the test plays the keyboard at the other end and reads what the program sends. On an Intui
    /// line each request frame is acknowledged as the keyboard does, and the display texts are kept.
    /// </summary>
    internal sealed class PtyPair : IDisposable
    {
        /// <summary>
        /// Path of the link that socat creates for the program's end of the line.
        /// </summary>
        public readonly string Port;
        /// <summary>
        /// Frames parsed by the reader thread; Got and Texts read them on the test's thread under
        /// the same lock.
        /// </summary>
        private readonly List<IntuiKeyboardMsg> m_frames = new List<IntuiKeyboardMsg>();
        private readonly string m_dir;
        private readonly System.Diagnostics.Process m_socat;
        private readonly FileStream m_in, m_out;
        /// <summary>
        /// Everything the program wrote, as ASCII, guarded by its own lock for WaitForText and
        /// Clear.
        /// </summary>
        private readonly StringBuilder m_text = new StringBuilder();

        public PtyPair(bool intui = false)
        {
            // A fresh directory per pair keeps the two link names apart from any other pair's;
            // Dispose deletes it.
            m_dir = Path.Combine(Path.GetTempPath(), "kbd" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_dir);
            Port = Path.Combine(m_dir, "port");
            string keyboard = Path.Combine(m_dir, "keyboard");
            // Raw mode with echo off passes bytes unchanged and sends nothing written back to its
            // writer.
            m_socat = System.Diagnostics.Process.Start(new ProcessStartInfo("socat",
                string.Format("pty,link={0},raw,echo=0 pty,link={1},raw,echo=0", Port, keyboard)) { UseShellExecute = false });
            // Waits up to 100 × 50 ms = 5 s for both links; if they never appear, opening the
            // keyboard end throws and socat is killed.
            for (int i = 0; i < 100 && !(File.Exists(Port) && File.Exists(keyboard)); i++)
                Thread.Sleep(50);
            try
            {
                m_in = new FileStream(keyboard, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                m_out = new FileStream(keyboard, FileMode.Open, FileAccess.Write, FileShare.ReadWrite);
            }
            catch
            {
                m_socat.Kill();
                throw;
            }
            // A background thread does not keep the process alive while it is blocked in Read.
            new Thread(() => Read(intui)) { IsBackground = true }.Start();
        }

        public static byte[] Frame(MsgType type, params byte[] data)
        {
            IntuiKeyboardMsg msg = new IntuiKeyboardMsg(type);
            msg.Append(data, data.Length).CalcFrame();
            // Only the first RawMessageLength bytes of the message's buffer form the frame.
            return msg.GetRawMessage.Take(msg.RawMessageLength).ToArray();
        }

        public bool Got(MsgType type)
        {
            lock (m_frames)
                return m_frames.Any(f => f.MessageId == type);
        }

        /// <summary>The texts of the display frames, in order.</summary>
        public List<string> Texts
        {
            get
            {
                // The text is taken from payload byte 4 up to the second-to-last byte: a payload
                // of 10 bytes gives bytes 4 to 8.
                lock (m_frames)
                    return m_frames.Where(f => f.MessageId == MsgType.PrintSoftkey || f.MessageId == MsgType.PrintStatus)
                        .Select(f => new string(Enumerable.Range(4, f.DataPayloadLength - 5).Select(i => (char)f.GetDataByte(i)).ToArray())).ToList();
            }
        }

        /// <summary>
        /// Reads until the stream ends or throws IOException, as happens once Dispose kills socat;
        /// either way the thread stops quietly.
        /// </summary>
        private void Read(bool intui)
        {
            KeyboardMsgParser parser = new KeyboardMsgParser();
            byte[] buffer = new byte[1024];
            try
            {
                for (int n; (n = m_in.Read(buffer, 0, buffer.Length)) > 0;)
                {
                    lock (m_text)
                        m_text.Append(Encoding.ASCII.GetString(buffer, 0, n));
                    if (!intui)
                        continue;
                    // The parser keeps partial frames across reads, and the inner loop drains
                    // every complete frame it holds.
                    parser.AddNewData(buffer.Take(n).ToArray());
                    for (IntuiKeyboardMsg msg; (msg = parser.GetNextMessage()) != null;)
                    {
                        lock (m_frames)
                            m_frames.Add(msg);
                        // The reply type is taken as the next MsgType value, as NoOperation is
                        // followed by NoOperationR.
                        if (msg.HasResponse)
                            Send(Frame(msg.MessageId + 1, 0));
                    }
                }
            }
            catch (IOException)
            {
            }
        }

        public void Send(string text)
        {
            Send(Encoding.ASCII.GetBytes(text));
        }

        public void Send(byte[] data)
        {
            // The lock keeps the reader's acknowledgements and the test's sends from interleaving
            // in the stream.
            lock (m_out)
            {
                m_out.Write(data, 0, data.Length);
                m_out.Flush();
            }
        }

        public void Clear()
        {
            lock (m_text)
                m_text.Clear();
        }

        public void WaitForText(string text)
        {
            WaitFor(() => { lock (m_text) return m_text.ToString().Contains(text); });
        }

        public void WaitFor(Func<bool> condition)
        {
            // Polls every 20 ms, and the assert fails once 10 s have passed without the condition
            // coming true.
            for (DateTime end = DateTime.Now.AddSeconds(10); !condition(); Thread.Sleep(20))
                Assert.True(DateTime.Now < end, "the keyboard got no such answer");
        }

        public void Dispose()
        {
            // Killing socat first closes the pseudo-terminals, so the reader's Read returns before
            // the streams are disposed.
            m_socat.Kill();
            m_socat.WaitForExit();
            m_in.Dispose();
            m_out.Dispose();
            Directory.Delete(m_dir, true);
        }
    }
}
