/*
 * Pairs a monitor index with the connection info parsed from its config entry, and reloads both
 * whenever the index is set.
 */
namespace Britetec.VidosLite.Viewer
{
	public class IPMatrixMonitor
	{
		private int m_monitorIndex;
		private IPMatrixConnectInfo m_connectInfo = null;

		public IPMatrixMonitor()
		{
			m_connectInfo = new IPMatrixConnectInfo();
			m_monitorIndex = -1;
		}

		public IPMatrixMonitor(int monitorIndex)
		{
			UpdateConfig(monitorIndex);
		}
		public IPMatrixMonitor(int monitorIndex, string monitorValue)
		{
			m_connectInfo = new IPMatrixConnectInfo(monitorValue);
			m_monitorIndex = monitorIndex;
		}

		public IPMatrixConnectInfo ConnectInfo
		{
			get
			{
				return m_connectInfo;
			}
		}
		/// <summary>
		/// The key is "monitor" plus three uppercase hex digits, so index 26 reads monitor01A. A
		/// missing entry gives an empty string.
		/// </summary>
		public static string GetMonitorValue(int monitorIndex)
		{
			string monitorValueName = string.Format("monitor{0:X3}", monitorIndex);
			return Config.GetString(monitorValueName, "");
		}
		/// <summary>
		/// Index 0 and -1 are invalid even when the address is valid.
		/// </summary>
		public bool IsValid()
		{
			return m_connectInfo.HasValidIpAddress() && m_monitorIndex > 0;
		}
		public int MonitorIndex
		{
			get
			{
				return m_monitorIndex;
			}
			set
			{
				UpdateConfig(value);
			}
		}

		/// <summary>
		/// The index is kept only if the entry parses to a valid address; otherwise it becomes -1,
		/// while the parsed connect info is still stored.
		/// </summary>
		private void UpdateConfig(int index)
		{
			m_connectInfo = new IPMatrixConnectInfo(GetMonitorValue(index));
			m_monitorIndex = m_connectInfo.HasValidIpAddress() ? index : -1;
		}
	}
}
