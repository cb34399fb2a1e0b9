using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Britetec.VidosLite;
using Britetec.VidosLite.Viewer;
using Xunit;

namespace Britetec.Tests
{
    /// <summary>
    /// The start and the shutdown act on the whole process (configuration, windows, threads), so
    /// this runs alone, after the tests that run in parallel.
    /// </summary>
    [CollectionDefinition("Program start", DisableParallelization = true)]
    public class ProgramStartCollection { }

    [Collection("Program start")]
    public class StartTests
    {
        /// <summary>
        /// No line is licensed on this machine, so the first line is opened the way the carrier
        /// opens a licensed one; keys are pressed on it; then the program is shut down. The program
        /// starts and shuts down once a process, so the line's keys are tried here.
        /// </summary>
        [Fact]
        public void LicensedLineShowsMainFormWithLayoutAndTilesTakesKeysUntilShutdown()
        {
            MonitorWallCarrier.Prepare(new string[0]);
            SortedDictionary<int, Display> displaysByLine = Display.GetDisplaysByLine();
            int lineId = displaysByLine.Keys.First();

            List<MainForm> formsBefore = Application.OpenForms.OfType<MainForm>().ToList();
            MonitorWallCarrier.Run(new SortedDictionary<int, Display> { { lineId, displaysByLine[lineId] } });
            Application.DoEvents();

            MainForm form = Application.OpenForms.OfType<MainForm>().Single(f => !formsBefore.Contains(f));
            LayoutManager layoutManager = form.LayoutManagerInstance;
            Assert.True(form.Visible);
            Assert.Same(form, layoutManager.Parent);
            Assert.Equal(lineId, layoutManager.LineId);
            Assert.Equal(displaysByLine[lineId].RelatedScreen.Bounds.Size, layoutManager.Size);
            Assert.NotEqual(0, layoutManager.TilesCount);
            Assert.Equal(layoutManager.TilesCount, layoutManager.ActiveControls.OfType<LayoutTile>().Count(tile => tile.Parent == layoutManager));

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
                Message message = Message.Create(layoutManager.Handle, 0x100, (IntPtr)(int)key, IntPtr.Zero); // WM_KEYDOWN
                if (!Application.FilterMessage(ref message) && layoutManager.PreProcessControlMessage(ref message) != PreProcessControlState.MessageProcessed)
                    layoutManager.WindowTarget.OnMessage(ref message);
            }
            for (DateTime end = DateTime.Now.AddSeconds(5); sent.Count < 5 && DateTime.Now < end; Thread.Sleep(20))
                Application.DoEvents();
            rcpplus.StandInDevice.Log = log;
            Assert.Equal(new[] { ptz + none + none + step + zeros, ptz + none + step + step + zeros, ptz + "FFFFEDB7" + step + step + zeros,
                freeze, ptz + none + none + none + zeros }, sent);

            MonitorWallCarrier.InitiateShutdown();
            Assert.True(form.IsDisposed);
        }
    }
}
