using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Britetec.VidosLite;
using Britetec.VidosLite.Viewer;
using Xunit;

namespace Britetec.Tests
{
    /// <summary>
    /// The start and the shutdown act on the whole process (configuration, windows, threads), so
    /// this runs alone; xunit.runner.json runs all test classes one after another anyway.
    /// </summary>
    [CollectionDefinition("Program start", DisableParallelization = true)]
    public class ProgramStartCollection { }

    /// <summary>
    /// The program started as the carrier starts it: the start synchronises the decoder group, in
    /// which this machine, its master, has one slave. No line is licensed on this machine, so the
    /// first line is opened the way the carrier opens a licensed one. The program starts and shuts
    /// down once a process; the shutdown ends the fixture.
    /// </summary>
    public class StartFixture : IDisposable
    {
        public readonly SortedDictionary<int, Display> DisplaysByLine;
        public readonly int LineId;
        public readonly MainForm Form;
        public readonly LayoutManager Layout;

        public StartFixture()
        {
            IPMatrixTests.DecoderGroup("");
            MonitorWallCarrier.Prepare(new string[0]);
            DisplaysByLine = Display.GetDisplaysByLine();
            LineId = DisplaysByLine.Keys.First();

            List<MainForm> formsBefore = Application.OpenForms.OfType<MainForm>().ToList();
            MonitorWallCarrier.Run(new SortedDictionary<int, Display> { { LineId, DisplaysByLine[LineId] } });
            Application.DoEvents();
            Form = Application.OpenForms.OfType<MainForm>().Single(f => !formsBefore.Contains(f));
            Layout = Form.LayoutManagerInstance;
        }

        public void Dispose()
        {
            MonitorWallCarrier.InitiateShutdown();
            if (!Form.IsDisposed)
                throw new InvalidOperationException("The shutdown left the line's window open");
        }
    }

    [Collection("Program start")]
    public class StartTests : IClassFixture<StartFixture>
    {
        private readonly StartFixture m_start;

        public StartTests(StartFixture start)
        {
            m_start = start;
        }

        [Fact]
        public void StartCopiesTheDecoderGroupToTheSlaveAndTotalsLicensedChannels()
        {
            Assert.Equal(DeviceStore.Read("127.0.0.1", 0xE21D0C31u, 0), DeviceStore.Read("127.0.0.2", 0xE21D0C31u, 0));
            Assert.Equal(7, Config.GetInt32("decoderGroupLicensedChannels", 0));
        }

        [Fact]
        public void LicensedLineShowsMainFormWithLayoutAndTiles()
        {
            LayoutManager layoutManager = m_start.Layout;
            Assert.True(m_start.Form.Visible);
            Assert.Same(m_start.Form, layoutManager.Parent);
            Assert.Equal(m_start.LineId, layoutManager.LineId);
            Assert.Equal(m_start.DisplaysByLine[m_start.LineId].RelatedScreen.Bounds.Size, layoutManager.Size);
            Assert.NotEqual(0, layoutManager.TilesCount);
            Assert.Equal(layoutManager.TilesCount, layoutManager.ActiveControls.OfType<LayoutTile>().Count(tile => tile.Parent == layoutManager));
        }

        /// <summary>
        /// A right click inside an empty tile, sent to the window under that point as the mouse
        /// message arrives, opens the line's context menu.
        /// </summary>
        [Fact]
        public void RightClickInsideAnEmptyTileOpensTheMenu()
        {
            Config.SetUInt32("contextMenuMode", (uint)ContextMenuOption.MaskAll, false);
            Point inside = m_start.Layout.PointToScreen(m_start.Layout.GetTileBounds(1).Location + new Size(50, 50));
            Cursor.Position = inside;
            for (DateTime end = DateTime.Now.AddSeconds(10); m_start.Form.ContextMenuStrip == null && DateTime.Now < end; Thread.Sleep(10))
            {
                Control target = m_start.Form;
                for (Control child; (child = target.GetChildAtPoint(target.PointToClient(inside), GetChildAtPointSkip.Invisible)) != null; )
                    target = child;
                Point point = target.PointToClient(inside);
                foreach (int msg in new[] { 0x204, 0x205 }) // WM_RBUTTONDOWN, WM_RBUTTONUP
                    typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target,
                        new object[] { Message.Create(target.Handle, msg, (IntPtr)2, (IntPtr)((point.Y << 16) | point.X)) });
                Application.DoEvents();
            }
            Assert.Equal("Monitor 1.1", m_start.Form.ContextMenuStrip?.Items[0].Text);
            m_start.Form.CloseContextMenu();
        }

        [Fact]
        public void EachKeyOnTheLineSendsOneRequest()
        {
            // Keys pressed on the line's window, handed on as the message loop hands them on: each
            // press sends one request of the keyboard emulator (zoom in, tilt up, pan left, the freeze
            // key, stop) to the line's decoder at this machine.
            const string ptz = "0xE2150C31 01010000", none = "00000000", step = "00001249", zeros = "0000000000000000";
            var sent = new List<string>();
            Action<string> log = rcpplus.StandInDevice.Log;
            rcpplus.StandInDevice.Log = line => { lock (sent) if (line.Contains("0xE2150C31") || line.Contains("0xE2160C31"))
                sent.Add(line.Substring(line.IndexOf("0x"), 11) + line.Substring(line.IndexOf("bytes ") + 6).Replace(" -> ok", "").Replace(" ", "")); };
            string freeze = "0xE2160C31 " + (MonitorWallCarrier.Pause.Video ? "00000000" : "00000003");
            foreach (Keys key in new[] { Keys.Add, Keys.Up, Keys.Left, Keys.Pause, Keys.Space })
            {
                Message message = Message.Create(m_start.Layout.Handle, 0x100, (IntPtr)(int)key, IntPtr.Zero); // WM_KEYDOWN
                if (!Application.FilterMessage(ref message) && m_start.Layout.PreProcessControlMessage(ref message) != PreProcessControlState.MessageProcessed)
                    m_start.Layout.WindowTarget.OnMessage(ref message);
            }
            for (DateTime end = DateTime.Now.AddSeconds(5); sent.Count < 5 && DateTime.Now < end; Thread.Sleep(20))
                Application.DoEvents();
            rcpplus.StandInDevice.Log = log;
            Assert.Equal(new[] { ptz + none + none + step + zeros, ptz + none + step + step + zeros, ptz + "FFFFEDB7" + step + step + zeros,
                freeze, ptz + none + none + none + zeros }, sent);
        }
    }
}
