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
        /// <summary>
        /// Holds the SDK's events until Run, on the test's thread, as a message loop would.
        /// </summary>
        private sealed class Pump : SynchronizationContext
        {
            private readonly Queue<Action> m_posted = new Queue<Action>();

            public override void Post(SendOrPostCallback d, object state)
            {
                lock (m_posted)
                    m_posted.Enqueue(() => d(state));
            }

            public void Run()
            {
                for (Action action; ; action())
                    lock (m_posted)
                    {
                        if (m_posted.Count == 0)
                            return;
                        action = m_posted.Dequeue();
                    }
            }
        }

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
            SynchronizationContext previous = SynchronizationContext.Current;
            Pump pump = new Pump();
            SynchronizationContext.SetSynchronizationContext(pump);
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
                    pump.Run();
                Assert.True(timer.Enabled);
                timer.Stop();
                MethodInfo tick = typeof(Stimulator).GetMethod("Timer_Tick", BindingFlags.NonPublic | BindingFlags.Instance);
                test(stimulator, () => { tick.Invoke(stimulator, new object[] { null, EventArgs.Empty }); pump.Run(); });
            }
            finally
            {
                if (stimulator != null)
                {
                    Field<StreamWriter>(stimulator, "m_logWriter")?.Close();
                    Field<StreamWriter>(stimulator, "m_resultWriter")?.Close();
                }
                SynchronizationContext.SetSynchronizationContext(previous);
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
