using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Britetec.VidosLite;
using Britetec.VidosLite.Viewer;
using EvleDex;
using Xunit;

namespace Britetec.Tests
{
    /// <summary>
    /// Video in a tile: a main form is opened for a line as the carrier opens a licensed one (debug
    /// mode 1 keeps the watchdog unarmed), and its first tile is given a source of the video SDK's
    /// stand-in (stubs/EvleDex).
    /// </summary>
    public class TileTests
    {
        private const string Camera = "https://user:secret@127.0.0.1";

        /// <summary>
        /// Pumps the messages that carry the SDK's events until done() holds, for 10 s at most.
        /// </summary>
        private static bool Pump(Func<bool> done)
        {
            for (DateTime end = DateTime.Now.AddSeconds(10); !done() && DateTime.Now < end; System.Threading.Thread.Sleep(10))
                Application.DoEvents();
            return done();
        }

        private static Monitor MonitorOf(LayoutTile tile)
        {
            return tile.Controls.OfType<Monitor>().Single();
        }

        private static LayoutTile Connect(MainForm form, string url, int flags, int coderId = 1)
        {
            form.Show();
            LayoutTile tile = form.LayoutManagerInstance.GetTileByCoderId(coderId);
            tile.ConnectVideo(url, 0, 1, flags, true, "", 0, 0, 0, 0, 0, 0, 0, "", "");
            Pump(() => MonitorOf(tile).State != DisplayStateEnum.Idle);
            return tile;
        }

        private static object StateOf(object standIn, string name)
        {
            return standIn.GetType().GetProperty(name).GetValue(standIn);
        }

        [Fact]
        public void TileShowsItsSourceUntilItIsEmptied()
        {
            using (MainForm form = new MainForm(new Rectangle(0, 0, 640, 480), 1, true, false, 1))
            {
                LayoutTile tile = Connect(form, Camera, 0);
                Monitor monitor = MonitorOf(tile);
                List<int> disconnected = new List<int>();
                LayoutTile.TileDisconnectedDelegate onDisconnected = (lineId, coderId) => disconnected.Add(coderId);

                Assert.Equal(DisplayStateEnum.Display, monitor.State);
                Assert.IsType<MitaLiaDisplay>(monitor.CurrentControl);
                // The video's size (the picture painted) is that of a tile of a 640 x 480 screen.
                Assert.True(Pump(() => tile.VideoMemoryLoad == (int)VideoMemoryCostIndicator.SubHD));
                Assert.Equal(tile.VideoMemoryLoad, form.LayoutManagerInstance.VideoMemoryLoad);

                LayoutTile.TileDisconnected += onDisconnected;
                tile.Disconnect(true);
                LayoutTile.TileDisconnected -= onDisconnected;

                Assert.IsType<EmptyDisplay>(monitor.CurrentControl);
                Assert.Null(tile.Source);
                Assert.Equal(new[] { 1 }, disconnected);
                Assert.Equal(0, tile.VideoMemoryLoad);
            }
        }

        [Fact]
        public void UrlWithoutHostEndsInConnectError()
        {
            using (MainForm form = new MainForm(new Rectangle(0, 0, 640, 480), 1, true, false, 1))
                Assert.Equal(DisplayStateEnum.ConnectError, MonitorOf(Connect(form, "https://user:secret@", 0)).State);
        }

        [Fact]
        public void UrlRefusedBySecuritySettingsEndsInConnectError()
        {
            using (MainForm form = new MainForm(new Rectangle(0, 0, 640, 480), 1, true, false, 1))
                Assert.Equal(DisplayStateEnum.ConnectError, MonitorOf(Connect(form, "http://user:secret@127.0.0.1", 0)).State);
        }

        [Fact]
        public void TilesOfOneDeviceShareItsProxyUntilTheLastIsEmptied()
        {
            using (MainForm form = new MainForm(new Rectangle(0, 0, 640, 480), 1, true, false, 1))
            {
                // A user of its own, so that no proxy of another test's tiles is shared.
                LayoutTile first = Connect(form, "https://pool:secret@127.0.0.1", 0);
                LayoutTile second = Connect(form, "https://pool:secret@127.0.0.1", 0, 2);
                FieldInfo proxyField = typeof(MitaLiaDisplay).GetField("m_proxy", BindingFlags.NonPublic | BindingFlags.Instance);
                IDeviceProxy proxy = (IDeviceProxy)proxyField.GetValue(MonitorOf(first).CurrentControl);

                Assert.Same(proxy, proxyField.GetValue(MonitorOf(second).CurrentControl));
                first.Disconnect(true);
                Assert.Equal(ConnectResultEnum.creConnected, proxy.ConnectionState);
                second.Disconnect(true);
                Assert.Equal(ConnectResultEnum.creConnectionTerminated, proxy.ConnectionState);
            }
        }

        [Fact]
        public void TileCommandsReachTheSdkAndReturnItsResults()
        {
            using (MainForm form = new MainForm(new Rectangle(0, 0, 640, 480), 1, true, false, 1))
            {
                // The program's start creates the videos folder.
                Directory.CreateDirectory(Config.GetVideosDir());
                string[] videos = Directory.GetFiles(Config.GetVideosDir());
                // Flag 2048 asks for the audio of the line.
                LayoutTile tile = Connect(form, Camera, 2048);
                CameoClass cameo = (CameoClass)MonitorOf(tile).AxCameoControl.GetOcx();
                IDeviceProxy device = new DeviceConnectorClass().Connect(Camera, "GCA.VIP.DeviceProxy");
                ICameraController camera = device.VideoInputs[1].CameraController;
                IDataStream live = tile.Source.VideoDataStream;

                Assert.True(tile.SetPTZIF(0.5, -2, 0.25, 0, 0));
                Assert.Equal(new object[] { 50, -100, 25 }, new[] { "PanSpeed", "TiltSpeed", "ZoomSpeed" }.Select(name => StateOf(camera, name)));
                tile.StopPTZIF();
                Assert.Equal(0, StateOf(camera, "PanSpeed"));
                Assert.True(tile.SetPreset(true, 7));
                Assert.Equal(7, StateOf(camera, "Preset"));
                Assert.True(tile.SetRelayState(1, true));
                Assert.True(device.Relays[1].GetState());
                Assert.False(tile.SetRelayState(2, true));
                Assert.True(tile.NotifyPTZKeyboardEvent(1));
                Assert.Equal(100, tile.Source.AudioDataStream.Volume);
                tile.Mute(true);
                Assert.Equal(0, tile.Source.AudioDataStream.Volume);

                Assert.True(tile.Freeze(false, true));
                Assert.True(cameo.FrozenVca && !cameo.FrozenVideo);
                Assert.True(tile.SetRecordingMode(1));
                Assert.True(tile.SetRecordingMode(0));
                string[] recorded = Directory.GetFiles(Config.GetVideosDir(), "Line1_Tile1_*.mp4").Except(videos).ToArray();
                Array.ForEach(recorded, File.Delete);
                Assert.Single(recorded);

                DateTime timeStampUtc;
                int localTimeOffsetS;
                Bitmap snapshot;
                Assert.True(Pump(() => cameo.NativeVideoWidth > 0));
                tile.GetSnapshot(out timeStampUtc, out localTimeOffsetS, out snapshot);
                Assert.Equal(new Size(cameo.NativeVideoWidth, cameo.NativeVideoHeight), snapshot.Size);
                Assert.InRange(timeStampUtc, DateTime.UtcNow.AddMinutes(-1), DateTime.UtcNow);

                int playbackSpeed;
                Assert.True(tile.SetPlaybackSpeed(0, -50));
                Assert.True(LayoutManager.TryGetPlaybackSpeed(1, 1, out playbackSpeed) && playbackSpeed == -50);
                Assert.NotSame(live, tile.Source.VideoDataStream);
                Assert.True(tile.SetPlaybackSkip(1));
                Assert.True(tile.SetPlaybackTime(DateTime.UtcNow.AddMinutes(1)));
                Assert.Same(live, tile.Source.VideoDataStream);
            }
        }

        /// <summary>
        /// A source with the metadata flag shows the configured metadata overlay from its first frame.
        /// </summary>
        [Fact]
        public void MetadataSourceSetsTheOverlayMode()
        {
            Config.Init();
            Config.SetUInt32("metadataOverlayMode", MitaLiaDisplay.DefaultMetadataOverlayMode, false);
            try
            {
                using (MainForm form = new MainForm(new Rectangle(0, 0, 640, 480), 1, true, false, 1))
                {
                    LayoutTile tile = Connect(form, Camera, (int)EncoderFlagsEnum.Metadata);
                    IVcaConfig vcaConfig = (IVcaConfig)MonitorOf(tile).AxCameoControl.VcaConfig;
                    Assert.Equal(MitaLiaDisplay.DefaultMetadataOverlayMode, (uint)vcaConfig.DisplayMode);
                }
            }
            finally
            {
                Config.RemoveElement("metadataOverlayMode", false);
                Config.Close();
            }
        }

        /// <summary>
        /// The mouse (X input, as xdotool gives it) on a connected tile's video: with mouse-based PTZ
        /// a left drag moves the tile's camera, which stops once the button is released; a right click
        /// opens the line's menu. The carrier hands the mouse to the lines it opened, so this line
        /// is entered there as Run enters it.
        /// </summary>
        [Fact]
        public void MouseOnTheVideoMovesTheCameraAndOpensTheMenu()
        {
            Config.Init();
            Config.SetUInt32("contextMenuMode", (uint)ContextMenuOption.MaskAll, false);
            Config.SetInt32("inWinPTZMode", 1, false);
            var lines = (SortedDictionary<int, MainForm>)typeof(MonitorWallCarrier).GetField("s_mainForms", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Action<string> xdotool = args => System.Diagnostics.Process.Start("xdotool", args).WaitForExit();
            try
            {
                using (MainForm form = new MainForm(new Rectangle(0, 0, 640, 480), 1, true, false, 1))
                {
                    lines[1] = form;
                    LayoutTile tile = Connect(form, Camera, 0);
                    ICameraController camera = new DeviceConnectorClass().Connect(Camera, "GCA.VIP.DeviceProxy").VideoInputs[1].CameraController;
                    Control video = MonitorOf(tile).AxCameoControl;
                    Point centre = video.PointToScreen(new Point(video.Width / 2, video.Height / 2));

                    xdotool($"mousemove {centre.X} {centre.Y} mousedown 1");
                    Assert.True(Pump(() => Control.MouseButtons == MouseButtons.Left));
                    xdotool($"mousemove {centre.X + 40} {centre.Y - 30}");
                    Assert.True(Pump(() => (int)StateOf(camera, "PanSpeed") > 0 && (int)StateOf(camera, "TiltSpeed") > 0));
                    xdotool($"mouseup 1 mousemove {centre.X} {centre.Y}");
                    Assert.True(Pump(() => (int)StateOf(camera, "PanSpeed") == 0 && (int)StateOf(camera, "TiltSpeed") == 0));

                    xdotool("click 3");
                    Assert.True(Pump(() => form.ContextMenuStrip != null && form.ContextMenuStrip.Visible));
                }
            }
            finally
            {
                lines.Remove(1);
                Config.RemoveElement("contextMenuMode", false);
                Config.RemoveElement("inWinPTZMode", false);
                Config.Close();
            }
        }

        [Fact]
        public void TileEventsShowInTheOverlay()
        {
            Config.Init();
            Config.SetInt32("stamping/name/mode", (int)TextOverlayHandler.StampingModeType.Bottom, false);
            Config.SetInt32("stamping/time/mode", (int)TextOverlayHandler.StampingModeType.Top, false);
            Config.SetInt32("stamping/alarm/mode", (int)TextOverlayHandler.StampingModeType.Bottom, false);
            Config.SetString("stamping/alarm/text[@id='0']", "ALARM", false);
            KeyValuePair<int, Display> line = Display.GetDisplaysByLine().First();
            TextOverlayHandler.Instance = null;
            TextOverlayHandler.Create();
            TextOverlayHandler.Instance.Init(new SortedDictionary<int, Display> { { line.Key, line.Value } });
            TextOverlayHandler.Instance.Start();
            Func<Func<string, bool>, bool> shown = text => Pump(() => Application.OpenForms.OfType<TextOverlayForm>().Any(form => form.Visible && text(form.LabelText.Text)));
            try
            {
                using (MainForm form = new MainForm(line.Value.RelatedScreen.Bounds, line.Key, true, false, 1))
                {
                    LayoutTile tile = Connect(form, Camera, 0);

                    Assert.True(shown(text => text == "127.0.0.1"));
                    string time = null;
                    Assert.True(shown(text => Regex.IsMatch(text, @"^\d\d:\d\d:\d\d$") && (time = text) != null));
                    // The video's time runs on.
                    Assert.True(shown(text => Regex.IsMatch(text, @"^\d\d:\d\d:\d\d$") && text != time));
                    Assert.True(tile.Freeze(true, false));
                    Assert.True(shown(text => text == "FREEZE"));
                    Assert.True(tile.TriggerCameoAlarm(60));
                    Assert.True(shown(text => text == "ALARM"));
                    Assert.True(tile.SetPlaybackSpeed(0, 50));
                    Assert.True(shown(text => text == "R 0.5x"));
                }
            }
            finally
            {
                TextOverlayHandler.Instance.Stop();
                foreach (string name in new[] { "stamping/name/mode", "stamping/time/mode", "stamping/alarm/mode", "stamping/alarm/text[@id='0']" })
                    Config.RemoveElement(name, false);
                Config.Close();
            }
        }

        /// <summary>
        /// A Logo.gif in the configuration folder is the logo of a line's empty tiles, where its
        /// frames follow one another: this 2x2 GIF is red, then blue, for 200 ms each.
        /// </summary>
        [Fact]
        public void AnimatedLogoGifIsDrawnInTheEmptyTiles()
        {
            Config.Init();
            string logo = Config.GetConfDir() + @"\Logo.gif";
            File.WriteAllBytes(logo, Convert.FromBase64String("R0lGODlhAgACAIAAAP8AAAAA/yH/C05FVFNDQVBFMi4wAwEAAAAh+QQACgAAACwAAAAAAgACAAACBARBEAUAIfkEAB4AAAAsAAAAAAIAAgAAAgQMwzAFADs="));
            // The first layout manager of the process loads the logo, which all of them share; the
            // test loads it again and puts back what was loaded before.
            Func<string, System.Reflection.FieldInfo> logoField = name => typeof(LayoutManager).GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            Dictionary<string, object> loaded = new[] { "s_logo", "s_logoWidth", "s_logoHeight", "s_logoIsGif", "s_gifImageExtractor", "s_logoFirstCheck" }.ToDictionary(name => name, name => logoField(name).GetValue(null));
            logoField("s_logoFirstCheck").SetValue(null, true);
            try
            {
                using (MainForm form = new MainForm(new Rectangle(0, 0, 640, 480), 1, true, false, 1))
                {
                    Assert.True(LayoutManager.LogoIsGif);
                    LayoutManager layoutManager = form.LayoutManagerInstance;
                    GifFrameExtractor extractor = (GifFrameExtractor)logoField("s_gifImageExtractor").GetValue(null);
                    // The tiles draw the frame that the extractor prepared for the time asked
                    // before; each call asks for a later loop of the logo, a minute ahead of the
                    // redraws' time. The line's picture copies the pixels of its tiles' draw jobs.
                    DateTime loop = extractor.StartTime.AddMilliseconds(((int)(DateTime.Now - extractor.StartTime).TotalMilliseconds / 400 + 150) * 400);
                    Func<int, int[]> coloursAt = ms =>
                    {
                        List<DrawJob> drawJobs = new List<DrawJob>();
                        loop = loop.AddMilliseconds(400);
                        foreach (LayoutTile tile in layoutManager.ActiveControls)
                            tile.AddRedrawJobs(drawJobs, tile.Left, tile.Top, loop.AddMilliseconds(ms));
                        using (Bitmap bitmap = new Bitmap(layoutManager.Width, layoutManager.Height))
                        {
                            using (Graphics graphics = Graphics.FromImage(bitmap))
                            {
                                graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
                                drawJobs.ForEach(job => job.Draw(graphics));
                            }
                            return layoutManager.ActiveControls.Select(tile => bitmap.GetPixel(tile.Left + tile.Width / 2, tile.Top + tile.Height / 2).ToArgb()).Distinct().ToArray();
                        }
                    };

                    Assert.True(Pump(() => coloursAt(300).SequenceEqual(new[] { Color.Blue.ToArgb() })));
                    Assert.True(Pump(() => coloursAt(100).SequenceEqual(new[] { Color.Red.ToArgb() })));
                }
            }
            finally
            {
                File.Delete(logo);
                (logoField("s_gifImageExtractor").GetValue(null) as GifFrameExtractor)?.Stop();
                foreach (KeyValuePair<string, object> field in loaded)
                    logoField(field.Key).SetValue(null, field.Value);
            }
        }

        /// <summary>
        /// A BannerNN.gif that a banner salvo names shows at its own size, centred at the bottom of
        /// its line, also on a line right of the first.
        /// </summary>
        [Fact]
        public void GifBannerOfABannerSalvoShowsAtItsSizeCentred()
        {
            Config.Init();
            string banner = Config.GetConfDir() + @"\Banner98.gif";
            using (FileStream file = File.Create(banner))
            using (Bitmap gif = new Bitmap(120, 40))
                gif.Save(file, System.Drawing.Imaging.ImageFormat.Gif);
            KeyValuePair<int, Display> line = Display.GetDisplaysByLine().First();
            Rectangle bounds = line.Value.RelatedScreen.Bounds;
            BannerOverlayHandler.Instance = null;
            BannerOverlayHandler.Create();
            BannerOverlayHandler.Instance.Init(new SortedDictionary<int, Display> { { line.Key, line.Value } });
            BannerOverlayHandler.Instance.Start();
            Func<IEnumerable<BannerOverlayForm>> shown = () => Application.OpenForms.OfType<BannerOverlayForm>().Where(form => form.Visible);
            try
            {
                BannerSalvo.FireBannerSalvoStateChanged(line.Key, BannerPositionType.Bottom, 98);

                Assert.True(Pump(() => shown().Any()));
                Assert.Equal(new Rectangle(bounds.Left + bounds.Width / 2 - 60, bounds.Bottom - 40, 120, 40), shown().Single().Bounds);
                Assert.Equal(new Size(120, 40), shown().Single().BannerBox.Image.Size);

                // A line right of the first centres its GIF banner on its own screen.
                BannerOverlayHandler.BannerOverlay right = new BannerOverlayHandler.BannerOverlay(new Rectangle(1280, 0, 1280, 1024), BannerPositionType.Bottom);
                right.BannerImage = new Bitmap(400, 120);
                right.BannerImageIsGif = true;
                right.Update();
                using (Form form = (Form)typeof(BannerOverlayHandler.BannerOverlay).GetField("m_bannerOverlayForm", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(right))
                    Assert.Equal(new Point(1720, 904), form.Location);
            }
            finally
            {
                BannerSalvo.FireBannerSalvoStateChanged(line.Key, BannerPositionType.Bottom, 0);
                Pump(() => !shown().Any());
                BannerOverlayHandler.Instance.Stop();
                File.Delete(banner);
            }
        }
    }
}
