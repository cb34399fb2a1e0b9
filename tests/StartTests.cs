using System.Collections.Generic;
using System.Linq;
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
        /// first line is opened the way the carrier opens a licensed one; then the program is shut down.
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

            MonitorWallCarrier.InitiateShutdown();
            Assert.True(form.IsDisposed);
        }
    }
}
