using System;
using System.IO;
using System.Collections.Generic;
using Microsoft.Win32;

using Britetec.Util;
using Britetec.SystemData;
using System.Text;
using Britetec.VidosLite.Viewer;

namespace Britetec.VidosLite
{
	public class Config
	{
		[Flags]
		public enum ClearConfigFlags : int
		{
			RestoreIpConfig       = 0x1
		}

		public delegate void SealBrokenEventDelegate();
		public static event SealBrokenEventDelegate SealBrokenEvent;


		/// <summary>
		/// Creates missing directories and opens or creates the configuration file.
		/// Returns false if the configuration file could not be initialized.
		/// </summary>
		public static bool Init()
		{
			CheckCreateDir(GetApplicationDataDir());
			CheckCreateDir(GetPersonalDir());
			CheckCreateDir(GetConfDir());
			CheckCreateDir(GetConfBackupDir());
			CheckCreateDir(GetPersonalDir() + @"\tmp");
			CheckCreateDir(GetDumpDir());
			CheckCreateDir(GetVideosDir());
			CheckCreateDir(GetLanProfileDir());
			CheckCreateDir(GetLicenseBackupDir());

			try
			{
				// A second call to Init is a no-op once the file is open. On any failure
				// s_appConfig stays null, and every getter then returns its default while every
				// setter does nothing.
				if (s_appConfig == null)
				{
					s_appConfig = new RedundantAppConfigFile();
					if (!s_appConfig.Init(GetConfDir(), "MWConfig", DeviceEnvironment.GetInstance().SerialNumber))
					{
						s_appConfig = null;
						return false;
					}

					// SerialNumber and UUID have to be present before the counters are read,
					// because they act as a later plausibility check of the file.
					SetBasicValuesIfNeeded();

					// The write and copy counters are kept in the config itself and loaded back
					// into the file object here. Close stores them back before flushing.
					s_appConfig.FileWriteCount = GetUInt32("FileWriteCount", 0);
					s_appConfig.FileCopyCount = GetUInt32("FileCopyCount", 0);
				}
			}
			catch
			{
				s_appConfig = null;
				return false;
			}

			return true;
		}

		protected static void SetBasicValuesIfNeeded()
		{
			// set sn and uuid, since works as plausibility check later on
			String sn = GetString("SerialNumber", "");
			if (sn == String.Empty)
				SetString("SerialNumber", DeviceEnvironment.GetInstance().SerialNumber, true);

			sn = GetString("UUID", "");
			if (sn == String.Empty)
				SetString("UUID", DeviceEnvironment.GetInstance().UUID, true);
		}

		/// <summary>
		/// Sets some hard coded defaults, that make only sense together with embedded devices and cannot easily be changed in the GUI
		/// </summary>
		public static void SetDefaultValuesIfNeeded(bool isEmbeddedDevice, uint variantID)
		{
			// -1 is the "not set" marker for each key, so a key that is stored as -1 is also
			// replaced by the default value.
			int temp = GetInt32("latency", -1);
			if (temp == -1)
				SetInt32("latency", 100, true);
			temp = GetInt32("automaticDisplayResolutionChange", -1);
			if (temp == -1)
			{
				if (isEmbeddedDevice)
				{
					if (variantID != 0) // not VJ3D Command
						SetInt32("automaticDisplayResolutionChange", 4, true); // always when device is switched on
					else
						SetInt32("automaticDisplayResolutionChange", 1, true); // optimal resolution
				}
				else
				{
					SetInt32("automaticDisplayResolutionChange", 0, true); // off
				}
			}

			temp = GetInt32("RcpPort", -1);
			if (temp == -1)
				SetInt32("RcpPort", 1756, true); // default port used by Ixdalin RCP+ protocol

			temp = GetInt32("HttpPort", -1);
			if (temp == -1)
				SetInt32("HttpPort", 80, true); // default port

			temp = GetInt32("HttpsPort", -1);
			if (temp == -1)
				SetInt32("HttpsPort", 443, true); // default port

			temp = GetInt32("RtspPort", -1);
			if (temp == -1)
				SetInt32("RtspPort", 554, true); // default port

			temp = GetInt32("RtspsPort", -1);
			if (temp == -1)
				SetInt32("RtspsPort", 9554, true); // default port

			temp = GetInt32("MinTlsVersion", -1);
			if (temp == -1)
			{
				SetInt32("MinTlsVersion", 258, true); // use TLSv1.2 (258 = 0x102) if supported; otherwise v1.1
			}

			if (isEmbeddedDevice)
			{
				temp = GetInt32("temperatureLowerThreshold", -1);
				if (temp == -1)
				{
					// recommended values, recommended hardware limit is 85
					switch ((VariantID)variantID)
					{
						case VariantID.VIDEOJET_DECODER_7513_7i3:
						{
							SetInt32("temperatureLowerThreshold", 75, false);
							SetInt32("temperatureUpperThreshold", 78, false);
							SetInt32("temperatureShutdownThreshold", 83, false);
							break;
						}

						case VariantID.VIDEOJET_DECODER_7523_11i3:
						{
							SetInt32("temperatureLowerThreshold", 75, false);
							SetInt32("temperatureUpperThreshold", 78, false);
							SetInt32("temperatureShutdownThreshold", 83, false);
							break;
						}

						case VariantID.VIDEOJET_DECODER_7533_13i3:
						{
							SetInt32("temperatureLowerThreshold", 75, false);
							SetInt32("temperatureUpperThreshold", 78, false);
							SetInt32("temperatureShutdownThreshold", 83, false);
							break;
						}

						case VariantID.VIDEOJET_DECODER_7543_14i5:
						{
							SetInt32("temperatureLowerThreshold", 75, false);
							SetInt32("temperatureUpperThreshold", 78, false);
							SetInt32("temperatureShutdownThreshold", 83, false);
							break;
						}
					}
				}
			}

			// monitorStartIndex0_1 serves as the marker for the whole default matrix. If it is
			// present, none of the matrix keys are written again.
			temp = GetInt32("monitorStartIndex0_1", -1);
			if (temp == -1)
			{
				// Variant 1 supports 2 screens, and every other variant supports 4. The first
				// screen always receives 4 monitors.
				int maxSupportedScreens = (VariantID)variantID == VariantID.VIDEOJET_DECODER_7513_7i3 ? 2 : 4;
				CreateDefaultIpMatrixConfig(maxSupportedScreens, 4);
			}

			temp = GetInt32("cameoAspectRatio", -1);
			if (temp == -1)
				SetInt32("cameoAspectRatio", LayoutManager.AspectRatio.c_4_3, true);

			temp = GetInt32("ReconnectLastDevices", -1);
			if (temp == -1)
				SetInt32("ReconnectLastDevices", 1, true); // 1 = ON/default | 0 = OFF

			temp = GetInt32("CameoDistance", -1);
			if (temp == -1)
				SetInt32("CameoDistance", 4, true); // Cameo distance in pixel; default value

			temp = GetInt32("maxTiles", -1);
			if (temp == -1)
			{
				if (isEmbeddedDevice)
				{
					switch ((VariantID)variantID)
					{
						case VariantID.VIDEOJET_DECODER_8000_5i3:
						{
							SetInt32("maxTiles", 30, true);
							break;
						}

						case VariantID.VIDEOJET_DECODER_7513_7i3:
						{
							SetInt32("maxTiles", 30, true);
							break;
						}

						default:
						{
							SetInt32("maxTiles", 60, true);
							break;
						}
					}
				}
				else
					SetInt32("maxTiles", 64, true);
			}
		}

		/// <summary>
		/// Sets all config values needed for a valid ip decoder matrix
		/// </summary>
		static void CreateDefaultIpMatrixConfig(int supportedScreenCount, int monitorMaxCountOnScreen1)
		{
			// Matrix defaults are written with the seal flag false, so creating them never breaks
			// a seal.
			SetInt32("monitorStartIndex0_1", 1, false);
			SetInt32("monitorMaxCount0_1", monitorMaxCountOnScreen1, false);

			SetInt32("decoderScreens0", 1, false);
			SetInt32("decoderSupportedScreens0", supportedScreenCount, false);

			StringBuilder monitorIndices = new StringBuilder("");

			// Monitors are numbered from 1 as three hex digits. For a count of 4 this gives
			// monitor001..monitor004 and monitorIndices "001 002 003 004", separated by spaces
			// with no trailing space.
			for (int i = 1; i <= monitorMaxCountOnScreen1; ++i)
			{
				SetElement(String.Format("monitor{0:X3}", i), String.Format("0 line=1 coder={0}", i), false);
				SetElement(String.Format("monitorRaw{0:X3}", i), String.Format("0.0.0.0,1,{0},0", i), false);

				monitorIndices.AppendFormat("{0:X3}", i);

				if (i < monitorMaxCountOnScreen1)
					monitorIndices.Append(" ");
			}

			SetElement("monitorIndices", monitorIndices.ToString(), false);
		}

		/// //////////////////////////////////////////////////////////////////////
		public static void Clear(ClearConfigFlags flags, bool isEmbeddedDevice)
		{
			if (isEmbeddedDevice)
				Registry.SetValue("HKEY_LOCAL_MACHINE\\Software\\Wow6432Node\\MIVOTRA\\MonitorWall", "Args", "");

			if (s_appConfig != null)
			{
				bool restoreIp = false;
				// Keeping the IP settings is honoured only on embedded devices; on other devices
				// the flag is ignored.
				if (isEmbeddedDevice)
					restoreIp = (flags & ClearConfigFlags.RestoreIpConfig) > 0;

				uint ipAddress = 0;
				uint subnetMask = 0;
				uint gatewayAddress = 0;
				string dhcp = "";

				if (restoreIp)
				{
					ipAddress = GetUInt32("ipAddress", 0);
					subnetMask = GetUInt32("subnetMask", 0);
					gatewayAddress = GetUInt32("gatewayAddress", 0);
					dhcp = GetElement("dhcpFlag", "");
				}

				// Empties the file, then writes the identity values again at once, because
				// SetBasicValuesIfNeeded does not run again after a clear.
				s_appConfig.CreateEmptyFile(GetConfDir() + "\\MWConfig");

				SetString("SerialNumber", DeviceEnvironment.GetInstance().SerialNumber, true);
				SetString("UUID", DeviceEnvironment.GetInstance().UUID, true);

				if (restoreIp)
				{
					// keep the ip config.
					if (ipAddress == 0)
					{
						// The ip was fetched from dhcp at startup.
						SetElement("ipAddress", "", true);
						SetElement("subnetMask", "", true);
						SetElement("gatewayAddress", "", true);
						SetElement("dhcpFlag", dhcp, true);
					}
					else
					{
						// There was a fixed IP set in the config.
						SetUInt32("ipAddress", ipAddress, true);
						SetUInt32("subnetMask", subnetMask, true);
						SetUInt32("gatewayAddress", gatewayAddress, true);
						SetElement("dhcpFlag", "", true);
					}
				}
				else if (isEmbeddedDevice)
				{
					// don't keep the ip config, fetch from dhcp at startup
					SetElement("ipAddress", "", true);
					SetElement("subnetMask", "", true);
					SetElement("gatewayAddress", "", true);
					SetElement("dhcpFlag", "x", true);
				}
			}
		}

		/// //////////////////////////////////////////////////////////////////////
		public static void Backup()
		{
			if (s_appConfig != null)
				s_appConfig.Backup(GetConfBackupDir() + "\\MWConfig");
		}

		/// //////////////////////////////////////////////////////////////////////
		public static void Restore()
		{
			if (s_appConfig != null)
				s_appConfig.Restore(GetConfBackupDir() + "\\MWConfig");
		}

		/// //////////////////////////////////////////////////////////////////////
		public static void Close()
		{
			if (s_appConfig != null)
			{
				SetUInt32("FileWriteCount", s_appConfig.FileWriteCount, false);
				SetUInt32("FileCopyCount", s_appConfig.FileCopyCount, false);

				s_appConfig.Flush();
				s_appConfig = null;
			}
		}

		/// <summary>
		/// Returns all config elements that are supposed to be exported to ALL other decoders.
		/// </summary>
		public static string ToExportableString()
		{
			// Returns an empty string when the file is not open.
			if (s_appConfig == null)
				return "";

			// create config id path list
			List<String> pathList = new List<string>();

			#region device specific elements
			/////////////////// users
			pathList.Add(c_confPath + "users/service");
			pathList.Add(c_confPath + "users/user");
			pathList.Add(c_confPath + "users/live");

			//////////////////// salvoPassword
			for (int i = 0; i <= 10; ++i)  // maxSupportedTriggers = 11 -> see also count of alarm_ip2/3 in "desc_monitorwall2.xml"
			{
				pathList.Add(c_confPath + String.Format("alarm_ip[@id='{0}']/url", i));
				pathList.Add(c_confPath + String.Format("alarm_ip[@id='{0}']/password", i));
			}
			pathList.Add(c_confPath + "salvoPassword");
			pathList.Add(c_confPath + "keyboard/password");
			#endregion

			#region new format

			// Monitors (connections + layout tiles)
			// NOTE: layout elements have to be exported before camos, so that it gets automatically
			// recreated on the other device during parsing (VL_decoderconfig.ConvertConfig).
			// This also works for salvo camos, because they're always a subset of the layout camos, making the
			// salvo camo config files unnecessary.
			for (int m = 1; m <= 9; m++)
			{
				for (int l = 1; l <= 64; l++)
					pathList.Add(c_confPath + string.Format("monitors/monitor{0}/connection/layoutTile{1}", m, l - 1));
			}

			// Salvo cams (separate configs needed because of required order - see above NOTE)
			for (int i = 0; i < 4096; i++)
			{
				pathList.Add(c_confPath + string.Format("salvoCamera{0:X3}", i));
				pathList.Add(c_confPath + string.Format("salvoCameraRaw{0:X3}", i));
			}

			// All cams, used in the layout, i.e. the monitors
			for (int i = 0; i < 4096; i++)
			{
				pathList.Add(c_confPath + string.Format("monitor{0:X3}", i));
				pathList.Add(c_confPath + String.Format("monitorRaw{0:X3}", i));
			}

			// Favorites
			for (int i = 1; i <= 9; i++)
			{
				for (int j = 0; j < 10; j++)
					pathList.Add(c_confPath + String.Format("favorite{0}{1}", i, j));
			}

			#endregion

			#region Common elements
			pathList.Add(c_confPath + "pwdChallenge");
			pathList.Add(c_confPath + "pwdChallengeSystemTimeS");
			pathList.Add(c_confPath + "eapIdentity");
			pathList.Add(c_confPath + "eapPassword");
			pathList.Add(c_confPath + "SNMP/Local/UserName");
			pathList.Add(c_confPath + "SNMP/Local/AuthPassword");
			pathList.Add(c_confPath + "SNMP/Local/PrivacyPassword");
			pathList.Add(c_confPath + "SNMP/Remote/UserName");
			pathList.Add(c_confPath + "SNMP/Remote/AuthPassword");
			pathList.Add(c_confPath + "SNMP/Remote/PrivacyPassword");

			#endregion

			// tell key/value pair "database" class to create file from these key ids elements
			return s_appConfig.ToString(pathList);
		}

		//////////////////////////////////////////////////////////////////////
		public static int GetInt32(string path, int defVal)
		{
			try
			{
				// Any value that cannot be parsed, and any missing value, gives defVal.
				return Convert.ToInt32(GetElement(path, defVal.ToString()));
			}
			catch
			{
				return defVal;
			}
		}

		//////////////////////////////////////////////////////////////////////
		public static uint GetUInt32(string path, uint defVal)
		{
			try
			{
				return Convert.ToUInt32(GetElement(path, defVal.ToString()));
			}
			catch
			{
				return defVal;
			}
		}

		public static uint GetUInt32FromHex(string path, uint defVal)
		{
			try
			{
				// The value is stored as hex without a prefix, and the default is formatted the
				// same way so it parses back.
				return UInt32.Parse(GetElement(path, string.Format("{0:X}", defVal)), System.Globalization.NumberStyles.AllowHexSpecifier);
			}
			catch
			{
				return defVal;
			}
		}

		//////////////////////////////////////////////////////////////////////
		public static bool GetBool(string path, bool defVal)
		{
			try
			{
				return Convert.ToBoolean(GetElement(path, defVal.ToString()));
			}
			catch
			{
				return defVal;
			}
		}

		//////////////////////////////////////////////////////////////////////
		public static string GetString(string name, string defVal = "")
		{
			// "&amp;" is decoded last, so a stored "&amp;lt;" comes back as "&lt;" rather than
			// "<". This keeps it the exact inverse of SetString.
			return GetElement(name, defVal).Replace("&apos;", "'").Replace("&quot;", "\"").Replace("&gt;", ">").
				Replace("&lt;", "<").Replace("&nl;", "\n").Replace("&cr;", "\r").Replace("&tab;", "\t").Replace("&amp;", "&");
		}

		//////////////////////////////////////////////////////////////////////
		public static string GetElement(string name, string defVal)
		{
			bool isSet = true;
			try
			{
				if (null == s_appConfig)
					return defVal;

				// A missing key is reported through isSet rather than by an exception; exceptions
				// are also turned into defVal.
				string retVal = s_appConfig.GetElement(c_confPath + name, ref isSet);
				if (!isSet)
					retVal = defVal;

				return retVal;
			}
			catch
			{
				// this can happen when trying to read nonexisting value
			}

			return defVal;
		}

		//////////////////////////////////////////////////////////////////////
		public static List<Tuple<string, string>> GetChildElements(string name)
		{
			bool isSet = true;
			try
			{
				if (null == s_appConfig)
					return new List<Tuple<string, string>>();

				List<Tuple<string, string>> retVal = s_appConfig.GetChildElements(c_confPath + name, ref isSet);
				if (!isSet)
					Logger.Log(Logger.LogType.Warning, "Config element {0} could not be resolved when requesting child elements.", name);

				return retVal;
			}
			catch (Exception ex)
			{
				Logger.Log(Logger.LogType.Error, "Failed to get child elements from config element {0}:  {1}.", name, ex.Message);
				// this can happen when trying to read nonexisting value
			}

			return new List<Tuple<string, string>>();
		}

		/// //////////////////////////////////////////////////////////////////////
		public static void SetInt32(string path, int val, bool relevantForSeal)
		{
			SetElement(path, val.ToString(), relevantForSeal);
		}

		/// //////////////////////////////////////////////////////////////////////
		public static void SetUInt32(string path, uint val, bool relevantForSeal)
		{
			SetElement(path, val.ToString(), relevantForSeal);
		}

		/// //////////////////////////////////////////////////////////////////////
		public static void SetBool(string path, bool val, bool relevantForSeal)
		{
			SetElement(path, val.ToString(), relevantForSeal);
		}

		/// //////////////////////////////////////////////////////////////////////
		public static void SetString(string name, string val, bool relevantForSeal = false)
		{
			// '&' has to be escaped first, otherwise the '&' in the entities added afterwards
			// would be escaped again. GetString reverses this and decodes "&amp;" last for the
			// same reason.
			SetElement(name, val.Replace("&", "&amp;").Replace("\t", "&tab;").Replace("\n", "&nl;").
				Replace("\r", "&cr;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;").Replace("'", "&apos;"), relevantForSeal);
		}

		/// //////////////////////////////////////////////////////////////////////
		public static void SetElement(string name, string val, bool relevantForSeal)
		{
			try
			{
				if (null == s_appConfig)
					return;

				if (relevantForSeal)
				{
					// The seal is only checked when the stored sealingEnabled value is exactly
					// "1". Any other value, or a missing one, skips the check.
					if (GetElement("sealingEnabled", "") == "1") // value is store inverted
					{           
						// get element old (non-existent) to see if config actually changes
						String undefinedValue = "This is a string that will probably not occur in the config database.";
						String oldValue = GetElement(name, undefinedValue);

						if (val != oldValue)
						{
							// write "broken" state's value immediately
							s_appConfig.SetElement("/config/viewer/monitorwall/sealState", "2");

							if (SealBrokenEvent != null)
								SealBrokenEvent();
						}
					}
				}

				s_appConfig.SetElement(c_confPath + name, val);
			}
			catch (Exception ex)
			{
				// can happen
				Britetec.Util.Logger.Log(Britetec.Util.Logger.LogType.Error, "Failed to set element in config: {0}", ex.Message);
			}
		}

		/// //////////////////////////////////////////////////////////////////////
		public static void BreakSeal()
		{
			try
			{
				if (null == s_appConfig)
					return;

				if (GetElement("sealingEnabled", "") == "1") // value is store inverted
				{
					s_appConfig.SetElement("/config/viewer/monitorwall/sealState", "2");

					if (SealBrokenEvent != null)
						SealBrokenEvent();
				}
			}
			catch (Exception ex)
			{
				// can happen
				Britetec.Util.Logger.Log(Britetec.Util.Logger.LogType.Error, "Failed to break seal in config: {0}", ex.Message);
			}
		}

		//////////////////////////////////////////////////////////////////////
		public static void AddUniqueToken(string path, string token, char delimiter)
		{
			try
			{
				if (null == s_appConfig)
					return;

				s_appConfig.AddUniqueToken(c_confPath + path, token, delimiter);
			}
			catch (Exception ex)
			{
				// can happen
				Britetec.Util.Logger.Log(Britetec.Util.Logger.LogType.Error, "Failed to add unique token to element in config: {0}", ex.Message);
			}
		}
		

		/// //////////////////////////////////////////////////////////////////////
		public static void RemoveElement(string name, bool relevantForSeal)
		{
			try
			{
				if (null == s_appConfig)
					return;
				
				if (relevantForSeal)
				{
					if (GetElement("sealingEnabled", "") == "1")
					{
						// get element old (non-existent) to see if config actually changes
						String undefinedValue = "This is a string that will probably not occur in the config database.";
						String oldValue = GetElement(name, undefinedValue);

						// Removing an element breaks the seal only if that element existed, which
						// is detected when the sentinel default comes back unchanged.
						if (oldValue != undefinedValue)
						{
							// write "broken" state's value immediately
							s_appConfig.SetElement("/config/viewer/monitorwall/sealState", "2");

							if (SealBrokenEvent != null)
								SealBrokenEvent();
						}
					}
				}

				s_appConfig.RemoveElement(c_confPath + name);
			}
			catch (Exception ex)
			{
				// can happen
				Britetec.Util.Logger.Log(Britetec.Util.Logger.LogType.Error, "Failed to remove element in config: {0}", ex.Message);
			}
		}

		/////////////////////////////////////////////////////////////////////////
		public static string GetApplicationDataDirOld()
		{
			return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Bosch\VIDOS";
		}

		/////////////////////////////////////////////////////////////////////////
		public static string GetApplicationDataDir()
		{
			return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\MIVOTRA\VIDOS";
		}

		/////////////////////////////////////////////////////////////////////////
		public static string GetPersonalDir()
		{
			return Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\MIVOTRA\VIDOS";
		}

		/////////////////////////////////////////////////////////////////////////
		public static string GetDumpDir()
		{
			// When C:\PlatformManager exists, dumps and other data go to fixed paths on drive E.
			if (Directory.Exists(@"C:\PlatformManager"))
				return @"E:\dumps";
			return Config.GetPersonalDir() + @"\dumps";
		}

		/////////////////////////////////////////////////////////////////////////
		public static string GetVideosDir()
		{
			if (Directory.Exists(@"C:\PlatformManager"))
				return @"E:\Videos";
			return Config.GetPersonalDir() + @"\Videos";
		}

		/////////////////////////////////////////////////////////////////////////
		public static string GetConfDirOld()
		{
			return Config.GetApplicationDataDirOld() + @"\conf";
		}

		/////////////////////////////////////////////////////////////////////////
		public static string GetConfDir()
		{
			// Resolved once and cached. An existing conf folder at the old location takes priority
			// so an older installation keeps its file.
			if ("" == s_confDir)
			{
				if (Directory.Exists(GetConfDirOld()))
					s_confDir = GetConfDirOld();
				else
					s_confDir = Config.GetApplicationDataDir() + @"\conf";
			}
			return s_confDir;
		}

		/////////////////////////////////////////////////////////////////////////
		public static string GetConfBackupDir()
		{
			if ("" == s_confBackupDir)
			{
				if (Directory.Exists(@"C:\PlatformManager"))
					s_confBackupDir = @"E:\VIDOS\confBackup";
				else
					s_confBackupDir = Config.GetPersonalDir() + @"\confBackup";
			}
			return s_confBackupDir;
		}

		///////////////////////////////////////////////////////////////////////////
		public static string GetLanProfileDir()
		{
			if ("" == s_lanProfileDir)
			{
				if (Directory.Exists(@"C:\PlatformManager"))
					s_lanProfileDir = @"E:\VIDOS\LanProfile";
				else
					s_lanProfileDir = Config.GetPersonalDir() + @"\LanProfile";
			}
			return s_lanProfileDir;
		}

		///////////////////////////////////////////////////////////////////////////
		public static string GetLicenseBackupDir()
		{
			if ("" == s_licenseBackupDir)
			{
				if (Directory.Exists(@"C:\PlatformManager"))
					s_licenseBackupDir = @"E:\VIDOS\LicenseBackup";
				else
					s_licenseBackupDir = Config.GetPersonalDir() + @"\LicenseBackup";
			}
			return s_licenseBackupDir;
		}

		///////////////////////////////////////////////////////////////////////////
		public static string LogDir
		{
			get
			{
				if ("" == s_logDir)
				{
					if (Directory.Exists(@"C:\PlatformManager"))
						s_logDir = @"E:\VIDOS\Log";
					else
						s_logDir = Config.GetPersonalDir() + @"\Log";
				}
				return s_logDir;
			}
		}

		/////////////////////////////////////////////////////////////////////////
		/// <param name="path">Full path of directory to check/create</param>
		static bool CheckCreateDir(string path)
		{
			try
			{
				if (Directory.Exists(path))
					return true;

				Logger.Log(Logger.LogType.Debug, "Creating directory {0}", path);

				Directory.CreateDirectory(path);
			}
			catch (Exception ex)
			{
				Logger.Log(Logger.LogType.Error, "Creating directory {0} failed: {1}", path, ex.Message);
				return false;
			}
			return true;
		}

		// ////////////////////////////////////////////////////////////////////
		private const string c_confPath = "/config/viewer/monitorwall/"; // don't change - must always be the same for compatibility with seal issue.

		// ////////////////////////////////////////////////////////////////////
		//  attributes
		static RedundantAppConfigFile s_appConfig = null;
		static string s_confDir = "";
		static string s_confBackupDir = "";
		static string s_lanProfileDir = "";
		static string s_licenseBackupDir = "";
		static string s_logDir = "";
	};

	/// <summary>
	/// One tile's camera connection, stored as a single versioned, ';'-separated string under that
	/// tile's layout path.
	/// </summary>
	public class CfgTileInfo
	{
		const int Version = 2;
		const string semicolonReplacement = "__semicolon__";

		public int CoderId = 0;
		public int LineId = 0;
		public int EncoderId = 0;
		public int EncoderLineId = 0;
		public int Flags = 0;
		public int Port = 0;
		public string Proxy = "";
		public string Url = "";
		public int ViewType = 0;
		public double CenterX = 0.0;
		public double CenterY = 0.0;
		public double Pan = 0.0;
		public double Tilt = 0.0;
		public double Scale = 0.0;
		public int Preset = -1;
		public int CameraKey = -1;
		public string OnvifTransportProtocol = "";
		public string OnvifProfileToken = "";

		public CfgTileInfo(int lineId, int coderId)
		{
			LineId = lineId;
			CoderId = coderId;
		}

		string ToStr()
		{
			StringBuilder sb = new StringBuilder();
			// The field order here must match the part numbers in FromStr. Adding a field means
			// appending it before the final ';' and teaching FromStr the new part number.
			sb.Append(Version).Append(';');	// Must be first, version of config
			sb.Append(EncoderId).Append(";");
			sb.Append(EncoderLineId).Append(";");
			sb.Append(Flags).Append(";");
			sb.Append(Port).Append(";");
			sb.Append(Proxy).Append(";");
			// The URL is HTML-encoded and its ';' characters are replaced so they cannot split
			// fields. FromStr undoes this in reverse order: it restores ';' first, then
			// HTML-decodes.
			sb.Append(System.Web.HttpUtility.HtmlEncode(Url).Replace(";", semicolonReplacement)).Append(";");
			sb.Append(ViewType).Append(";");
			sb.Append(CenterX).Append(";");
			sb.Append(CenterY).Append(";");
			sb.Append(Pan).Append(";");
			sb.Append(Tilt).Append(";");
			sb.Append(Scale).Append(";");
			sb.Append(Preset).Append(";");
			// The ONVIF strings are stored as Base64 of their UTF-16 bytes, so any ';' or markup
			// inside them cannot break the field layout. An empty string is written as an empty
			// field.
			if (OnvifTransportProtocol.Length > 0)
				sb.Append(Convert.ToBase64String(Encoding.Unicode.GetBytes(OnvifTransportProtocol)));
			sb.Append(";");
			if (OnvifProfileToken.Length > 0)
				sb.Append(Convert.ToBase64String(Encoding.Unicode.GetBytes(OnvifProfileToken)));
			sb.Append(";");
			return sb.ToString();
		}

		bool FromStr(string str)
		{
			// Reset values; LineId and CoderId name the entry and stay
			EncoderId = 0;
			EncoderLineId = 0;
			Flags = 0;
			Port = 0;
			Proxy = "";
			Url = "";
			ViewType = 0;
			CenterX = 0.0;
			CenterY = 0.0;
			Pan = 0.0;
			Tilt = 0.0;
			Scale = 0.0;
			Preset = -1;
			CameraKey = -1;
			OnvifTransportProtocol = "";
			OnvifProfileToken = "";

			try
			{
				if (!string.IsNullOrEmpty(str))
				{
					int part = 0;
					int start = 0;
					int version = 0;
					for (int i = 0; i < str.Length; ++i)
					{
						// A field is only handled when its closing ';' is reached, so text after
						// the last ';' is ignored. ToStr therefore ends every field, including the
						// last one, with ';'.
						if (str[i] == ';')
						{
							part++;
							string partStr = str.Substring(start, i - start);
							start = i + 1;

							#region parse part as int
							int intVal = 0;
							if (Int32.TryParse(partStr, out intVal))
							{
								switch (part)
								{
									case 1:
										{
											version = intVal;
											break;
										}
									case 2:
										{
											EncoderId = intVal;
											break;
										}
									case 3:
										{
											EncoderLineId = intVal;
											break;
										}
									case 4:
										{
											Flags = intVal;
											break;
										}
									case 5:
										{
											Port = intVal;
											break;
										}
									case 8:
										{
											ViewType = intVal;
											break;
										}
									case 14:
										{
											Preset = intVal;
											break;
										}
								}
							}
							#endregion

							double doubleVal = 0.0;
							if (Double.TryParse(partStr, out doubleVal))
							{
								switch (part)
								{
									case 9:
										{
											CenterX = doubleVal;
											break;
										}
									case 10:
										{
											CenterY = doubleVal;
											break;
										}
									case 11:
										{
											Pan = doubleVal;
											break;
										}
									case 12:
										{
											Tilt = doubleVal;
											break;
										}
									case 13:
										{
											Scale = doubleVal;
											break;
										}
								}
							}

							switch (part)
							{
								case 6:
									{
										Proxy = partStr;

										// everything after? then the rest is the url.
										if (version == 1)
											Url = System.Web.HttpUtility.HtmlDecode(str.Substring(i + 1));

										break;
									}
								case 7:
									{
										Url = System.Web.HttpUtility.HtmlDecode(partStr.Replace(semicolonReplacement, ";"));
										break;
									}
								case 15:
									{
										if (partStr.Length > 0)
											OnvifTransportProtocol = Encoding.Unicode.GetString(Convert.FromBase64String(partStr));
										break;
									}
								case 16:
									{
										if (partStr.Length > 0)
											OnvifProfileToken = Encoding.Unicode.GetString(Convert.FromBase64String(partStr));
										break;
									}
								default:
									{
										break;
									}
							}
						}
					}
				}
			}
			catch
			{
				// this can happen when trying to read nonexisting value
				return false;
			}

			return true;
		}

		string Path
		{
			get
			{
				// CoderId is 1-based, while layout tiles are 0-based. For example LineId 2 and
				// CoderId 1 give "monitors/monitor2/connection/layoutTile0", which matches the
				// paths exported in ToExportableString.
				return "monitors/monitor" + LineId.ToString() + "/connection/layoutTile" + (CoderId - 1).ToString();
			}
		}

		public void SaveToConfig()
		{
			// Goes through SetString, so '<', '&', ';' and similar characters are escaped for
			// storage. The tile data is not relevant for the seal.
			Config.SetString(Path, ToStr(), false);
		}

		/// <summary>
		/// When parsing fails, the stored entry is replaced by an empty string and the tile falls
		/// back to its reset values.
		/// </summary>
		public void LoadFromConfig()
		{
			// Load the real config.
			if (!FromStr(Config.GetString(Path, "")))
			{
				// Set the default config.
				// This will be relevant when the device is updated.
				Config.SetString(Path, "", false);

				// Update FromStr with the default config.
				FromStr("");
			}
		}
	}

	public class ConvertArrayVL
	{
		/// <summary>
		/// Copies content from one array to another
		/// </summary>
		public static void Copy(ref byte[] dest, int destStart, int destLen, byte[] src)
		{
			for (int i = 0; i < destLen; ++i)
			{
				dest[destStart + i] = src[i];
			}
		}

		/// <summary>
		/// Converts byte array to int
		/// </summary>
		/// <param name="arr">The byte array to convert</param>
		/// <param name="start">start position</param>
		/// <param name="length">length</param>
		/// <param name="arrByteOrder">LittleEndian or BigEndian</param>
		/// <returns>Converted integer value</returns>
		public static int ToInt32(byte[] arr, int start, int length, ByteOrderVL arrByteOrder)
		{
			// Returns 0 for a null array or a range that runs past the end. Lengths above 4 shift
			// the leading bytes out of the 32-bit result.
			if (arr == null || arr.Length < start + length)
			{
				return 0;
			}

			uint result = 0;

			if (arrByteOrder == ByteOrderVL.BigEndian)
			{
				for (int i = 0; i < length; ++i)
				{
					result <<= 8;
					result |= arr[start + i];
				}
			}
			else // LittleEndian
			{
				// Little-endian is handled by walking backwards, so the highest byte is shifted in
				// first. For example bytes 01 02 with length 2 give 0x0201 = 513.
				for (int i = length - 1; i >= 0; --i)
				{
					result <<= 8;
					result |= arr[start + i];
				}
			}

			return (int)result;
		}
	}
}
