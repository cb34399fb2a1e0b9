/*
 * Collects identity and version facts about the host once, from WMI, the registry and fixed
 * version strings, and exposes them as read-only properties. GetInstance creates one shared
 * instance on first use. Its constructor runs every query in sequence, and each query wraps its
 * work in try/catch and leaves a default or placeholder on failure. QueryTpmAvailability reads the
 * SKU, so QuerySystemSKU must run before it. GetServerCertificate is static and does not use the
 * cached data.
 */
using System;
using System.Management;
using System.Security.AccessControl;
using System.Security.Cryptography.X509Certificates;
using Britetec.Util;


namespace Britetec.VidosLite.Viewer
{
	public class DeviceEnvironment
	{
		/// <summary>
		/// Created by the first GetInstance call and returned by every later call.
		/// </summary>
		protected static DeviceEnvironment s_instance = null;

		protected string m_systemSKU = "";
		protected string m_serialNumber = "";
		protected string m_uuid = "";
		protected string m_biosVersion = "";
		protected string m_firmwareVersion = "";
		protected MonitorWallSoftwareVersion m_monitorWallSoftwareVersion = null;
		protected OperatingSystemType m_operatingSystem = OperatingSystemType.Undefined;
		protected bool m_tpmAvailable = false;
		/// <summary>
		/// The constructor always overwrites this and m_variantID, and failed reads leave 0.
		/// </summary>
		protected long m_hardwareVersion = -1;
		protected uint m_variantID = 9999999;

		protected DeviceEnvironment()
		{
			// Order matters: QueryTpmAvailability checks m_systemSKU, so the SKU query must come
			// first.
			QuerySystemSKU();
			QueryUUID();
			QuerySerialNumber();
			QueryBiosVersion();
			QueryFirmwareVersion();
			QueryMonitorWallSoftwareVersion();
			QueryOperatingSystem();
			QueryTpmAvailability();
			QueryHardwareVersion();
			QueryVariantID();
		}

		public static DeviceEnvironment GetInstance()
		{
			if( s_instance == null )
			{
				s_instance = new DeviceEnvironment();
			}
			return s_instance;
		}

		protected void QuerySystemSKU()
		{
			try
			{
				ObjectQuery computerSystemQuery = new ObjectQuery( "SELECT * FROM Win32_ComputerSystem" );
				ManagementObjectSearcher computerSystemSearcher = new ManagementObjectSearcher( computerSystemQuery );
				foreach( ManagementObject computerSystem in computerSystemSearcher.Get() )
				{       // only one result, or none
					// Takes the first result with a non-null property. If there is none,
					// m_systemSKU stays empty.
					if( computerSystem[ "SystemSKUNumber" ] != null )
					{
						m_systemSKU = computerSystem[ "SystemSKUNumber" ].ToString();
						break;
					}
				}
			}
			catch( Exception exception)
			{
				Logger.Log( Logger.LogType.Error, "System SKU number not available: {0}", exception.Message );
				// Returning skips the info log and leaves the SKU empty. The TPM check then falls
				// through to its WMI query.
				return;
			}
            Logger.Log( Logger.LogType.Info, "System SKU number{0}", (m_systemSKU == string.Empty) ? " is empty" : ": " + m_systemSKU );
		}

		protected void QueryUUID()
		{
			try
			{
				m_uuid = UtVL.GetWMIClassProperty( "Win32_ComputerSystemProduct", "UUID" );
                // An empty result is replaced by a placeholder so callers never get an empty UUID.
                if(m_uuid == "")
                    m_uuid = "NoUUID";
			}
			catch( Exception exception)
			{
				Logger.Log( Logger.LogType.Error, "Computer system product not available: {0}", exception.Message );
				return;
			}
			Logger.Log( Logger.LogType.Info, "Computer system product {0}", m_uuid );
        }

		protected void QuerySerialNumber()
		{
			try
			{
                ObjectQuery computerSystemQuery;
                ManagementObjectSearcher computerSystemSearcher;

                // Classes are tried in order, and the enclosure serial takes priority over the
                // BIOS serial.
                string[] wmiClasses =
                 {
                    "Win32_SystemEnclosure",    // for CCTV4 work-around: WMI property "SerialNumber" is not set on motherboard
                    "Win32_BIOS"
                };
                foreach(string wmiClass in wmiClasses)
                {
                    try
                    {
				        computerSystemQuery = new ObjectQuery( "SELECT * FROM " + wmiClass);
				        computerSystemSearcher = new ManagementObjectSearcher( computerSystemQuery );
				        foreach( ManagementObject computerSystem in computerSystemSearcher.Get() )
				        {       // only one result, or none
					        // A non-null but blank value is still stored here. The whitespace
					        // check below rejects it, and the next class is tried.
					        if( computerSystem[ "SerialNumber" ] != null )
					        {
						        m_serialNumber = computerSystem[ "SerialNumber" ].ToString();
						        break;
					        }
				        }
                    }
                    catch {}
                    if (!string.IsNullOrWhiteSpace(m_serialNumber))
                    {
                        break;
                    }
                }
                // Blank after all classes means the placeholder, so SerialNumber is never empty
                // when this block completes.
                if (string.IsNullOrWhiteSpace(m_serialNumber))
                    m_serialNumber = "NoSerialNumber";


            }
			catch( Exception exception)
			{
				Logger.Log( Logger.LogType.Error, "Serial number not available: {0}", exception.Message );
				return;
			}
			Logger.Log( Logger.LogType.Info, "Serial number {0}", m_serialNumber );
		}

		protected void QueryBiosVersion()
		{
			try
			{
				// "Unknown" is the default when the value is missing. A value whose type is not
				// string throws on the cast and lands in the catch, which also sets "Unknown".
				m_biosVersion = (string)Microsoft.Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\HARDWARE\\DESCRIPTION\\System\\BIOS", "BIOSVersion", "Unknown");

			}
			catch( Exception exception)
			{
				m_biosVersion = "Unknown";
				Logger.Log( Logger.LogType.Error, "BIOS version not available: {0}", exception.Message );
				return;
			}
			Logger.Log( Logger.LogType.Info, "BIOS version {0}", m_biosVersion );
		}

		protected void QueryFirmwareVersion()
		{
			try
			{
				// "1.00.0000" serves as the not-found marker: it is the default for a missing
				// value, and ?? covers the null returned for a missing key. The second key is read
				// only while the marker remains.
				m_firmwareVersion = (string)Microsoft.Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\Software\\Wow6432Node\\MIVOTRA\\MonitorWall", "CurrentVersion", "1.00.0000") ?? "1.00.0000";
			}
			catch
			{
				m_firmwareVersion = "1.00.0000";
			}
			if (m_firmwareVersion == "1.00.0000")
			{
				try
				{
					m_firmwareVersion = (string)Microsoft.Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\Software\\Wow6432Node\\Ixdalin\\MonitorWall", "CurrentVersion", "1.00.0000") ?? "1.00.0000";
				}
				catch
				{
					m_firmwareVersion = "1.00.0000";
				}
			}
		}

        /// <summary>
        /// Builds an eight-digit string from the build number of a fixed version string. Example:
        /// "11.10.0000.000178" gives build "000178", which is 178. 178 % 100 = 78 and 178 / 100 =
        /// 1, so the result is "78011110".
        /// </summary>
        private string GetRcpVersionStringFromVersionInfo()
        {
			const string versionInfo = "11.10.0000.000178";
			uint buildNumberFromVersionInfo = 0;
			int index = versionInfo.LastIndexOf('.');
			// Requires a dot that is neither the first nor the last character, so there is a build
			// part to parse. Otherwise the build number stays 0 and the result is "00001110".
			if (index > 0 && index < versionInfo.Length - 1)
			{
				string buildNumberString = versionInfo.Substring(index + 1);
				bool isNumber = true;
				for (int i = 0; i < buildNumberString.Length; ++i)
				{
					if (!Char.IsDigit(buildNumberString[i]))
					{
						isNumber = false;
						break;
					}
				}
				if (isNumber)
					buildNumberFromVersionInfo = Convert.ToUInt32(buildNumberString) % 10000;
				else
				{
					Logger.Log(Logger.LogType.Error, "VersionInfo.BuildNumber is wrong! Value is {0}, complete version info is {1}.", buildNumberString, versionInfo);
				}
			}
			else
				Logger.Log(Logger.LogType.Error, "Wrong VersionInfo: Value is {0}.", versionInfo);

			return string.Format("{0:D2}{1:D2}{2:D2}{3:D2}", buildNumberFromVersionInfo % 100, buildNumberFromVersionInfo / 100, 11,
				10);

		}

		protected void QueryMonitorWallSoftwareVersion()
		{
            try
			{
                // Uses the same constant as GetRcpVersionStringFromVersionInfo, so the file and
                // RCP formats describe one version.
                m_monitorWallSoftwareVersion = new MonitorWallSoftwareVersion( "11.10.0000.000178", GetRcpVersionStringFromVersionInfo() );
            }
            catch
            {
                // Fallback if constructing or formatting throws. It guarantees the object is
                // non-null for the properties below.
                m_monitorWallSoftwareVersion = new MonitorWallSoftwareVersion( "1.00.0000.000000", "00000100");
            }
        }

		protected void QueryOperatingSystem()
		{
			try
			{
				ObjectQuery operatingSystemQuery = new ObjectQuery( "SELECT * FROM Win32_OperatingSystem" );
				ManagementObjectSearcher operatingSystemSearcher = new ManagementObjectSearcher( operatingSystemQuery );
				// Caption is checked before Version within each object, so on the first object
				// strVersion is still empty here.
				String strVersion = "";
				foreach( ManagementObject operatingSystem in operatingSystemSearcher.Get() )
				{
					if( operatingSystem[ "Caption" ] != null )
					{
						String strCaption = operatingSystem[ "Caption" ].ToString();
						Logger.Log( Logger.LogType.Info, "Operating system: " + strCaption);
						if (strCaption.IndexOf("Microsoft Windows 11 IoT Enterprise LTSC") >= 0)
							m_operatingSystem = OperatingSystemType.Win11IoTEnterpriseLTSC2024x64;
						else if (strCaption.IndexOf("Microsoft Windows 10 Enterprise LTSC") >= 0 || strCaption.IndexOf("Microsoft Windows 10 IoT Enterprise LTSC") >= 0)
						{
							// Only true if Version came from an earlier object. On the first
							// object the 2019 value is chosen and corrected by the Version check
							// below.
							if (strVersion == "10.0.19044")
								m_operatingSystem = OperatingSystemType.Win10IoTEnterpriseLTSC2021x64;
							else
								m_operatingSystem = OperatingSystemType.Win10IoTEnterpriseLTSC2019x64;
						}
						else if (strCaption.IndexOf("Microsoft Windows 10 Enterprise 2016 LTSB") >= 0)
							m_operatingSystem = OperatingSystemType.Win10IoTEnterpriseLTSB2016x64;
						else if (strCaption.IndexOf("Embedded 8.1") >= 0)
							m_operatingSystem = OperatingSystemType.Win8dot1EmbeddedIndustryx64;
						else
							m_operatingSystem = OperatingSystemType.Other;
						// Stops only after a version has been seen, so Version from the same
						// object can still refine the type.
						if (strVersion != "")
                        {
							break;
                        }
					}
					if (operatingSystem["Version"] != null)
					{
						strVersion = operatingSystem["Version"].ToString();
						// Example: caption "Microsoft Windows 10 IoT Enterprise LTSC" with Version
						// "10.0.19044" first maps to 2019, and this step changes it to 2021.
						if (m_operatingSystem == OperatingSystemType.Win10IoTEnterpriseLTSC2019x64)
						{
							if (strVersion == "10.0.19044")
							{
								m_operatingSystem = OperatingSystemType.Win10IoTEnterpriseLTSC2021x64;
								break;
							}
						}
					}
				}
			}
			catch( Exception exception)
			{
				Logger.Log( Logger.LogType.Error, "Operating system type not available: {0}", exception.Message );
				return;
			}
			Logger.Log( Logger.LogType.Info, "Operating system {0}", m_operatingSystem.ToString() );
		}


		protected void QueryTpmAvailability()
		{			
			// A matching SKU skips WMI entirely, and with it the info log.
			if( m_systemSKU.IndexOf( "VJD-7513" ) >= 0 )
			{
				m_tpmAvailable = true;
			}
			else
			{
				try
				{
					ManagementClass managementClass = new ManagementClass( "/root/CIMv2/Security/MicrosoftTpm:Win32_Tpm" );
					ManagementObjectCollection tpm = managementClass.GetInstances();
					var enumerator = tpm.GetEnumerator();
					enumerator.MoveNext();
					ManagementObject tpmObject = (ManagementObject)enumerator.Current;
					if( tpmObject != null )
					{
						object[] methodArgs = { false };
						// Availability needs return code 0 and a true out parameter. A return
						// type other than uint throws on the unboxing and is caught.
						uint returnCode = (uint)tpmObject.InvokeMethod( "IsActivated", methodArgs );
						// Equals compares the boxed out value, so a null or non-bool out parameter
						// just counts as not available.
						if( returnCode == 0 && Equals( methodArgs[ 0 ], true ) )
							m_tpmAvailable = true;
					}
				}
				catch( Exception exception )
				{
					Logger.Log( Logger.LogType.Error, "TPM status not available: {0}", exception.Message );
					return;
				}
				Logger.Log( Logger.LogType.Info, "TPM {0}available", m_tpmAvailable? "" : "not " );
			}
		}

		protected void QueryHardwareVersion()
		{
			try
			{
				// A registry DWORD comes back as a signed int. Masking to 32 bits reads it as
				// unsigned, so -1 becomes 4294967295.
				m_hardwareVersion = Convert.ToInt64(Microsoft.Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\Software\\Wow6432Node\\MIVOTRA\\MonitorWall", "HardwareVersion", 0)) & ((long)UInt32.MaxValue);
			}
			catch
			{
				m_hardwareVersion = 0;
			}
			// Zero, from a missing value or a failed read, counts as not found and triggers the
			// second key.
			if (m_hardwareVersion == 0)
			{
				try
				{
					m_hardwareVersion = Convert.ToInt64(Microsoft.Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\Software\\Wow6432Node\\Ixdalin\\MonitorWall", "HardwareVersion", 0)) & ((long)UInt32.MaxValue);
				}
				catch
				{
					m_hardwareVersion = 0;
				}
			}
		}

		protected void QueryVariantID()
		{
			try
			{
				// A negative DWORD makes Convert.ToUInt32 throw OverflowException. That sets 0, so
				// the second key is tried.
				m_variantID = Convert.ToUInt32(Microsoft.Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\Software\\Wow6432Node\\MIVOTRA\\MonitorWall", "VariantID", 0));
			}
			catch
			{
				m_variantID = 0;
			}
			if (m_variantID == 0)
			{
				try
				{
					m_variantID = Convert.ToUInt32(Microsoft.Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\Software\\Wow6432Node\\Ixdalin\\MonitorWall", "VariantID", 0));
				}
				catch
				{
					m_variantID = 0;
				}
			}
		}

		/// <summary>
		/// Searches the current-user personal store first and the local-machine store only if that
		/// finds nothing, then takes the first match. On false, errorMessage says why and
		/// serverCertificate may still be set.
		/// </summary>
		public static bool GetServerCertificate(out X509Certificate2 serverCertificate, out string errorMessage)
		{
			serverCertificate = null;
			errorMessage = "";
			try
			{
				// retrieve server certificate with private key (call does NOT support prompt for admin password)
				X509Store my = new X509Store(StoreName.My, StoreLocation.CurrentUser);
				my.Open(OpenFlags.OpenExistingOnly);
				// validOnly false returns matching certificates whether or not they chain to a
				// trusted root or are within their validity period.
				X509Certificate2Collection searchResult = my.Certificates.Find(X509FindType.FindByKeyUsage, 1, false);
				if (searchResult.Count == 0)
				{
					my.Close();
					my = new X509Store(StoreName.My, StoreLocation.LocalMachine);
					my.Open(OpenFlags.OpenExistingOnly);
					searchResult = my.Certificates.Find(X509FindType.FindByKeyUsage, 1, false);
					if (searchResult.Count == 0)
					{
						errorMessage = string.Format("No server certificate found, neither for current user nor for local machine");
						return false;
					}
				}
				my.Close();
				serverCertificate = searchResult[0];
				// The match counts only if it has a private key.
				if (!serverCertificate.HasPrivateKey)
				{
					errorMessage = string.Format("Server certificate has no private key");
					return false;
				}
				return true;
			}
			catch (Exception e)
			{
				errorMessage = string.Format("Failed to get server certificate: {0}", e.Message);
				return false;
			}
		}

		public String SKU
		{
			get { return m_systemSKU; }
		}

		public String SerialNumber
		{
			get { return m_serialNumber; }
		}

		public String UUID
		{
			get { return m_uuid; }
		}

		public String BiosVersion
		{
			get { return m_biosVersion; }
		}

		public String FirmwareVersion
		{
			get { return m_firmwareVersion; }
		}

		/// <summary>
		/// This and the next two properties read the object set by QueryMonitorWallSoftwareVersion,
		/// which assigns it in both its branches.
		/// </summary>
		public String MonitorWallSoftwareVersion
		{
			get { return m_monitorWallSoftwareVersion.FileVersionFormat; }
		}

		public String MonitorWallSoftwareVersionRcp
		{
			get { return m_monitorWallSoftwareVersion.RcpVersionFormat; }
		}

		public UInt32 MonitorWallSoftwareVersionUint32
		{
			get { return m_monitorWallSoftwareVersion.Uint32RcpFormat; }
		}

		public OperatingSystemType OperatingSystem
		{
			get { return m_operatingSystem; }
		}
		
		public bool TpmAvailable
		{
			get { return m_tpmAvailable; }
		}

		public long HardwareVersion
		{
			get { return m_hardwareVersion; }
		}

		public uint VariantID
		{
			get { return m_variantID; }
		}
	}
}
