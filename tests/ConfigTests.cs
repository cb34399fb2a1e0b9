using System;
using System.IO;
using System.Threading;
using Britetec.SystemData;
using Britetec.VidosLite;
using Xunit;

namespace Britetec.Tests
{
    /// <summary>
    /// The encrypted configuration file, each in a folder of its own. Config itself keeps its file
    /// in the user's profile (Config lets no caller choose the folder), so the seal test works on
    /// that file and takes its values out again.
    /// </summary>
    [Collection("Program start")]
    public class ConfigTests
    {
        private const string Latency = "/config/viewer/monitorwall/latency";

        private static string NewDirectory()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        }

        private static RedundantAppConfigFile Open(string directory, string passPhrase = "NoSerialNumber")
        {
            RedundantAppConfigFile file = new RedundantAppConfigFile();
            Assert.True(file.Init(directory, "MWConfig", passPhrase));
            return file;
        }

        private static string Get(RedundantAppConfigFile file, string path)
        {
            bool ok = false;
            string value = file.GetElement(path, ref ok);
            return ok ? value : null;
        }

        [Fact]
        public void SavedConfigIsEncryptedReadBackAndRestoredFromBackup()
        {
            string directory = NewDirectory();
            RedundantAppConfigFile file = Open(directory);
            file.SetElement(Latency, "100");
            file.Flush();
            file.Backup(directory + "\\saved");
            file.SetElement(Latency, "250");
            file.Flush();

            Assert.DoesNotContain("latency", File.ReadAllText(Path.Combine(directory, "MWConfig")));
            Assert.Equal("250", Get(Open(directory), Latency));
            Assert.True(file.Restore(directory + "\\saved"));
            Assert.Equal("100", Get(file, Latency));
            Assert.Equal("100", Get(Open(directory), Latency));
            Assert.Null(Get(Open(directory, "OtherSerialNumber"), Latency));
        }

        [Fact]
        public void CorruptConfigFallsBackToTheNewestBackup()
        {
            string directory = NewDirectory();
            RedundantAppConfigFile file = Open(directory);
            file.SetElement(Latency, "100");
            file.Flush();
            file.SetElement(Latency, "250");
            file.Flush();
            file.Flush();
            File.WriteAllText(Path.Combine(directory, "MWConfig"), "not a configuration");

            Assert.Equal("250", Get(Open(directory), Latency));
        }

        /// <summary>
        /// A change is written some 5 s later, together with the changes made meanwhile.
        /// </summary>
        [Fact]
        public void ChangesAreWrittenAfterADelay()
        {
            string directory = NewDirectory();
            RedundantAppConfigFile file = Open(directory);
            file.SetElement(Latency, "100");
            file.SetElement("/config/viewer/monitorwall/maxTiles", "64");

            Assert.Null(Get(Open(directory), Latency));
            Thread.Sleep(4000);
            Assert.Null(Get(Open(directory), Latency));
            Thread.Sleep(2000);
            RedundantAppConfigFile written = Open(directory);
            Assert.Equal("100", Get(written, Latency));
            Assert.Equal("64", Get(written, "/config/viewer/monitorwall/maxTiles"));
        }

        /// <summary>
        /// A tile's entry, read and saved again, or reset when it fails to parse, stays the tile's own.
        /// </summary>
        [Fact]
        public void TileEntryIsSavedAndResetInItsOwnPlace()
        {
            const string tile = "monitors/monitor2/connection/layoutTile0";
            Assert.True(Config.Init());
            try
            {
                Config.SetString(tile, "2;0;0;0;0;;rtsp://cam;0;0;0;0;0;0;3;;;", false);
                CfgTileInfo info = new CfgTileInfo(2, 1);
                info.LoadFromConfig();
                info.Preset = 4;
                info.SaveToConfig();
                Assert.Contains(";4;", Config.GetString(tile));

                Config.SetString(tile, "2;0;0;0;0;;rtsp://cam;0;0;0;0;0;0;3;#;;", false); // no Base64
                new CfgTileInfo(2, 1).LoadFromConfig();
                Assert.Equal("", Config.GetString(tile, null));
            }
            finally
            {
                Config.RemoveElement(tile, false);
            }
        }

        /// <summary>
        /// With sealing on, changing a value that counts for the seal breaks it; writing the same
        /// value again, or a value that does not count, leaves it intact.
        /// </summary>
        [Fact]
        public void ChangingASealedValueBreaksTheSeal()
        {
            Assert.True(Config.Init());
            // A run that ended before its last changes were written leaves the seal broken in the file.
            Config.RemoveElement("sealState", false);
            int broken = 0;
            Config.SealBrokenEventDelegate handler = () => broken++;
            Config.SetString("sealTest", "a", false);
            Config.SetString("sealingEnabled", "1", false);
            Config.SealBrokenEvent += handler;
            try
            {
                Config.SetString("sealTest", "a", true);
                Config.SetString("sealTest", "b", false);
                Assert.Equal(0, broken);
                Assert.Equal("", Config.GetString("sealState"));

                Config.SetString("sealTest", "c", true);
                Assert.Equal(1, broken);
                Assert.Equal("2", Config.GetString("sealState"));
            }
            finally
            {
                Config.SealBrokenEvent -= handler;
                Config.RemoveElement("sealingEnabled", false);
                Config.RemoveElement("sealState", false);
                Config.RemoveElement("sealTest", false);
            }
        }
    }
}
