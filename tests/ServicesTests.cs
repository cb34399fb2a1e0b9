using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Britetec.VidosLite;
using Britetec.VidosLite.Viewer;
using Xunit;

namespace Britetec.Tests
{
    /// <summary>
    /// The watchers and utilities that run beside the screens, on this machine's values.
    /// </summary>
    [Collection("Program start")]
    public class ServicesTests
    {
        private static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }

        private static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
        }

        /// <summary>
        /// Runs C# statements in a process of their own (Mono's C# shell) with the program's classes.
        /// </summary>
        private static System.Diagnostics.Process RunScript(string statements)
        {
            string script = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csx");
            File.WriteAllText(script, "using System; using System.Threading; using System.Windows.Forms; using Britetec.VidosLite; using Britetec.VidosLite.Viewer;\n" + statements);
            ProcessStartInfo info = new ProcessStartInfo("csharp", string.Format("-r:\"{0}\" -r:System.Windows.Forms \"{1}\"", typeof(MonitorWallCarrier).Assembly.Location, script));
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            return System.Diagnostics.Process.Start(info);
        }

        private static string ReadLineStartingWith(System.Diagnostics.Process process, string start)
        {
            string line;
            while ((line = process.StandardOutput.ReadLine()) != null && !line.StartsWith(start))
            {
            }
            return line;
        }

        [Fact]
        public void TemperatureRegulatorDecodesKeyFramesOnlyBetweenUpperAndLowerThreshold()
        {
            TemperatureRegulator regulator = new TemperatureRegulator(0);
            List<bool> changes = new List<bool>();
            regulator.ThermalOverloadChanged += overload => changes.Add(overload);
            try
            {
                foreach (int temperature in new[] { 78, 79, 76, 74 })
                {
                    regulator.TemperatureOverride = temperature;
                    Call(regulator, "RegulationTimer_Tick", null, EventArgs.Empty);
                }
            }
            finally
            {
                regulator.Stop();
            }

            Assert.Equal(new[] { true, false }, changes);
            Assert.False(regulator.ThermalOverload);
        }

        [Fact]
        public void LoadCheckerMeasuresProcessorLoadOverEachInterval()
        {
            LoadChecker checker = new LoadChecker(15, 1000);
            checker.UseExternalStatisticsTimer = true;
            checker.Timer_Tick(null, EventArgs.Empty);
            // 300 ms that hold 300 ms of processor time, however long other processes make it take.
            DateTime wallEnd = DateTime.Now.AddMilliseconds(300);
            for (TimeSpan end = Process.GetCurrentProcess().TotalProcessorTime.Add(TimeSpan.FromMilliseconds(300)); Process.GetCurrentProcess().TotalProcessorTime < end || DateTime.Now < wallEnd; )
            {
            }
            checker.Timer_Tick(null, EventArgs.Empty);
            checker.Stop();
            int intervalMs = checker.StatisticsInfo.StatisticsCollectionTimeSpanMs;

            Assert.InRange(intervalMs, 300, 60000);
            Assert.InRange(checker.StatisticsInfo.CpuLoadInPercent, 300 * 100 / (intervalMs * Environment.ProcessorCount) - 1, 100);
            Assert.False(checker.ProcessorOverload);
            Assert.Equal(15, checker.MaxRenderFrameRateFps);
        }

        /// <summary>
        /// A clock that reads the same at two checks within a second of its last change, as within
        /// one of its ticks, is no freeze. Fifteen freezes are taken as counted; the sixteenth is a
        /// clock that reads the same at two checks a second after it last moved. ComSpec names a
        /// script that only writes down its arguments, so the reboot command is logged, not run.
        /// </summary>
        [Fact]
        public void ClockFrozenSixteenTimesRunsTheRebootCommand()
        {
            string commandLog = Path.GetTempFileName(), comSpec = commandLog + ".sh";
            File.WriteAllText(comSpec, "#!/bin/sh\necho \"$@\" > " + commandLog + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + comSpec).WaitForExit();
            RebootOnClockFreeze watcher = new RebootOnClockFreeze(new Control());
            watcher.Stop();
            Action check = (Action)Delegate.CreateDelegate(typeof(Action), watcher, typeof(RebootOnClockFreeze).GetMethod("CallbackSync", BindingFlags.Instance | BindingFlags.NonPublic));
            FieldInfo freezeCount = typeof(RebootOnClockFreeze).GetField("m_freezeCount", BindingFlags.Instance | BindingFlags.NonPublic);
            FieldInfo previousSystemTime = typeof(RebootOnClockFreeze).GetField("m_previousSystemTime", BindingFlags.Instance | BindingFlags.NonPublic);
            Environment.SetEnvironmentVariable("ComSpec", comSpec);
            try
            {
                // The clock reads the same at two checks only within one of its microseconds.
                for (DateTime end = DateTime.Now.AddSeconds(10), now = DateTime.MaxValue; DateTime.Now < end && !now.Equals(previousSystemTime.GetValue(watcher)); )
                {
                    Set(watcher, "m_count", 511L);
                    Set(watcher, "m_previousSystemTime", now = DateTime.Now);
                    check();
                }
                Assert.Equal(0L, freezeCount.GetValue(watcher));

                for (DateTime end = DateTime.Now.AddSeconds(10); DateTime.Now < end && (long)freezeCount.GetValue(watcher) < 16; )
                {
                    Set(watcher, "m_freezeCount", 15L);
                    Set(watcher, "m_count", 63L);
                    Set(watcher, "m_clockChangeMs", -1000L);
                    Set(watcher, "m_previousSystemTime", DateTime.Now);
                    check();
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("ComSpec", null);
            }
            for (DateTime end = DateTime.Now.AddSeconds(10); File.ReadAllText(commandLog) == "" && DateTime.Now < end; Thread.Sleep(10))
            {
            }

            Assert.Equal(16L, freezeCount.GetValue(watcher));
            Assert.Equal("/c shutdown /r /f /d p:2:17 /t 2\n", File.ReadAllText(commandLog));
        }

        /// <summary>
        /// Two processes run the watchdog beside a form: one UI stops answering after a second and
        /// is ended some 20 s later, the other keeps answering and ends by itself after 24 s.
        /// </summary>
        [Fact]
        public void WatchdogEndsTheProcessOnlyWhenTheUiStopsAnswering()
        {
            const string start = "Form form = new Form(); form.Shown += (s, e) => new SuicideOnBrainDeath(); " +
                "System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer(); ";
            using (System.Diagnostics.Process hanging = RunScript(start + "timer.Interval = 1000; timer.Tick += (s, e) => Thread.Sleep(Timeout.Infinite); timer.Start(); Application.Run(form);"))
            using (System.Diagnostics.Process answering = RunScript(start + "timer.Interval = 24000; timer.Tick += (s, e) => Environment.Exit(3); timer.Start(); Application.Run(form);"))
            {
                string output = hanging.StandardOutput.ReadToEnd();
                answering.StandardOutput.ReadToEnd();
                Assert.True(hanging.WaitForExit(60000) && answering.WaitForExit(60000));

                Assert.Contains("Brain death is about to occur soon", output);
                Assert.Equal(128 + 9, hanging.ExitCode); // killed
                Assert.Equal(3, answering.ExitCode);
            }
        }

        /// <summary>
        /// The server binds UDP 1759 in its own process; the settings packet carries the MAC address
        /// of this machine's adapter. A short packet and one for another MAC address are ignored.
        /// </summary>
        [Fact]
        public void NetworkSettingsPacketForThisMachinesMacIsTakenOver()
        {
            using (System.Diagnostics.Process server = RunScript("NetUtilVL.Init(); UdpServer server = new UdpServer(); " +
                "server.NetworkSettingsChanged += (ip, subnet, gateway) => { Console.WriteLine(\"settings {0} {1} {2}\", NetUtilVL.ToAddressString(ip), NetUtilVL.ToAddressString(subnet), NetUtilVL.ToAddressString(gateway)); Environment.Exit(0); }; " +
                "Console.WriteLine(\"MAC \" + NetUtilVL.MACAddress); Thread.Sleep(30000);"))
            using (UdpClient client = new UdpClient())
            {
                byte[] mac = ReadLineStartingWith(server, "MAC ").Substring(4).Split(':').Select(b => Convert.ToByte(b, 16)).ToArray();
                IPEndPoint endPoint = new IPEndPoint(IPAddress.Loopback, 1759);
                foreach (string ip in new[] { "127.0.0.7", "127.0.0.8", "127.0.0.9" })
                {
                    byte[] packet = new byte[24];
                    mac.CopyTo(packet, 0);
                    IPAddress.Parse(ip).GetAddressBytes().CopyTo(packet, 8);
                    IPAddress.Parse("255.255.0.0").GetAddressBytes().CopyTo(packet, 12);
                    IPAddress.Parse("127.0.0.1").GetAddressBytes().CopyTo(packet, 16);
                    if (ip == "127.0.0.7")
                        packet[5] ^= 0xFF;
                    client.Send(packet, ip == "127.0.0.8" ? 23 : 24, endPoint);
                }
                string settings = server.StandardOutput.ReadToEnd();
                server.WaitForExit();

                Assert.Equal("settings 127.0.0.9 255.255.0.0 127.0.0.1", settings.Trim());
                Assert.Equal(0, server.ExitCode);
            }
        }

        [Fact]
        public void PortTablesListThisProcesssSockets()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            using (UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                int tcpPort = ((IPEndPoint)listener.LocalEndpoint).Port, udpPort = ((IPEndPoint)udp.Client.LocalEndPoint).Port;
                int pid = System.Diagnostics.Process.GetCurrentProcess().Id;
                // A table that grows between the size query and the read comes back empty: read again.
                List<NetUtilVL.PortInfo> tcp = null, udpPorts = null;
                for (int i = 0; i < 5 && (tcp == null || udpPorts == null); i++)
                {
                    NetUtilVL.GetTcpPorts().TryGetValue(pid, out tcp);
                    NetUtilVL.GetUdpPorts().TryGetValue(pid, out udpPorts);
                }
                listener.Stop();

                NetUtilVL.PortInfo tcpPortInfo = tcp.Single(p => p.LocalPort == tcpPort);
                Assert.Equal(NetUtilVL.TcpState.Listen, tcpPortInfo.State);
                Assert.Equal(IPAddress.Loopback, tcpPortInfo.LocalAddress);
                Assert.True(tcpPortInfo.IsServer);
                Assert.Contains(udpPorts, p => p.LocalPort == udpPort && p.Protocol == ProtocolType.Udp);
            }
        }

        /// <summary>
        /// A port is listed with the allow rules that cover it, unless a block rule covers it too or
        /// the rule belongs to another program.
        /// </summary>
        [Fact]
        public void FirewallListsAllowRulesOfPortsThatNoRuleBlocks()
        {
            NetFwTypeLib.INetFwRules rules = new NetFwTypeLib.NetFwPolicy2Class().Rules;
            rules.Add(new NetFwTypeLib.NetFwRuleClass { Name = "Viewer ports", LocalPorts = "41700-41702", Protocol = 17 });
            rules.Add(new NetFwTypeLib.NetFwRuleClass { Name = "Viewer TCP", LocalPorts = "41700", Protocol = 6 });
            rules.Add(new NetFwTypeLib.NetFwRuleClass { Name = "Blocked", LocalPorts = "41701", Action = NetFwTypeLib.NET_FW_ACTION_.NET_FW_ACTION_BLOCK });
            rules.Add(new NetFwTypeLib.NetFwRuleClass { Name = "Other program", LocalPorts = "41702", ApplicationName = @"C:\Tools\other.exe" });
            rules.Add(new NetFwTypeLib.NetFwRuleClass { Name = "Viewer out", LocalPorts = "41702", Direction = NetFwTypeLib.NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_OUT, ApplicationName = @"C:\Viewer\viewer.exe" });

            SortedDictionary<int, List<string>> names = NetUtilVL.GetFirewallRuleNames(new SortedDictionary<int, string> { { 41700, "viewer" }, { 41701, "viewer" }, { 41702, "viewer" } }, false);

            Assert.Equal(new[] { 41700, 41702 }, names.Keys);
            Assert.Equal(new[] { "[IN] Viewer ports" }, names[41700]);
            Assert.Equal(new[] { "[IN] Viewer ports", "[OUT] Viewer out" }, names[41702]);
        }

        /// <summary>
        /// The DNS servers are read from PowerShell's table; a PowerShell in the PATH prints the
        /// table of an adapter named as the program names this machine's adapter.
        /// </summary>
        [Fact]
        public void DnsServersOfTheAdapterAreTakenIntoTheConfiguration()
        {
            string bin = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName, path = Environment.GetEnvironmentVariable("PATH");
            string[] table =
            {
                "",
                "InterfaceAlias               Interface Address ServerAddresses",
                "                             Index     Family",
                "--------------               --------- ------- ---------------",
                "Ethernet                            12 IPv6    {}",
                "Ethernet                            12 IPv4    {127.0.0.53, 127.0.0.54}",
            };
            File.WriteAllText(Path.Combine(bin, "powershell"), "#!/bin/sh\ncat <<'EOF'\n" + string.Join("\n", table.Select(line => line.PadRight(80))) + "\nEOF\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "powershell")).WaitForExit();
            Config.Init();
            Config.RemoveElement("secondaryDnsServerIp", false);
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try
            {
                NetUtilVL.GetDnsServerSettingsAsync();
                for (DateTime end = DateTime.Now.AddSeconds(10); Config.GetString("secondaryDnsServerIp") == "" && DateTime.Now < end; Thread.Sleep(10))
                {
                }

                Assert.Equal("127.0.0.53", Config.GetString("primaryDnsServerIp"));
                Assert.Equal("127.0.0.54", Config.GetString("secondaryDnsServerIp"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
                Config.RemoveElement("primaryDnsServerIp", false);
                Config.RemoveElement("secondaryDnsServerIp", false);
            }
        }

        [Fact]
        public void OnlyAnIntelAdapterOtherThanArcCountsAsIntegratedGpu()
        {
            Assert.True(new GraphicsAdapterInfo("Intel(R) UHD Graphics 630", GraphicsAdapterInfo.IntelVendorId, 0x3E92).isIntel_iGPU());
            Assert.False(new GraphicsAdapterInfo("Intel(R) Arc(TM) A380 Graphics", GraphicsAdapterInfo.IntelVendorId, 0x56A5).isIntel_iGPU());
            Assert.False(new GraphicsAdapterInfo("Intel(R) UHD Graphics 630", 0x10DE, 0x3E92).isIntel_iGPU());
        }

        /// <summary>
        /// A line's screen reports its mode: the best mode at 60 Hz and landscape are the mode it
        /// has, so selecting them succeeds, while portrait, a mode it can't take, is refused; the
        /// line knows its refresh rate.
        /// </summary>
        [Fact]
        public void LineSelectsItsScreensModeAndKnowsItsRefreshRate()
        {
            Config.Init();
            KeyValuePair<int, Display> line = Display.GetDisplaysByLine().First();
            string deviceName = line.Value.RelatedScreen.DeviceName;
            Britetec.Util.VideoResolutionChanger changer = new Britetec.Util.VideoResolutionChanger();
            bool isLimited;

            Assert.True(changer.SetBest(AutomaticVideoResolutionMode.BestAt60Hz, deviceName, 0, out isLimited));
            Assert.False(isLimited);
            Assert.True(changer.SetOrientation(DisplayOrientationMode.Landscape, deviceName));
            Assert.False(changer.SetOrientation(DisplayOrientationMode.Portrait, deviceName));
            Assert.NotEqual(0, Display.GetMonitorRefreshRateHz(line.Key));
        }

        /// <summary>
        /// A 2x2 GIF whose first frame is red for 100 ms and whose second is blue for 300 ms: the
        /// frames share the 400 ms evenly.
        /// </summary>
        [Fact]
        public void AnimatedLogoFramesFollowTheTime()
        {
            byte[] gif = Convert.FromBase64String("R0lGODlhAgACAIAAAP8AAAAA/yH/C05FVFNDQVBFMi4wAwEAAAAh+QQACgAAACwAAAAAAgACAAACBARBEAUAIfkEAB4AAAAsAAAAAAIAAgAAAgQMwzAFADs=");
            GifFrameExtractor extractor = new GifFrameExtractor(System.Drawing.Image.FromStream(new MemoryStream(gif)), new object());
            try
            {
                Assert.Equal(2, extractor.FrameCount);
                Assert.Equal(400, extractor.DurationMs);
                Assert.Equal(System.Drawing.Color.Red.ToArgb(), extractor.getFrame(extractor.StartTime.AddMilliseconds(199)).GetPixel(1, 1).ToArgb());
                Assert.Equal(System.Drawing.Color.Blue.ToArgb(), extractor.getFrame(extractor.StartTime.AddMilliseconds(600)).GetPixel(1, 1).ToArgb());
                DateTime blueTime = extractor.StartTime.AddMilliseconds(1000);
                int color = 0;
                for (DateTime end = DateTime.Now.AddSeconds(5); color != System.Drawing.Color.Blue.ToArgb() && DateTime.Now < end; Thread.Sleep(10))
                    color = extractor.GetFrame(blueTime).GetPixel(0, 0).ToArgb();
                Assert.Equal(System.Drawing.Color.Blue.ToArgb(), color);
            }
            finally
            {
                extractor.Stop();
            }
        }

        /// <summary>
        /// An alarm of the camera in a tile lets the tile's frame blink in the alarm colour, which
        /// the tile's draw jobs paint.
        /// </summary>
        [Fact]
        public void CameoAlarmMakesTheTileFrameBlink()
        {
            Form form = new Form();
            try
            {
                LayoutManager layoutManager = new LayoutManager(new System.Drawing.Rectangle(0, 0, 320, 240), 7, form, false, 1);
                LayoutTile tile = new LayoutTile(7, new System.Drawing.Size(320, 240), false);
                tile.CoderId = 3;
                tile.Bounds = new System.Drawing.Rectangle(0, 0, 160, 120);
                layoutManager.Controls.Add(tile);
                layoutManager.ActiveControls.Add(tile);
                tile.ConnectVideo("https://user:secret@127.0.0.1", 1, 1, 0, false, "", 0, 0, 0, 0, 0, 0, -1, "", "");
                for (DateTime end = DateTime.Now.AddSeconds(10); tile.Controls.OfType<Monitor>().Single().State != DisplayStateEnum.Display && DateTime.Now < end; Thread.Sleep(10))
                    Application.DoEvents();
                Assert.True(tile.TriggerCameoAlarm(5));
                List<DrawJob> drawJobs = new List<DrawJob>();
                Func<DrawJob, bool> alarmFrame = job => job is DrawFilledRegionJob && ((DrawFilledRegionJob)job).FilledRegionColor.ToArgb() == System.Drawing.Color.Red.ToArgb();
                for (DateTime end = DateTime.Now.AddSeconds(5); !drawJobs.Any(alarmFrame) && DateTime.Now < end; Thread.Sleep(10))
                {
                    Application.DoEvents();
                    drawJobs.Clear();
                    tile.AddRedrawJobs(drawJobs, 0, 0, DateTime.Now);
                }
                layoutManager.StopBlinking(7, 3);
                System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(160, 120);
                using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
                    drawJobs.ForEach(job => job.Draw(graphics));

                Assert.Contains(drawJobs, job => alarmFrame(job));
                Assert.Contains(Enumerable.Range(0, 120), y => bitmap.GetPixel(4, y).ToArgb() == System.Drawing.Color.Red.ToArgb());
            }
            finally
            {
                form.Dispose();
            }
        }

        /// <summary>
        /// The performance test report is kept as XML: a report read back takes runs of the same
        /// ramp into that ramp's collection and tells repeated runs apart.
        /// </summary>
        [Fact]
        public void PerformanceTestReportIsReadBackAndMergesRuns()
        {
            DateTime end = new DateTime(2025, 3, 4, 14, 5, 7, 42);
            CTQTestSetupInfo setup = new CTQTestSetupInfo("Test PC", "0x0b0a0000", 16, 9, RenderingModeType.Fluent);
            setup.AddTestDisplayInfo(new CTQTestDisplayInfo(1, 1920, 1080, 60, 30));
            CTQTestReport report = new CTQTestReport(setup);
            CTQTestRampRunCollection runs = new CTQTestRampRunCollection(new CTQTestRampInfo(false, "H.264", "IP", 1920, 1080, 30, 6000));
            bool duplicate;
            runs.AddTestRampRun(new CTQTestRampRun(end, 12, 61, true, 40), out duplicate);
            report.AddTestRampRunCollection(runs, out duplicate);
            Assert.False(duplicate);

            CTQTestReport read = CTQTestReport.Deserialize(report.Serialize());
            read.AddTestRampRunCollection(CTQTestRampRunCollection.Deserialize(runs.Serialize()), out duplicate);
            Assert.True(duplicate);
            CTQTestRampRunCollection later = new CTQTestRampRunCollection(new CTQTestRampInfo(false, "H.264", "IP", 1920, 1080, 30, 6000));
            later.AddTestRampRun(new CTQTestRampRun(end.AddMinutes(5), 14, 63, true, 42), out duplicate);
            read.AddTestRampRunCollection(later, out duplicate);

            Assert.False(duplicate);
            Assert.Equal(setup.ToKey(), read.TestSetupInfo.ToKey());
            Assert.Equal(new[] { 12, 14 }, read.TestRampRunCollections.Single().TestRampRuns.Select(run => run.VideoCount));
            Assert.Equal("20250304_140507_042", read.TestRampRunCollections.Single().TestRampRuns[0].EndTime);
            Assert.Null(CTQTestReport.Deserialize("<TestControl/>"));
        }
    }
}
