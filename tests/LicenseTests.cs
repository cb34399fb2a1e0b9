using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Britetec.VidosLite;
using Xunit;
using License = Britetec.VidosLite.LicenseManager.License;
using LicenseType = Britetec.VidosLite.LicenseManager.LicenseType;

namespace Britetec.Tests
{
    /// <summary>
    /// The licence stays in force on this machine. Each test reads its own manager, built as
    /// GetInstance builds the program's one.
    /// </summary>
    [Collection("Program start")]
    public class LicenseTests
    {
        private static LicenseManager NewManager()
        {
            return (LicenseManager)Activator.CreateInstance(typeof(LicenseManager), true);
        }

        /// <summary>
        /// Neither the hardware, nor Sentinel RMS, nor a .lic or .rms file grants a line here.
        /// </summary>
        [Fact]
        public void NoLicencePathGrantsALineOnThisMachine()
        {
            string directory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            File.WriteAllText(Path.Combine(directory, "lines.lic"), Convert.ToBase64String(new byte[64]));
            File.WriteAllText(Path.Combine(directory, "lines.rms"), "MonitorWall 4 2099-12-31");
            LicenseManager manager = NewManager();

            typeof(LicenseManager).GetMethod("InitLicenses", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(manager, new object[] { directory });

            Assert.False(manager.HasLicense(1));
            Assert.Equal(0, manager.GetLicenseCount(LicenseType.MonitorWall));
            Assert.Equal("", manager.GetLicenseInfoLong());
            Dictionary<string, string> installed;
            Assert.True(manager.GetSentinelRmsLicenses("MonitorWall 4", out installed));
            Assert.Empty(installed);
            Assert.False(LicenseManager.GetInstance().HasLicense(1));
        }

        [Fact]
        public void LicenceInfoListsHardwareBoundAndInstalledLicences()
        {
            LicenseManager manager = NewManager();
            List<License> licenses = (List<License>)typeof(LicenseManager).GetField("m_licenses", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(manager);
            licenses.Add(new License("MIVOTRADevice", LicenseType.MIVOTRADevice, 1));
            licenses.Add(new License("MIVOTRADevice", LicenseType.MonitorWall, 2));
            licenses.Add(new License("ab12", LicenseType.MonitorWall, 1) { EndDate = new DateTime(2030, 1, 31) });
            licenses.Add(new License("cd34", LicenseType.Vcts, 1) { StartDate = new DateTime(2024, 2, 1) });

            Assert.Equal("MonitorWall license [license identifier ab12 (count 1, end 2030-01-31), license identifier MIVOTRADevice (count 2)], total count 3; " +
                "MIVOTRADevice license [license identifier MIVOTRADevice (count 1)]; Vcts license [license identifier cd34 (count 1, start 2024-02-01)]",
                manager.GetLicenseInfoLong());
            Assert.Equal("Hardware-bound licenses: 2x MonitorWall; 1x MIVOTRADevice|Installed licenses: 1x MonitorWall; 1x Vcts", manager.GetLicenseInfoShort());
        }
    }
}
