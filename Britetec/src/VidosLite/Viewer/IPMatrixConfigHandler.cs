/*
 * Keeps the configuration of a group of up to four decoders in step over RCP. SynchronizeConfig
 * reads the group's addresses from config and decides whether this device is the master (the first
 * entry) or a slave. A master pushes sections to each slave, a slave pulls the full set from the
 * master, and the group's licensed channels are totalled now and then. Most transfers are two-step
 * relays: a get request goes to the source device with CallbackArguments naming the target URL and
 * the matching set command, and RcppCallback forwards the reply payload there. Each callback-based
 * request registers its arguments in a shared dictionary, and RcppCallback unregisters them after
 * handling a successful reply.
 */
using System;
using System.Collections.Generic;
using MivoTra.VideoSystems.RcppNet.Wrapper;
using Britetec.Util;

namespace Britetec.VidosLite.Viewer
{
	public class IPMatrixConfigHandler
	{
		/// <summary>
		/// State carried from a request to RcppCallback. Url and Command say where and how to
		/// forward the reply, and Command 0 means nothing is forwarded. Info names the step and
		/// selects the callback's branch. TransactionId ties licensed-channel replies to one
		/// collection round.
		/// </summary>
		private class CallbackArguments
		{
			/// <summary>
			/// Shared counter that gives each instance its Id, which is also its key in
			/// s_arguments.
			/// </summary>
			private static ulong s_idCount = 0;
			public ulong Id = 0;
			public string Url = "";
			public MivoTra.VideoSystems.RcppNet.Abstractions.OpCode Command = 0;
			public string Info = "";
			public ulong TransactionId = 0;
			public CallbackArguments(string url, MivoTra.VideoSystems.RcppNet.Abstractions.OpCode command, string info, ulong transactionId)
			{
                Id = s_idCount++; Url = url; Command = command; Info = info; TransactionId = transactionId;
			}
		}
		/// <summary>
		/// Guards one licensed-channel round. s_transactionIdLicensedChannels identifies the latest
		/// round, and s_numLicensedChannels adds up the replies that belong to it.
		/// </summary>
		private static object s_mutexLicensedChannels = new object();
		private static ulong s_transactionIdLicensedChannels = 0UL;
		private static int s_numLicensedChannels = 0;
		/// <summary>
		/// Guards s_arguments, which holds each outstanding CallbackArguments from creation until
		/// RcppCallback unregisters it.
		/// </summary>
		private static object s_mutex = new object();
		private static Dictionary<ulong, CallbackArguments> s_arguments = new Dictionary<ulong, CallbackArguments>();
		/// <summary>
		/// Time of the last licensed-channel collection. It starts at DateTime.MinValue, so the
		/// first synchronization always collects.
		/// </summary>
		private static DateTime s_collectLicensedChannelsSystemTime = DateTime.MinValue;
		private static CallbackArguments CreateArguments(string url, MivoTra.VideoSystems.RcppNet.Abstractions.OpCode command, string info, ulong transactionId)
		{
			var arguments = new CallbackArguments(url, command, info, transactionId);
			lock (s_mutex)
			{
				s_arguments[arguments.Id] = arguments;
			}
			return arguments;
		}
		/// <summary>
		/// Takes the argument by ref so that the caller's variable is cleared as well as the
		/// dictionary entry.
		/// </summary>
		private static void DestroyReference(ref CallbackArguments args)
		{
			lock (s_mutex)
			{
				s_arguments.Remove(args.Id);
			}
			args = null;
		}
		public static void SynchronizeConfig(IPMatrixConfigSectionType section)
		{
			Logger.Log(Logger.LogType.Info, "Synchronizing decoder group configuration");
			// Collects the distinct non-zero addresses from decoderIp0 to decoderIp3 in key order,
			// so the first configured one becomes the master. For example, decoderIp0 = 0,
			// decoderIp1 = A, decoderIp2 = A and decoderIp3 = B give [A, B], with A as master.
			var ipAddresses = new List<uint>();
			for (int i = 0; i < 4; i++)
			{
				uint ipAddress = Config.GetUInt32(string.Format("decoderIp{0}", i), 0);
				if (ipAddress != 0 && !ipAddresses.Contains(ipAddress)) ipAddresses.Add(ipAddress);
			}
			if (ipAddresses.Count == 0)
			{
				Logger.Log(Logger.LogType.Info, "No decoder group configured, nothing to synchronize");
				return;
			}
			bool isMaster = false;
			bool isSlave = false;
			uint ownIpAddress = Config.GetUInt32("ipAddress", 0);
			for (int i = 0; i < ipAddresses.Count; i++)
			{
				// A device matches by its own configured address. With no address configured (0),
				// it counts as master only when the first entry is the loopback value that
				// GetOwnUrl uses. Index 0 marks the master and any other index a slave.
				if (ownIpAddress == ipAddresses[i] || (ownIpAddress == 0 && ipAddresses[i] == 0x0100007Fu && i == 0))
				{
					if (i == 0)
					{
						Logger.Log(Logger.LogType.Info, "This device is the master of the decoder group");
						isMaster = true;
					}
					else
					{
						Logger.Log(Logger.LogType.Info, "This device is slave {0} in the decoder group", i);
						isSlave = true;
					}
				}
			}
			if (!isMaster && !isSlave)
			{
				Logger.Log(Logger.LogType.Warning, "The decoder group configuration does not include this device's ip address");
			}
			else
			{
				Logger.Log(Logger.LogType.Info, "The decoder group consists of {0} devices:", ipAddresses.Count);
				Logger.Log(Logger.LogType.Info, "Master IP address is {0}", GetIpAddress(ipAddresses[0]));
				for (int i = 1; i < ipAddresses.Count; i++) Logger.Log(Logger.LogType.Info, "Slave {0} IP address is {1}", i, GetIpAddress(ipAddresses[i]));
				// A master pushes the requested sections to every slave. A slave pulls everything
				// from the master, but only when the DecoderGroup flag is part of the request;
				// otherwise it does nothing here.
				if (isMaster) SendConfigToSlaves(section, ipAddresses);
				else if ((section & IPMatrixConfigSectionType.DecoderGroup) != 0) GetFullConfigFromMaster(ipAddresses[0]);

				DateTime now = DateTime.Now;
				// Allows at most one collection per ten seconds, unless exactly the DecoderGroup
				// section is requested; having it merely among other flags is not enough.
				if ((now - s_collectLicensedChannelsSystemTime).TotalSeconds > 10 || section == IPMatrixConfigSectionType.DecoderGroup)
				{
					s_collectLicensedChannelsSystemTime = now;
					CollectLicensedChannels(ownIpAddress, ipAddresses);
				}
			}
		}
		/// <summary>
		/// Sends SetDecoderGroup with an empty payload and no callback, one request per former
		/// slave. An empty array sends nothing.
		/// </summary>
		public static void ClearSlaveConfig(uint[] slaveDecoderIps)
		{
			Logger.Log(Logger.LogType.Info, "Clearing former slave decoder group configuration");
			foreach (uint slaveIp in slaveDecoderIps)
			{
				Logger.Log(Logger.LogType.Info, "Clear slave decoder group, slave is no longer part of this master's decoder group");
				var client = new RcpClient(GetUrl(slaveIp));
				var rosout = new RcpOutputStream();
				client.sendRequest(5000, (MivoTra.VideoSystems.RcppNet.Abstractions.OpCode)RcpCmd.SetDecoderGroup, rosout);
			}
		}
		/// <summary>
		/// Resetting the total and bumping the transaction id under the lock makes replies from any
		/// earlier round fail the isLatestRequest check in RcppCallback. Every group device is
		/// asked for its count, and this device is reached through the local URL.
		/// </summary>
		private static void CollectLicensedChannels(uint ownIpAddress, List<uint> ipAddresses)
		{
			ulong transactionId = 0UL;
			lock (s_mutexLicensedChannels)
			{
				s_numLicensedChannels = 0;
				transactionId = ++s_transactionIdLicensedChannels;
			}
			foreach (uint ipAddress in ipAddresses)
			{
				string url;
				if (ipAddress == ownIpAddress) url = GetOwnUrl();
				else url = GetUrl(ipAddress);
				var client = new RcpClient(url);
				client.sendRequest(5000, (MivoTra.VideoSystems.RcppNet.Abstractions.OpCode)RcpCmd.GetKbdLicensedChannels, new RcpCallback(RcppCallback), CreateArguments(url, 0, "get licensed channels", transactionId));
			}
		}
		private static void SendConfigToSlaves(IPMatrixConfigSectionType section, List<uint> ipAddresses)
		{
			for (int i = 1; i < ipAddresses.Count; i++) SendConfigToSlave(section, ipAddresses[i]);
		}
		private static string GetIpAddress(uint ipAddress)
		{
			return string.Format("{0}.{1}.{2}.{3}", ipAddress & 0xFF, (ipAddress >> 8) & 0xFF, (ipAddress >> 16) & 0xFF, ipAddress >> 24);
		}
		private static string GetOwnUrl()
		{
			return GetUrl(0x0100007Fu);
		}
		private static string GetUrl(uint ipAddress)
		{
			var url = new System.Text.StringBuilder();
            url.Append("https://service");
			string password = Config.GetString("users/service", "");
			if (password.Length > 0) url.Append(":"+password);
			url.AppendFormat("@{0}", GetIpAddress(ipAddress));
			return url.ToString();
		}
		/// <summary>
		/// Camera password, keyboard password and keyboard timeout are written straight to the
		/// slave from this device's config. The other sections are read from this device and
		/// relayed by RcppCallback. DecoderGroup brings in the decoder group relay and the three
		/// direct writes, but not the tables, connect params or mapping.
		/// </summary>
		private static void SendConfigToSlave(IPMatrixConfigSectionType section, uint slaveIpAddress)
		{
			string url = GetUrl(slaveIpAddress);
			string ownUrl = GetOwnUrl();
			if ((section & IPMatrixConfigSectionType.DecoderGroup) != 0)
			{
				var client = new RcpClient(ownUrl); // configure decoder group is done by master itself
				// Reads the group from this device; the callback then writes the reply to the
				// slave URL with SetDecoderGroup.
				client.sendRequest(5000, (MivoTra.VideoSystems.RcppNet.Abstractions.OpCode)RcpCmd.GetDecoderGroup, new RcpCallback(RcppCallback), CreateArguments(url, (MivoTra.VideoSystems.RcppNet.Abstractions.OpCode)RcpCmd.SetDecoderGroup, "configure decoder group", 0));
			}
			if ((section & IPMatrixConfigSectionType.CameraPassword) != 0 || (section & IPMatrixConfigSectionType.DecoderGroup) != 0)
			{
				var client = new RcpClient(url);
				var ros = new RcpOutputStream();
				ros.writeString(Config.GetString("salvoPassword", ""));
				client.sendRequest(5000, (MivoTra.VideoSystems.RcppNet.Abstractions.OpCode)RcpCmd.SetKbdPasswordCamera, ros, new RcpCallback(RcppCallback), CreateArguments(url, 0, "configure camera password", 0));
			}
			if ((section & IPMatrixConfigSectionType.KeyboardPassword) != 0 || (section & IPMatrixConfigSectionType.DecoderGroup) != 0)
			{
				// A missing entry also yields "none", so no keyboard password is sent unless one
				// is configured.
				string password = Config.GetString("keyboard/password", "none");
				if (password != "none")
				{
					var client = new RcpClient(url);
					var ros = new RcpOutputStream();
					ros.writeString(password);
					client.sendRequest(5000, (MivoTra.VideoSystems.RcppNet.Abstractions.OpCode)RcpCmd.SetKbdPassword, ros, new RcpCallback(RcppCallback), CreateArguments(url, 0, "configure keyboard password", 0));
				}
			}
			if ((section & IPMatrixConfigSectionType.KeyboardTimeout) != 0 || (section & IPMatrixConfigSectionType.DecoderGroup) != 0)
			{
				// A negative value, including the -1 default for a missing entry, means nothing is
				// sent.
				int timeout = Config.GetInt32("keyboard/timeout", -1);
				if (timeout > -1)
				{
					var client = new RcpClient(url);
					var ros = new RcpOutputStream();
					ros.writeInt(timeout);
					client.sendRequest(5000, (MivoTra.VideoSystems.RcppNet.Abstractions.OpCode)RcpCmd.SetKbdTimeout, ros, new RcpCallback(RcppCallback), CreateArguments(url, 0, "configure keyboard timeout", 0));
				}
			}
			if ((section & IPMatrixConfigSectionType.ConnectParams) != 0)
			{
				var client = new RcpClient(ownUrl);
				client.sendRequest(5000, (MivoTra.VideoSystems.RcppNet.Abstractions.OpCode)RcpCmd.GetKbdConnectParams, new RcpCallback(RcppCallback), CreateArguments(url, (MivoTra.VideoSystems.RcppNet.Abstractions.OpCode)RcpCmd.SetKbdConnectParams, "configure connect params", 0));
			}
			if ((section & IPMatrixConfigSectionType.Cameras) != 0)
			{
				// The third constructor argument is 1 for cameras, 2 for monitors and 4 for
				// salvos. RcppCallback builds the set request with the reply header's num.
				var client = new RcpClient(ownUrl, 0, 1);
				client.sendRequest(5000, unchecked((MivoTra.VideoSystems.RcppNet.Abstractions.OpCode)(0xE219DC30)), new RcpCallback(RcppCallback), CreateArguments(url, unchecked((MivoTra.VideoSystems.RcppNet.Abstractions.OpCode)(0xE219DC31)), "configure camera table entries", 0));
			}
			if ((section & IPMatrixConfigSectionType.Monitors) != 0)
			{
				var client = new RcpClient(ownUrl, 0, 2);
				client.sendRequest(5000, unchecked((MivoTra.VideoSystems.RcppNet.Abstractions.OpCode)(0xE219DC30)), new RcpCallback(RcppCallback), CreateArguments(url, unchecked((MivoTra.VideoSystems.RcppNet.Abstractions.OpCode)(0xE219DC31)), "configure monitor table entries", 0));
			}
			if ((section & IPMatrixConfigSectionType.Salvos) != 0)
			{
				var client = new RcpClient(ownUrl, 0, 4);
				client.sendRequest(5000, unchecked((MivoTra.VideoSystems.RcppNet.Abstractions.OpCode)0xE219DC30), new RcpCallback(RcppCallback), CreateArguments(url, unchecked((MivoTra.VideoSystems.RcppNet.Abstractions.OpCode)0xE219DC31), "configure salvo table entries", 0));
			}
			if ((section & IPMatrixConfigSectionType.CameraMapping) != 0)
			{
				var client = new RcpClient(ownUrl);
				client.sendRequest(5000, (MivoTra.VideoSystems.RcppNet.Abstractions.OpCode)RcpCmd.GetKbdConfigCameraMapping, new RcpCallback(RcppCallback), CreateArguments(url, (MivoTra.VideoSystems.RcppNet.Abstractions.OpCode)RcpCmd.SetKbdConfigCameraMapping, "configure camera mapping table entries", 0));
			}
		}
		/// <summary>
		/// Pulls every relayed section from the master into this device. The master's decoder group
		/// is fetched separately, with Command 0, only for the "check decoder group" branch to test
		/// whether this device still belongs to it.
		/// </summary>
		private static void GetFullConfigFromMaster(uint masterIpAddress)
		{
			string url = GetUrl(masterIpAddress);
			string ownUrl = GetOwnUrl();
			var clientDecoderGroup = new RcpClient(url);
			clientDecoderGroup.sendRequest(5000, (MivoTra.VideoSystems.RcppNet.Abstractions.OpCode)RcpCmd.GetDecoderGroup, new RcpCallback(RcppCallback), CreateArguments(url, 0, "check decoder group", 0));
			var clientCameras = new RcpClient(url, 0, 1);
			clientCameras.sendRequest(5000, unchecked((MivoTra.VideoSystems.RcppNet.Abstractions.OpCode)(0xE219DC30)), new RcpCallback(RcppCallback), CreateArguments(ownUrl, unchecked((MivoTra.VideoSystems.RcppNet.Abstractions.OpCode)(0xE219DC31)), "configure camera table entries", 0));
			var clientMonitors = new RcpClient(url, 0, 2);
			clientMonitors.sendRequest(5000, unchecked((MivoTra.VideoSystems.RcppNet.Abstractions.OpCode)(0xE219DC30)), new RcpCallback(RcppCallback), CreateArguments(ownUrl, unchecked((MivoTra.VideoSystems.RcppNet.Abstractions.OpCode)(0xE219DC31)), "configure monitor table entries", 0));
			var clientSalvos = new RcpClient(url, 0, 4);
			clientSalvos.sendRequest(5000, unchecked((MivoTra.VideoSystems.RcppNet.Abstractions.OpCode)(0xE219DC30)), new RcpCallback(RcppCallback), CreateArguments(ownUrl, unchecked((MivoTra.VideoSystems.RcppNet.Abstractions.OpCode)(0xE219DC31)), "configure salvo table entries", 0));

			var client = new RcpClient(url);
			client.sendRequest(5000, (MivoTra.VideoSystems.RcppNet.Abstractions.OpCode)RcpCmd.GetKbdConnectParams, new RcpCallback(RcppCallback), CreateArguments(ownUrl, (MivoTra.VideoSystems.RcppNet.Abstractions.OpCode)RcpCmd.SetKbdConnectParams, "configure connect params", 0));

			var clientMapping = new RcpClient(url);
			clientMapping.sendRequest(5000, (MivoTra.VideoSystems.RcppNet.Abstractions.OpCode)RcpCmd.GetKbdConfigCameraMapping, new RcpCallback(RcppCallback), CreateArguments(ownUrl, (MivoTra.VideoSystems.RcppNet.Abstractions.OpCode)RcpCmd.SetKbdConfigCameraMapping, "configure camera mapping table", 0));
		}
		/// <summary>
		/// Replies with action 3 or 255 are logged as failures. When Command is set, the reply
		/// payload is copied into a new request to arguments.Url. That second request carries
		/// Command 0 and the same Info, so its own reply matches no branch and is only
		/// unregistered.
		/// </summary>
		public static void RcppCallback(object obj, RcpHeader hdr, RcpInputStream ris)
		{
			var arguments = obj as CallbackArguments;
			if (arguments == null)
			{
				Logger.Log(Logger.LogType.Warning, "Failed to synchronize IP matrix configuration, missing callback arguments");
				return;
			}
			if (hdr.action == 3 || hdr.action == 255)
			{
				Logger.Log(Logger.LogType.Warning, "Failed to synchronize IP matrix configuration, {0} did not succeed", arguments.Info);
				return;
			}
			if (arguments.Command != 0)
			{
				var client = new RcpClient(arguments.Url, 0, hdr.num);
				var ros = new RcpOutputStream();
				// A non-empty payload is forwarded byte for byte. An empty one is still sent as an
				// empty SetKbdConfigCameraMapping, while other sections are skipped with a
				// warning.
				if (ris.available() > 0)
				{
					var data = new byte[ris.available()];
					ris.read(data, 0, data.Length);
					ros.write(data, 0, data.Length);
					client.sendRequest(5000, arguments.Command, ros, new RcpCallback(RcppCallback), CreateArguments(arguments.Url, 0, arguments.Info, 0));
				}
				else if (arguments.Command == (MivoTra.VideoSystems.RcppNet.Abstractions.OpCode)RcpCmd.SetKbdConfigCameraMapping)
				{
					client.sendRequest(5000, arguments.Command, ros, new RcpCallback(RcppCallback), CreateArguments(arguments.Url, 0, arguments.Info, 0));
				}
				else
				{
					Logger.Log(Logger.LogType.Warning, "Master returned empty payload on \"{0}\", suppressing slave configuration for this section", arguments.Info);
				}
			}
			else if (arguments.Info == "check decoder group") // The master answers
			{
				// An empty reply leaves this device's group untouched.
				if (ris.available() > 0)
				{
					uint ownId = Config.GetUInt32("ipAddress", 0);
					bool firstRun = false;
					bool isDecoderMember = false;
					// Each entry is a 4-byte id with its byte order reversed, one skipped octet, a
					// count octet (0 is read as 2) and that many 4-byte address words. The first
					// entry is never compared with this device; only a later match sets
					// membership. A truncated entry ends the scan, and if no match was found the
					// local group is cleared.
					while (ris.available() >= 6)
					{
						uint decoderId = UtVL.ReverseByteOrder(ris.readULong());
						ris.readOctet();
						int numAddresses = ris.readOctet();
						if (numAddresses == 0) numAddresses = 2;
						if (ris.available() < numAddresses * 4) break;
						for (int i = 0; i < numAddresses; i++) ris.readULong(); // IPv4 in IPv6-format can have more than 1 address
						if (firstRun)
						{
							if (ownId == decoderId)
							{
								isDecoderMember = true;
								break;
							}
						}
						else firstRun = true;
					}
					// Clears the group by sending SetDecoderGroup with no payload to this device.
					if (!isDecoderMember)
					{
						Logger.Log(Logger.LogType.Info, "Clearing decoder group, this slave is no longer part of its master's decoder group");
						string ownUrl = GetOwnUrl();
						var client = new RcpClient(ownUrl);
						client.sendRequest(5000, (MivoTra.VideoSystems.RcppNet.Abstractions.OpCode)RcpCmd.SetDecoderGroup, new RcpCallback(RcppCallback), CreateArguments(ownUrl, 0, "clear decoder group", 0));
					}
				}
			}
			else if (arguments.Info == "get licensed channels")
			{
				bool isLatestRequest;
				lock (s_mutexLicensedChannels)
				{
					isLatestRequest = arguments.TransactionId == s_transactionIdLicensedChannels;
				}
				// Replies from an older round are ignored here but are still unregistered below.
				if (isLatestRequest)
				{
					if (ris.available() >= 4)
					{
						// Adds this device's count to the running total, so the check below runs
						// after every reply with the sum so far.
						s_numLicensedChannels += ris.readInt();
						uint now = 0;
						var nowDate = DateTime.Now;
						var refDate = new DateTime(2000, 1, 1);
						// Whole seconds since the reference date. The value stays 0 if the clock
						// is earlier than that date.
						if (nowDate > refDate) now = (uint)((nowDate - refDate).TotalSeconds + 0.001);
						
						int maxNumLicensedChannels = Config.GetInt32("decoderGroupLicensedChannels", 0);
						// The stored maximum only rises unless it is more than 14 whole days old.
						// With 16 stored 20 days ago, a running total of 8 replaces it because 20
						// > 14; at 10 days 16 is kept. A stored time at or after now leaves the
						// age at uint.MaxValue, which also replaces it.
						if (s_numLicensedChannels >= maxNumLicensedChannels)
						{
							Config.SetInt32("decoderGroupLicensedChannels", s_numLicensedChannels, false);
							Config.SetUInt32("decoderGroupLicensedChannelsSystemTimeS", now, false);
						}
						else
						{
							uint numDaysSinceMaxNumLicensedChannels = uint.MaxValue;
							uint systemTime = Config.GetUInt32("decoderGroupLicensedChannelsSystemTimeS", 0);
							if (now > systemTime)
								numDaysSinceMaxNumLicensedChannels = (now - systemTime) / 60 / 60 / 24;
							if (numDaysSinceMaxNumLicensedChannels > 14)
							{
								Config.SetInt32("decoderGroupLicensedChannels", s_numLicensedChannels, false);
								Config.SetUInt32("decoderGroupLicensedChannelsSystemTimeS", now, false);
							}
						}
					}
				}
			}
			DestroyReference(ref arguments);
		}
	}
}
