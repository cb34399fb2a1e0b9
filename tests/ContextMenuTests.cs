using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Britetec.VidosLite;
using Britetec.VidosLite.Viewer;
using MivoTra.VideoSystems.RcppNet.Abstractions;
using MivoTra.VideoSystems.RcppNet.Wrapper;
using Xunit;

namespace Britetec.Tests
{
    /// <summary>
    /// Reads and writes the store of the RCP+ device stand-in that answers for a host of this
    /// machine, the way a device's configuration holds it (payloads as hex).
    /// </summary>
    internal static class DeviceStore
    {
        public static string Read(string host, uint writeOpCode, int num)
        {
            string hex = null;
            new RcpClient("https://service@" + host).sendRequest(5000, unchecked((OpCode)(writeOpCode & ~1u)), 0, (ushort)num, new RcpOutputStream(),
                new RcpCallback((obj, hdr, ris) => { var data = new byte[ris.available()]; ris.read(data, 0, data.Length); hex = BitConverter.ToString(data).Replace("-", ""); }), null);
            return hex;
        }

        public static void Write(string host, uint writeOpCode, int num, string hex)
        {
            var ros = new RcpOutputStream();
            for (int i = 0; i < hex.Length; i += 2)
                ros.writeOctet(Convert.ToByte(hex.Substring(i, 2), 16));
            new RcpClient("https://service@" + host, 0, (ushort)num).sendRequest(5000, unchecked((OpCode)writeOpCode), ros);
        }

        /// <summary>Waits until the store holds the expected payload (requests sent from a thread).</summary>
        public static string WaitFor(string host, uint writeOpCode, int num, string hex)
        {
            string read = Read(host, writeOpCode, num);
            for (DateTime end = DateTime.Now.AddSeconds(5); read != hex && DateTime.Now < end; Thread.Sleep(20))
                read = Read(host, writeOpCode, num);
            return read;
        }
    }

    /// <summary>
    /// Line 1 opened the way the carrier opens a licensed line, its tile 1 connected to a camera of
    /// this machine; the configuration holds one camera, one salvo and one favorite.
    /// </summary>
    public class MenuFixture : IDisposable
    {
        public readonly MainForm Form;
        public readonly LayoutTile Tile;

        public MenuFixture()
        {
            Config.Init();
            Config.SetUInt32("contextMenuMode", (uint)ContextMenuOption.MaskAll, false);
            Config.SetString("users/service", "");
            Config.SetString("salvoCameraIndices", "005");
            Config.SetString("salvoCameraRaw005", "127.0.0.1,1,0,2,");
            Config.SetString("salvo2", "005005");
            Config.SetString("favorite13", "2");
            foreach (string key in new[] { "metadataOverlayMode", "insightsOverlayMode", "inWinPTZMode", "digitalZoomPersistenceMode", "cameoAspectRatio",
                "videoZoomMode", "renderingMode", "stamping/name/mode", "stamping/time/mode", "stamping/alarm/mode" })
                Config.SetInt32(key, 0, false);
            foreach (string codec in new[] { "H264", "H265", "H26x" })
                Config.SetInt32("maxInstancesHwDecoding" + codec, 8, false);
            // A debug mode keeps the watchdog unarmed (Mono's Process.Responding is always false).
            Form = new MainForm(new Rectangle(0, 0, 640, 480), 1, true, false, (uint)DebugModeType.ExtendedLogging);
            Form.Show();
            Tile = Form.LayoutManagerInstance.GetTileByCoderId(1);
            Tile.ConnectVideo("https://user:secret@127.0.0.1", 1, 1, 0, false, "", 0, 0, 0, 0, 0, 0, 0, "", "");
            for (DateTime end = DateTime.Now.AddSeconds(10); !HasDeviceInfo() && DateTime.Now < end; Thread.Sleep(10))
                Application.DoEvents();
            if (!HasDeviceInfo())
                throw new TimeoutException("Tile 1 got no device information for the menu within 10 s (state " + Tile.Controls.OfType<Monitor>().Single().State + ")");
        }

        /// <summary>The menu's Modify Connection entries need the line and encoder of the device.</summary>
        private bool HasDeviceInfo()
        {
            DeviceProxyInfo info = Tile.Source == null ? null : Tile.Source.ProxyInfo;
            return info != null && info.Encoders != null && info.Encoders.ContainsKey(1);
        }

        /// <summary>Opens the menu as a right click into tile 1 does and finds an item by its path of text prefixes.</summary>
        public ToolStripMenuItem Item(string path)
        {
            if (Form.ContextMenuStrip == null)
                Form.ShowContextMenu(0, 0, 10, 10);
            ToolStripMenuItem item = null;
            ToolStripItemCollection items = Form.ContextMenuStrip.Items;
            foreach (string text in path.Split('|'))
            {
                item = items.OfType<ToolStripMenuItem>().First(i => i.Text.StartsWith(text));
                items = item.DropDownItems;
            }
            return item;
        }

        public void CloseMenu()
        {
            Form.CloseContextMenu();
        }

        public void Dispose()
        {
            Form.Dispose();
        }
    }

    [Collection("RCP+ device")]
    public class ContextMenuTests : IClassFixture<MenuFixture>
    {
        private const string Own = "127.0.0.1";
        private readonly MenuFixture m_menu;

        public ContextMenuTests(MenuFixture menu)
        {
            m_menu = menu;
        }

        /// <summary>
        /// A menu command, or (#) a handler whose entry the menu offers only on a decoder device or
        /// with several screens, sends its request to the device service of this machine.
        /// </summary>
        [Theory]
        [InlineData("Monitor 1.1|Connect Camera|5 ", 0xE2110C31u, 1, "00010005")]
        [InlineData("Monitor 1.1|Connect Salvo|2 ", 0xE2120C31u, 1, "00010002")]
        [InlineData("Monitor 1.1|Modify Connection|RCP+ [rcpp:1756]|Line 1|Encoder 1|UDP Multicast", 0xE20C1031u, 1,
            "rcpp://user:secret@127.0.0.1:1756 type=VIP screen=1 tile=1 line=1 coder=1 protocol=udp multicast=true")]
        [InlineData("Monitor 1.1|Go to Preset|Preset 3", 0xE2440C31u, 1, "00010003")]
        [InlineData("Monitor 1.1|Store Preset|Preset 4", 0xE2450C31u, 1, "00010004")]
        [InlineData("Monitor 1.1|Freeze", 0xE2160C31u, 0, "01010003")]
        [InlineData("Monitor 1.1|Unfreeze", 0xE2160C31u, 0, "01010000")]
        [InlineData("Monitor 1.1|Set Fullscreen Mode|Fullscreen", 0xE21B0C31u, 0, "01010001")]
        [InlineData("Monitor 1.1|Set Fullscreen Mode|Picture-in-Picture", 0xE21B0C31u, 0, "01010002")]
        [InlineData("Screen 1|Disconnect All", 0xE22B0C31u, 1, "")]
        [InlineData("Screen 1|Select Layout|3x3", 0x09A20C31u, 1, "0003")]
        [InlineData("All Screens|Monitor Info", 0xE2190431u, 0, "00000001")]
        [InlineData("All Screens|Camera Info", 0xE2190431u, 0, "00000002")]
        [InlineData("All Screens|Load Info", 0xE2190431u, 0, "00000003")]
        [InlineData("All Screens|Load Favorite|Favorite 3", 0xE21C0431u, 0, "00000003")]
        [InlineData("All Screens|Save Favorite|Favorite 4", 0xE2250431u, 0, "00000004")]
        [InlineData("All Screens|Delete Favorite|Favorite 3", 0xE2250431u, 0, "00010003")]
        [InlineData("All Screens|Freeze All", 0xE2160C31u, 0, "00000003")]
        [InlineData("All Screens|Unfreeze All", 0xE2160C31u, 0, "00000000")]
        [InlineData("All Screens|Configuration|Overlays|Text Overlay|Name|Top", 0x00840131u, 0, "02")]
        [InlineData("All Screens|Configuration|Overlays|Text Overlay|Time|Bottom", 0x00850131u, 0, "01")]
        [InlineData("All Screens|Configuration|Overlays|Text Overlay|Alarm|Custom", 0x008E0131u, 0, "03")]
        [InlineData("All Screens|Configuration|Overlays|Metadata Overlay|Default", 0xE26D0831u, 0, "0000000F")]
        [InlineData("All Screens|Configuration|Overlays|Insights Overlay|All", 0xE2610431u, 0, "0000001F")]
        [InlineData("All Screens|Configuration|Mouse-based PTZ|On", 0xE25C0431u, 0, "00000001")]
        [InlineData("All Screens|Configuration|Digital Zoom Persistence Mode|Per Camera Key", 0xE23E0131u, 0, "03")]
        [InlineData("All Screens|Configuration|Monitor Aspect Ratio|16:9", 0xE2030131u, 0, "01")]
        [InlineData("All Screens|Configuration|Video Scaling|Stretch", 0xE20C0431u, 0, "00000001")]
        [InlineData("All Screens|Configuration|Rendering Mode|Fluent", 0xE24D0831u, 0, "00000002")]
        [InlineData("All Screens|Configuration|GPU Decoding|Max Instances|4 ", 0xE25E0C31u, 0, "000100000004000200000004000300000004")]
        [InlineData("#ScreenOrientationOverride_Click=2", 0xE23D0C31u, 0, "0102")]
        [InlineData("#AutomaticScreenResolutionChange_Click=4", 0xE2050131u, 0, "04")]
        [InlineData("#LineToScreenAssignmentMode_Click=2", 0xE26C0431u, 0, "00000002")]
        public void MenuCommandSendsItsRequest(string command, uint opCode, int num, string payload)
        {
            if (payload.Contains("://"))
                payload = BitConverter.ToString(Encoding.ASCII.GetBytes(payload + "\0")).Replace("-", "");
            DeviceStore.Write(Own, opCode, num, "FF");

            if (command.StartsWith("#"))
            {
                string[] handler = command.Substring(1).Split('=');
                typeof(MainForm).GetMethod(handler[0], BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(m_menu.Form, new object[] { new ToolStripMenuItem { Tag = int.Parse(handler[1]) }, EventArgs.Empty });
            }
            else
                m_menu.Item(command).PerformClick();

            Assert.Equal(payload, DeviceStore.Read(Own, opCode, num));
        }

        /// <summary>
        /// Disconnect reads the device's list of active connections and closes the session that
        /// shows this line and tile.
        /// </summary>
        [Fact]
        public void DisconnectClosesTheSessionOfTheTileFromTheDevicesConnectionList()
        {
            DeviceStore.Write(Own, 0xFFC10C31u, 0, "00000000" + "0201" + "0000" + "00000007" + new string('0', 24) +
                                                   "00000000" + "0101" + "0000" + "00001234" + new string('0', 24));
            var sent = new List<string>();
            Action<string> log = rcpplus.StandInDevice.Log;
            rcpplus.StandInDevice.Log = line => { lock (sent) sent.Add(line); log(line); };
            try
            {
                m_menu.Item("Monitor 1.1|Disconnect").PerformClick();
            }
            finally
            {
                rcpplus.StandInDevice.Log = log;
            }
            Assert.Contains(sent, line => line.Contains("write 0xFF0D0C31") && line.Contains("session 4660,"));
            Assert.DoesNotContain(sent, line => line.Contains("write 0xFF0D0C31") && line.Contains("session 7,"));
        }

        /// <summary>
        /// The menu lists the cameras and salvos of the configuration and checks the current state
        /// of the tile and of the settings; each entry appears with its own contextMenuMode bit. A
        /// codec whose hardware decoding is off is offered to be turned on, which drops its override.
        /// </summary>
        [Fact]
        public void MenuShowsTheConfiguredListsAndTheCurrentState()
        {
            Assert.Equal("5 [127.0.0.1 Line 1 Preset 2]", m_menu.Item("Monitor 1.1|Connect Camera|5 ").Text);
            Assert.Equal("2 [2 Cameras, Cycle Time 10s]", m_menu.Item("Monitor 1.1|Connect Salvo|2 ").Text);
            Assert.False(m_menu.Item("Screen 1|Leave Fullscreen Mode").Enabled);

            m_menu.Tile.SetFullScreen(true);
            Config.SetInt32("renderingMode", (int)RenderingModeType.Fluent, false);
            m_menu.CloseMenu();
            try
            {
                Assert.True(m_menu.Item("Monitor 1.1|Set Fullscreen Mode|Fullscreen").Checked);
                Assert.True(m_menu.Item("All Screens|Configuration|Rendering Mode|Fluent").Checked);
                m_menu.Item("Screen 1|Leave Fullscreen Mode").PerformClick();
                Assert.Equal("01000000", DeviceStore.Read(Own, 0xE21B0C31u, 0));

                Config.SetInt32("maxInstancesHwDecodingH264Override", 0, false);
                m_menu.CloseMenu();
                Assert.False(m_menu.Item("All Screens|Configuration|GPU Decoding|Codecs|H.264").Checked);
                m_menu.Item("All Screens|Configuration|GPU Decoding|Codecs|H.264").PerformClick();
                Assert.Equal("0001FFFFFFFF0002FFFFFFFF0003FFFFFFFF", DeviceStore.Read(Own, 0xE25E0C31u, 0));

                Config.SetUInt32("contextMenuMode", (uint)ContextMenuOption.TextOverlay, false);
                m_menu.CloseMenu();
                var overlays = m_menu.Item("All Screens|Configuration|Overlays").DropDownItems.Cast<ToolStripItem>().Select(i => i.Text);
                Assert.Equal(new[] { "Text Overlay" }, overlays);

                m_menu.Item("Context Menu Options|Operations").PerformClick();
                Assert.Equal((uint)ContextMenuOption.MaskOperations, Config.GetUInt32("contextMenuMode", 0));
            }
            finally
            {
                m_menu.Tile.SetFullScreen(false);
                Config.SetInt32("renderingMode", 0, false);
                Config.SetInt32("maxInstancesHwDecodingH264Override", -1, false);
                Config.SetUInt32("contextMenuMode", (uint)ContextMenuOption.MaskAll, false);
                m_menu.CloseMenu();
            }
        }
    }
}
