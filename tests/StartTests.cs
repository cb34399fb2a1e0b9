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
    /// this runs alone, after the tests that run in parallel.
    /// </summary>
    [CollectionDefinition("Program start", DisableParallelization = true)]
    public class ProgramStartCollection { }

    [Collection("Program start")]
    public class StartTests
    {
        /// <summary>
        /// The start synchronises the decoder group: this machine, its master, copies the group to
        /// its slave and totals the licensed channels. No line is licensed on this machine, so the
        /// first line is opened the way the carrier opens a licensed one. A right click inside an
        /// empty tile, sent to the window under that point as the mouse message arrives, opens the
        /// line's context menu. Then the program is shut down.
        /// </summary>
        [Fact]
        public void LicensedLineShowsMainFormWithLayoutAndTilesUntilShutdown()
        {
            IPMatrixTests.DecoderGroup("");
            MonitorWallCarrier.Prepare(new string[0]);
            Assert.Equal(DeviceStore.Read("127.0.0.1", 0xE21D0C31u, 0), DeviceStore.Read("127.0.0.2", 0xE21D0C31u, 0));
            Assert.Equal(7, Config.GetInt32("decoderGroupLicensedChannels", 0));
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

            Config.SetUInt32("contextMenuMode", (uint)ContextMenuOption.MaskAll, false);
            Point inside = layoutManager.PointToScreen(layoutManager.GetTileBounds(1).Location + new Size(50, 50));
            Cursor.Position = inside;
            for (DateTime end = DateTime.Now.AddSeconds(10); form.ContextMenuStrip == null && DateTime.Now < end; Thread.Sleep(10))
            {
                Control target = form;
                for (Control child; (child = target.GetChildAtPoint(target.PointToClient(inside), GetChildAtPointSkip.Invisible)) != null; )
                    target = child;
                Point point = target.PointToClient(inside);
                foreach (int msg in new[] { 0x204, 0x205 }) // WM_RBUTTONDOWN, WM_RBUTTONUP
                    typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target,
                        new object[] { Message.Create(target.Handle, msg, (IntPtr)2, (IntPtr)((point.Y << 16) | point.X)) });
                Application.DoEvents();
            }
            Assert.Equal("Monitor 1.1", form.ContextMenuStrip?.Items[0].Text);
            form.CloseContextMenu();

            MonitorWallCarrier.InitiateShutdown();
            Assert.True(form.IsDisposed);
        }
    }
}
