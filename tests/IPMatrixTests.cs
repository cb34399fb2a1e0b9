using System;
using System.IO;
using Britetec.VidosLite;
using Britetec.VidosLite.Viewer;
using Xunit;

namespace Britetec.Tests
{
    [Collection("RCP+ device")]
    public class IPMatrixTests
    {
        private const string Own = "127.0.0.1";
        private const string Slave = "127.0.0.2"; // also this machine (loopback)

        /// <summary>
        /// Two monitors (tiles 1 and 2 of line 1) on decoder 0, which the configuration points at
        /// this machine; the controller is created the way the keyboards create theirs.
        /// </summary>
        private static IPMatrixController Controller()
        {
            Config.Init();
            Config.SetString("users/user", "");
            Config.SetUInt32("ipAddress", 0x0100007Fu, false);
            Config.SetUInt32("decoderIp0", 0x0100007Fu, false);
            Config.SetInt32("monitorStartIndex0_1", 1, false);
            Config.SetString("monitorIndices", "001 002");
            Config.SetString("monitor001", "0 line=1 coder=1");
            Config.SetString("monitor002", "0 line=1 coder=2");
            IPMatrixController.GetIpMatrixFromConfig();
            return new IPMatrixController(0);
        }

        private static IPMatrixController.Message Message(uint actionId, params int[] data)
        {
            var msg = new IPMatrixController.Message(actionId, data.Length);
            foreach (int d in data)
                msg.AddData(d);
            return msg;
        }

        /// <summary>
        /// A keyboard action reaches the decoder of the current monitor (tile 1) or every decoder. A
        /// monitor whose address is a host name is no valid monitor and gets no highlight.
        /// </summary>
        [Theory]
        [InlineData("store preset", 0xE2450C31u, 1, "00010004")]
        [InlineData("highlight", 0xE2170C31u, 0, "0102000100000000")]
        [InlineData("highlight after a monitor named by host", 0xE2170C31u, 0, "0102000100000000")]
        [InlineData("fullscreen", 0xE21B0C31u, 0, "01010002")]
        [InlineData("load favorite", 0xE21C0431u, 0, "00000003")]
        [InlineData("store favorite", 0xE2250431u, 0, "00000003")]
        [InlineData("pause salvos", 0xE2220031u, 0, "01")]
        [InlineData("mute audio", 0xE2310031u, 0, "01")]
        public void KeyboardActionSendsItsRequest(string action, uint opCode, int num, string payload)
        {
            IPMatrixController controller = Controller();
            DeviceStore.Write(Own, opCode, num, "FF");
            try
            {
                switch (action)
                {
                    case "store preset": controller.OnSetPreset(Message((uint)IPMatrixController.SelCmdType.SEL_PRESET, 1, 4)); break;
                    case "highlight": controller.OnSetHighlight(Message((uint)IPMatrixController.SelCmdType.SEL_HIGHLIGHT, 2)); break;
                    case "highlight after a monitor named by host": Config.SetString("monitor003", "https://user@decoder line=1 coder=3"); controller.OnSetHighlight(Message((uint)IPMatrixController.SelCmdType.SEL_HIGHLIGHT, 3)); controller.OnSetHighlight(Message((uint)IPMatrixController.SelCmdType.SEL_HIGHLIGHT, 2)); break;
                    case "fullscreen": controller.OnToggleFullscreen(2); break;
                    case "load favorite": controller.OnFavoriteAction(Message((uint)IPMatrixController.SelCmdType.SEL_FAVORITE, 3)); break;
                    case "store favorite": controller.OnFavoriteAction(Message((uint)IPMatrixController.SelCmdType.SEL_FAVORITE_STORE, 3)); break;
                    case "pause salvos": MonitorWallCarrier.Pause.Salvo = true; controller.OnPauseSalvos(); break;
                    case "mute audio": MonitorWallCarrier.Pause.Audio = true; controller.OnMuteAudio(); break;
                }
                Assert.Equal(payload, DeviceStore.WaitFor(Own, opCode, num, payload));
            }
            finally
            {
                MonitorWallCarrier.Pause.Salvo = MonitorWallCarrier.Pause.Audio = false;
                controller.Stop();
            }
        }

        /// <summary>
        /// This machine is the master (decoder 0) of a group with one slave, both reached on this
        /// machine; each device holds its number of licensed channels.
        /// </summary>
        internal static void DecoderGroup(string servicePassword)
        {
            Config.Init();
            Config.SetString("users/service", servicePassword);
            Config.SetUInt32("ipAddress", 0x0100007Fu, false);
            Config.SetUInt32("decoderIp0", 0x0100007Fu, false);
            Config.SetUInt32("decoderIp1", 0x0200007Fu, false);
            Config.SetUInt32("decoderIp2", 0, false);
            Config.SetUInt32("decoderIp3", 0, false);
            Config.SetInt32("decoderGroupLicensedChannels", 5, false);
            Config.SetUInt32("decoderGroupLicensedChannelsSystemTimeS", 0, false);
            DeviceStore.Write(Own, 0xE21D0C31u, 0, "0100007F0001" + "0100007F" + "0200007F0001" + "0200007F");
            DeviceStore.Write(Slave, 0xE21D0C31u, 0, "");
            DeviceStore.Write(Own, 0xE21F0431u, 0, "00000004");
            DeviceStore.Write(Slave, 0xE21F0431u, 0, "00000003");
        }

        /// <summary>
        /// A service password that makes the device URL malformed gets every request refused: the
        /// slave and the licensed channels stay as they were, and each failure is logged.
        /// </summary>
        [Fact]
        public void RefusedRequestsLeaveSlaveAndLicensedChannelsUnchangedAndAreLogged()
        {
            DecoderGroup("bad/password");
            var log = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(TextWriter.Synchronized(log));
            try
            {
                IPMatrixConfigHandler.SynchronizeConfig(IPMatrixConfigSectionType.DecoderGroup);
            }
            finally
            {
                Console.SetOut(console);
                Config.SetString("users/service", "");
            }

            Assert.Equal("", DeviceStore.Read(Slave, 0xE21D0C31u, 0));
            Assert.Equal(5, Config.GetInt32("decoderGroupLicensedChannels", 0));
            Assert.Contains("Failed to synchronize IP matrix configuration, configure decoder group did not succeed", log.ToString());
            Assert.Contains("Failed to synchronize IP matrix configuration, get licensed channels did not succeed", log.ToString());
        }
    }
}
