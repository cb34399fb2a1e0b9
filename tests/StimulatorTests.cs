using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using Britetec.VidosLite;
using Britetec.VidosLite.Viewer;
using Xunit;

namespace Britetec.Tests
{
    /// <summary>
    /// The Stimulator as the carrier creates it, over the video SDK's stand-in: the monitor wall at
    /// 127.0.0.1 is the stand-in device of this machine. The tests tick it themselves.
    /// </summary>
    public class StimulatorTests
    {
        private static T Field<T>(Stimulator stimulator, string name)
        {
            return (T)typeof(Stimulator).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(stimulator);
        }

        /// <summary>
        /// Runs the test with a Stimulator created from the arguments, once its timer has started
        /// (its devices have answered); the test ticks it in place of the timer.
        /// </summary>
        private static void Run(List<string> args, Action<Stimulator, Action> test)
        {
            Stimulator stimulator = null;
            try
            {
                // The start opens the configuration and the displays first.
                Config.Init();
                Display.GetDisplaysByLine();
                Directory.CreateDirectory(Config.LogDir);
                stimulator = new Stimulator(args, 0, null);
                System.Windows.Forms.Timer timer = Field<System.Windows.Forms.Timer>(stimulator, "m_timer");
                for (DateTime end = DateTime.Now.AddSeconds(10); !timer.Enabled && DateTime.Now < end; Thread.Sleep(10))
                    System.Windows.Forms.Application.DoEvents();
                Assert.True(timer.Enabled);
                timer.Stop();
                MethodInfo tick = typeof(Stimulator).GetMethod("Timer_Tick", BindingFlags.NonPublic | BindingFlags.Instance);
                test(stimulator, () => { tick.Invoke(stimulator, new object[] { null, EventArgs.Empty }); System.Windows.Forms.Application.DoEvents(); });
            }
            finally
            {
                if (stimulator != null)
                {
                    Field<StreamWriter>(stimulator, "m_logWriter")?.Close();
                    Field<StreamWriter>(stimulator, "m_resultWriter")?.Close();
                }
            }
        }

        private static EvleDex.IDeviceProxy Device(string url)
        {
            return new EvleDex.DeviceConnectorClass().Connect(url, "GCA.VIP.DeviceProxy");
        }

        private static EvleDex.IVideoOutput Wall()
        {
            return Device("127.0.0.1").VideoOutputs[1];
        }

        private static void AssertShows(string url, int coderId)
        {
            Assert.Same(Device(url).VideoInputs[1].Stream, Wall().Channels[(short)coderId].MediaSession.GetVideoStream());
        }

        private static string TestDirectory()
        {
            string directory = Path.Combine(Path.GetTempPath(), "StimulatorTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
            return directory.Replace('/', '\\');
        }

        [Fact]
        public void SalvoStepsToTheNextCameraAfterItsDwellTimeUnlessPaused()
        {
            Run(new List<string>(), (stimulator, tick) =>
            {
                List<int> waitingTimesS = new List<int>();
                Salvo.SalvoPauseStateChangedDelegate paused = (lineId, coderId, waitingTimeS) => { if (lineId == 1 && coderId == 1) waitingTimesS.Add(waitingTimeS); };
                Salvo.SalvoPauseStateChanged += paused;
                try
                {
                    List<EncoderInfo> cameras = new List<EncoderInfo>();
                    foreach (string url in new[] { "https://127.0.0.1", "https://localhost" })
                        cameras.Add(new EncoderInfo { Url = url, ProgId = "GCA.VIP.DeviceProxy", LineId = 1, CoderId = 1 });
                    stimulator.AddSalvo(new Salvo(1, 1, cameras, 1));

                    tick();
                    AssertShows("https://127.0.0.1", 1);
                    tick();
                    AssertShows("https://localhost", 1);

                    stimulator.PauseSalvos(1, int.MaxValue);
                    tick();
                    tick();
                    AssertShows("https://localhost", 1);
                    stimulator.ContinueSalvos(1);
                    tick();
                    tick();
                    AssertShows("https://127.0.0.1", 1);
                    Assert.Equal(new[] { int.MaxValue, 0 }, waitingTimesS);
                }
                finally
                {
                    Salvo.SalvoPauseStateChanged -= paused;
                }
            });
        }

        [Fact]
        public void LayoutConnectAndDisconnectReachTheWallsChannels()
        {
            Run(new List<string>(), (stimulator, tick) =>
            {
                EncoderInfo camera = new EncoderInfo { Url = "https://localhost", ProgId = "GCA.VIP.DeviceProxy", LineId = 1, CoderId = 1 };
                Assert.True(stimulator.SetLayout(1, 3));
                Assert.Equal("3x3", Wall().GetDisplayConfiguration().Layout.Description);

                stimulator.ConnectVideo(new Stimulator.ConnectInfo(1, 9, camera), false);
                tick();
                AssertShows("https://localhost", 9);
                stimulator.DisconnectVideo(new Stimulator.ConnectInfo(1, 9, null));
                Assert.Null(Wall().Channels[(short)9].MediaSession);
            });
        }

        [Fact]
        public void BannerSalvoAdvancesThroughItsBannersUntilRemoved()
        {
            Run(new List<string>(), (stimulator, tick) =>
            {
                List<int> banners = new List<int>();
                BannerSalvo.BannerSalvoStateChangedDelegate shown = (lineId, position, bannerIndex) => { if (lineId == 1 && position == BannerPositionType.Bottom) banners.Add(bannerIndex); };
                BannerSalvo.BannerSalvoStateChanged += shown;
                try
                {
                    stimulator.AddBannerSalvo(new BannerSalvo(1, BannerPositionType.Bottom, new List<int> { 3, 5 }, 1));
                    tick();
                    tick();
                    stimulator.RemoveBannerSalvo(1, BannerPositionType.Bottom);
                    tick();
                    Assert.Equal(new[] { 3, 5, 0 }, banners);
                }
                finally
                {
                    BannerSalvo.BannerSalvoStateChanged -= shown;
                }
            });
        }

        [Fact]
        public void TestControlFileRunsWellDefinedPatternAndLogsIt()
        {
            string directory = TestDirectory();
            new TestSource { Id = "A", Url = "https://127.0.0.1", ProgId = "GCA.VIP.DeviceProxy", Line = 1, Coder = 1 }.Serialize(directory);
            new TestSourceSalvo { Id = "S", SourceIds = new[] { "A" }, DwellTimeS = 1 }.Serialize(directory);
            new TestTile { Id = "101", Line = 1, Coder = 1 }.Serialize(directory);
            new TestLayout { Id = "L", Line = 1, Columns = 2, Rows = 2 }.Serialize(directory);
            new TestPatternSingleTile { Id = "P", TileId = "101", SourceSalvoId = "S" }.Serialize(directory);
            new TestPatternMultipleTiles { Id = "M", LayoutId = "L", PatternSingleTileIds = new[] { "P" } }.Serialize(directory);
            new TestPatternWellDefined { Id = "W", PatternMultipleTilesIds = new[] { "M" }, DwellTimeS = 1 }.Serialize(directory);
            new TestControl { Name = "T", PatternType = TestPatternTypeEnum.WellDefined, PatternWellDefinedId = "W" }.Serialize(directory);
            List<string> args = new List<string> { "testControlFile=" + directory + @"\TestControl.xml" };

            Run(args, (stimulator, tick) =>
            {
                tick();
                Assert.Equal("2x2", Wall().GetDisplayConfiguration().Layout.Description);
                AssertShows("https://127.0.0.1", 1);
            });

            string log = File.ReadAllText(Config.LogDir + @"\Stimulator.txt");
            Assert.Contains("Found well defined test pattern", log);
            Assert.Contains("|0|NumDec 1|", log);
            Assert.DoesNotContain("CTQ", args);
        }

        [Fact]
        public void TestControlFileRunsRandomPatternThroughItsLayouts()
        {
            string directory = TestDirectory();
            new TestSource { Id = "A", Url = "https://127.0.0.1", ProgId = "GCA.VIP.DeviceProxy", Line = 1, Coder = 1 }.Serialize(directory);
            new TestSourceSalvo { Id = "S", SourceIds = new[] { "A" }, DwellTimeS = 1 }.Serialize(directory);
            new TestLayout { Id = "L2", Line = 1, Columns = 2, Rows = 2 }.Serialize(directory);
            new TestLayout { Id = "L3", Line = 1, Columns = 3, Rows = 3 }.Serialize(directory);
            new TestPatternRandom { Id = "R", LayoutIds = new[] { "L2", "L3" }, SourceSalvoIds = new[] { "S" }, DwellTimeS = 2 }.Serialize(directory);
            new TestControl { Name = "T", PatternType = TestPatternTypeEnum.Random, PatternRandomId = "R" }.Serialize(directory);

            Run(new List<string> { "testControlFile=" + directory + @"\TestControl.xml" }, (stimulator, tick) =>
            {
                tick();
                Assert.Equal("2x2", Wall().GetDisplayConfiguration().Layout.Description);
                AssertShows("https://127.0.0.1", 4);
                tick();
                tick();
                Assert.Equal("3x3", Wall().GetDisplayConfiguration().Layout.Description);
                AssertShows("https://127.0.0.1", 9);
            });
        }

        [Fact]
        public void CtqRampAddsStreamsOfEachFormatUntilLayoutLimitOrOverloadAndReportsThem()
        {
            string videos = Config.GetVideosDir();
            string directory = TestDirectory();
            File.WriteAllText(directory + @"\a.mp4", "");
            File.WriteAllText(directory + @"\b.mp4", "");
            Directory.CreateDirectory(videos);
            File.WriteAllText(videos + @"\MediaFileStreamingServerInfo.txt", "H264_IP_640x480_25fps_1000kbps;file://" + directory + "\\a.mp4\nH265_IBP_1920x1080_60fps_8000kbps;file://" + directory + "\\b.mp4\n");
            string results = null, report = Path.GetTempFileName();
            try
            {
                Run(new List<string> { "ctq" }, (stimulator, tick) =>
                {
                    for (DateTime end = DateTime.Now.AddSeconds(60); DateTime.Now < end && stimulator.WriteCTQTestReport(report) && !File.ReadAllText(report).Contains("<VideoCount>"); Thread.Sleep(50))
                        tick();
                    results = Field<string>(stimulator, "m_resultFileName");
                });
            }
            finally
            {
                File.Delete(videos + @"\MediaFileStreamingServerInfo.txt");
            }

            string text = File.ReadAllText(results);
            Assert.Contains("640x480 (307kPix, 1000kbps, 25fps, IP, H264), one line: At least 16 cameos supported (layout limit was reached)", text);
            // The stand-in renders 25 frames a second, less than 0.8 of 60.
            Assert.Contains("1920x1080 (2073kPix, 8000kbps, 60fps, IBP, H265), one line: Up to 0 cameos supported on first trial before overload", text);
            Assert.Contains("640x480p25: 16 streams supported", text);
            Assert.Contains("1920x1080p60: 0 streams supported", text);
            Assert.Contains("<VideoCount>16</VideoCount>", File.ReadAllText(report));
        }

        [Fact]
        public void MalformedTestControlFileIsLoggedAndThePerformanceTestRunsInstead()
        {
            string directory = TestDirectory();
            File.WriteAllText(directory + @"\TestControl.xml", "<TestControl><PatternType>");
            List<string> args = new List<string> { "testControlFile=" + directory + @"\TestControl.xml" };

            Run(args, (stimulator, tick) => { });

            Assert.Contains("Error: Failed to deserialize test control file", File.ReadAllText(Config.LogDir + @"\Stimulator.txt"));
            Assert.Contains("CTQ", args);
        }
    }
}
