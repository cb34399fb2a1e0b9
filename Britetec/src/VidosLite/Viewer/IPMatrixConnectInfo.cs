/*
 * Parses one monitor's connection string into a login prefix, an IP address, and line and coder
 * numbers, and rebuilds a URL from them. The first space-separated token is either a full URL or a
 * decoder digit (bare or followed by ".0.0.0") that is resolved through that decoder's configured
 * address. Optional second and third tokens give line and coder. Instances are ordered by their
 * address bytes.
 */
using System;

using System.Net;
using Britetec.Util;

namespace Britetec.VidosLite.Viewer
{
	public class IPMatrixConnectInfo : IComparable<IPMatrixConnectInfo>
	{
		private byte[] m_bytes;
		private string m_ipAddressStr = string.Empty;
		private string m_loginPrefix = string.Empty;
		private IPAddress m_ipAddress = null;
		private int m_decoderIndex;
		private int m_line = 1;
		private int m_coder = 1;

		public IPMatrixConnectInfo()
		{
			InitializeData();
		}
		/// <summary>
		/// Tokens after the first take the text after their first '=', or the whole token if it has
		/// none. A non-numeric value makes Convert.ToInt32 throw. Missing tokens leave Line and
		/// Coder at 0 from InitializeData.
		/// </summary>
		public IPMatrixConnectInfo(string url)
		{
			InitializeData();

            string[] splittedValue = url.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			int argIndex = 0;
			if (argIndex < splittedValue.Length)
			{
				string resolvedUrl;
                if (splittedValue[argIndex].Length == 1 || splittedValue[argIndex].Substring(1) == ".0.0.0") // special handling for empty monitors (no IP address)
				{
                    char ch = splittedValue[argIndex][0];
					m_decoderIndex = ch - '0';
					uint ipAddress = Config.GetUInt32(string.Format("decoderIp{0}", ch), 0);
					resolvedUrl = "https://user";
					string password = Config.GetString("users/user", "");
					if (password != "") resolvedUrl += ":" + password;
					if (ipAddress == 0) resolvedUrl += "@127.0.0.1";
					else resolvedUrl += string.Format("@{0}.{1}.{2}.{3}", ipAddress & 0xFF, (ipAddress >> 8) & 0xFF, (ipAddress >> 16) & 0xFF, ipAddress >> 24);
				}
				else resolvedUrl = splittedValue[argIndex];
				int firstIPAddressValuePos = resolvedUrl.IndexOf('@') + 1;
				if (firstIPAddressValuePos == 0)
				{
					firstIPAddressValuePos = resolvedUrl.IndexOf("//") + 1;
					if (firstIPAddressValuePos > 0) firstIPAddressValuePos++;
				}
				if (firstIPAddressValuePos > 0) m_loginPrefix = resolvedUrl.Substring(0, firstIPAddressValuePos);
				m_ipAddressStr = resolvedUrl.Substring(firstIPAddressValuePos);
				if (!IPAddress.TryParse(m_ipAddressStr, out m_ipAddress)) m_ipAddress = new IPAddress(0);
				// If parsing fails m_ipAddress is 0.0.0.0 and is reported as not valid.
				m_bytes = m_ipAddress.GetAddressBytes();
			}
			if (++argIndex < splittedValue.Length)
			{
				int n = splittedValue[argIndex].IndexOf('=')+1;
				m_line = Convert.ToInt32(splittedValue[argIndex].Substring(n));
			}
			if (++argIndex < splittedValue.Length)
			{
				int n = splittedValue[argIndex].IndexOf('=')+1;
				m_coder = Convert.ToInt32(splittedValue[argIndex].Substring(n));
			}
		}
		/// <summary>
		/// Equal addresses compare as 0. Otherwise bytes are compared in order from the first, and
		/// if none differs over this instance's byte count the result is -1.
		/// </summary>
		public int CompareTo(IPMatrixConnectInfo other)
		{
			if (other == null) return 1;
			if (m_ipAddress.Equals(other.m_ipAddress)) return 0;
			for (int i = 0; i < m_bytes.Length; i++)
			{
				if (other.m_bytes[i] < m_bytes[i]) return 1;
				if (other.m_bytes[i] > m_bytes[i]) return -1;
			}
			return -1;
		}
		/// <summary>
		/// When this address equals the device's own configured address, the login prefix is kept
		/// but the host becomes 127.0.0.1.
		/// </summary>
		public string GetUrl()
		{
			var returnValue = string.Empty;
			IPAddress ipAddress = GetIPv4Address();
			if (ipAddress != null)
            {
                returnValue = m_loginPrefix + (m_ipAddress.Equals(ipAddress) ? "127.0.0.1" : m_ipAddressStr);
            }
			return returnValue;
		}
		public bool HasValidIpAddress()
		{
			return !(m_bytes.GetValue(0).ToString() == "0" &&
			        m_bytes.GetValue(1).ToString() == "0" &&
			        m_bytes.GetValue(2).ToString() == "0" &&
			        m_bytes.GetValue(3).ToString() == "0");
		}
		public IPAddress Address
		{
			get
			{
				return m_ipAddress;
			}
		}
		public int DecoderIndex
		{
			get
			{
				return m_decoderIndex;
			}
		}
		public int Line
		{
			get
			{
				return m_line;
			}
		}
		public int Coder
		{
			get
			{
				return m_coder;
			}
		}
		/// <summary>
		/// A missing ipAddress entry yields the loopback value. IPAddress(long) takes the lowest
		/// byte as the first octet, the same order used when these values are formatted as text.
		/// </summary>
		public static IPAddress GetIPv4Address()
		{
			uint ipAddress = Config.GetUInt32("ipAddress", 0x0100007Fu);
			return new IPAddress(ipAddress);
		}
		private void InitializeData()
		{
			m_ipAddressStr = string.Empty;
			m_loginPrefix = string.Empty;
			m_ipAddress = new IPAddress(0);
			m_bytes = new byte[4];
			m_decoderIndex = -1;
			m_line = 0;
			m_coder = 0;
		}
	}
}
