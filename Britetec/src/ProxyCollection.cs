using System;
using System.Collections.Generic;
using System.Linq;
using EvleDex;
using Britetec.Util;

namespace Britetec
{
	/// <summary>
	/// class that maintains connections to device proxies
	/// </summary>
	public class ProxyCollection
	{
		#region Members
		/// <summary>
		/// Guards all maps and s_transactionCount. ConnectResult is raised while this lock is held.
		/// </summary>
		private object m_mutex;
		//the device connector, maintaining all proxies
		private IDeviceConnector m_deviceConnector;
		//events of the connector
		private _IDeviceConnectorEvents_Event m_deviceConnectorEvents;
		//the supported progIDs, which will be opened in the connector
		private List<string> m_progIDs;
		//a map where the transactionIDs are stored, which is returned from the device connector
		//when proxies are requested
		private Dictionary<string, Dictionary<string, List<long>>> m_transactionIds;
		//the map of currently supported proxy URL and the corresponding proxy, if it is connected
		private Dictionary<string, Dictionary<string, IDeviceProxy>> m_deviceProxies;
		//the map of device proxy events
		private Dictionary<string, Dictionary<string, _IDeviceProxyEvents_Event>> m_deviceProxiesEvents;
		//the map of reference counts for the device proxies
		private Dictionary<string, Dictionary<string, uint>> m_deviceProxyRefCounts;
		//a counter to keep track the transactions
		private static long s_transactionCount;
		#endregion

		#region Events
		//event handler to pass a connect result to outer forms
		public delegate void ConnectResultEvent(IDeviceProxy proxy, long transactionId, ref uint refCount, string message);
		/// <summary>
		/// Handlers add 1 to refCount for every reference they keep. A proxy nobody keeps is
		/// disconnected again.
		/// </summary>
		public event ConnectResultEvent ConnectResult;

		//event handler to inform outer forms that a connection has been lost
		public delegate void ConnectionLostEvent(IDeviceProxy proxy);
		public event ConnectionLostEvent ConnectionLost;
		#endregion

		/// <summary>
		/// Creates the device connector and the maps for the supported progIDs
		/// </summary>
		public ProxyCollection()
		{
			m_mutex = new object();
			m_progIDs = new List<string> { "GCA.VIP.DeviceProxy", "GCA.ONVIF.DeviceProxy", "GCA.RTSP.DeviceProxy" };
			// Every map has one inner map per supported progID, keyed by plain URL. A null proxy
			// entry means a connect is pending, and transaction ids are stored only then. Ref
			// counts exist only for connected proxies.
			m_transactionIds = m_progIDs.ToDictionary(progID => progID, progID => new Dictionary<string, List<long>>());
			m_deviceProxies = m_progIDs.ToDictionary(progID => progID, progID => new Dictionary<string, IDeviceProxy>());
			m_deviceProxiesEvents = m_progIDs.ToDictionary(progID => progID, progID => new Dictionary<string, _IDeviceProxyEvents_Event>());
			m_deviceProxyRefCounts = m_progIDs.ToDictionary(progID => progID, progID => new Dictionary<string, uint>());

			try
			{
				// On failure m_deviceConnector stays null and GetProxy always returns false.
				m_deviceConnector = new DeviceConnectorClass();
				m_deviceConnectorEvents = (_IDeviceConnectorEvents_Event)m_deviceConnector;
				m_deviceConnectorEvents.ConnectResult += DeviceConnector_ConnectResult;
			}
			catch (Exception ex)
			{
				m_deviceConnector = null;
				Logger.Log(Logger.LogType.Error, "Failed to create the device connector: {0}", ex.Message);
			}
		}

		/// <summary>
		/// Strips the ONVIF service path so that one device has one key. ConnectAsync appends the
		/// path again for the ONVIF proxy.
		/// </summary>
		public static string GetPlainURL(string url)
		{
			return url.Replace("/onvif/device_service", "");
		}

		/// <summary>
		/// Get a proxy
		/// </summary>
		/// <param name="url"></param>
		/// <param name="proxy"></param>
		/// <param name="transactionId"></param>
		/// <returns></returns>
		public bool GetProxy(string url, string progID, out IDeviceProxy proxy, out long transactionId)
		{
			// True with a proxy means it was already connected and its count was raised. True
			// without one means wait for ConnectResult carrying transactionId. False means the
			// request was refused, with transactionId -1.
			proxy = null;
			transactionId = -1;
			string plainUrl = null;

			if (url != null)
				plainUrl = GetPlainURL(url);

			lock (m_mutex)
			{
				if (m_deviceConnector == null)
				{
					Logger.Log(Logger.LogType.Error, "Device connector not available");
					return false;
				}
				if (plainUrl == null || plainUrl == "")
				{
					Logger.Log(Logger.LogType.Error, "URL is empty, no proxy can be connected");
					return false;
				}

				// file URLs skip these checks. Otherwise https is required unless both unencrypted
				// exceptions are set.
				if (!plainUrl.ToLower().StartsWith("file"))
				{
					if (!VidosLite.SecurityExceptions.IsSet(VidosLite.SecurityExceptionEnum.AllowUnencrypedClientConnections)
						|| !VidosLite.SecurityExceptions.IsSet(VidosLite.SecurityExceptionEnum.AllowUnencryptedMediaDataOnNetwork))
					{
						if (!plainUrl.ToLower().StartsWith("https"))
						{
							Logger.Log(Logger.LogType.Error, "URL does not start with https, proxy cannot be connected in a secure way");
							return false;
						}
					}
					if (!VidosLite.SecurityExceptions.IsSet(VidosLite.SecurityExceptionEnum.AllowEmptyClientPasswords))
					{
						bool foundPassword = false;
						//try to find a password for the URL
						int index = plainUrl.IndexOf("://");
						if (index > 0)
						{
							index = plainUrl.IndexOf(":", index + 2);
							if (index > 0)
							{
								int lastIndex = plainUrl.IndexOf("@", index);
								if (lastIndex > index + 1)
									foundPassword = true;
							}
						}
						if (!foundPassword)
						{
							Logger.Log(Logger.LogType.Error, "No password in camera URL found, proxy cannot be connected in a secure way");
							return false;
						}
					}
				}

				if (progID == null || progID == "")
				{
					//maintain backwards compatibility: we have to decide which proxy should be used
					if (plainUrl.ToLower().StartsWith("rt"))
						progID = "GCA.RTSP.DeviceProxy";
					else
						progID = "GCA.VIP.DeviceProxy";
					Logger.Log(Logger.LogType.Debug, "Setting missing ProgID to {0}", progID);
				}

				if (!m_progIDs.Contains(progID))
				{
					Logger.Log(Logger.LogType.Error, "Unsupported ProgID {0}, proxy cannot be connected", progID);
					return false;
				}

				//check if proxy for URL is already connected
				//if it is already there, count up the reference count and leave
				//if it is still in the map but it is null, it is currently connecting
				//if it is not there, it has to be added
				if (m_deviceProxies[progID].TryGetValue(plainUrl, out proxy))
				{
					if (proxy != null)
					{
						m_deviceProxyRefCounts[progID][plainUrl]++;
						return true;
					}
					//it is currently connecting but has not been connected yet, add some more outer calls
					//that are waiting for this proxy
					s_transactionCount++;
					transactionId = s_transactionCount;
					m_transactionIds[progID][plainUrl].Add(transactionId);
					return true;
				}

				//connect it:
				//add to the dictionaries to trigger another connection
				m_deviceProxies[progID][plainUrl] = null;
				m_deviceProxiesEvents[progID][plainUrl] = null;																	//add new connection, initially without events
				s_transactionCount++;																							//generate a valid transaction id
				transactionId = s_transactionCount;
				m_transactionIds[progID][plainUrl] = new List<long>();															//there must be also a transaction id
				m_transactionIds[progID][plainUrl].Add(transactionId);

				try
				{
					// Ping is off for http and https URLs and on for all others.
					if (plainUrl.ToLower().StartsWith("http"))
						m_deviceConnector.EnablePing = false;
					else
						m_deviceConnector.EnablePing = true;
					m_deviceConnector.ConnectAsync(plainUrl + (progID == "GCA.ONVIF.DeviceProxy" ? "/onvif/device_service" : ""), progID);
				}
				catch
				{
					// Undo the pending entries so a later call can try again.
					m_deviceProxies[progID].Remove(plainUrl);
					m_deviceProxiesEvents[progID].Remove(plainUrl);
					transactionId = -1;
					m_transactionIds[progID].Remove(plainUrl);
					Logger.Log(Logger.LogType.Warning, "Failed to connect device proxy asynchronously");
					return false;
				}

				return true;
			}
		}

		/// <summary>
		/// Release a proxy got from GetProxy or ConnectResult, the last reference disconnects it
		/// </summary>
		/// <param name="proxy"></param>
		public void ReleaseProxy(IDeviceProxy proxy)
		{
			if (proxy == null)
				return;
			string progID = GetProgID(proxy);
			string plainUrl = GetPlainURL(proxy.Info.URL);

			lock (m_mutex)
			{
				IDeviceProxy pooledProxy;
				// Only the pooled instance for its URL is counted; other proxies are ignored.
				if (!m_deviceProxies.ContainsKey(progID) || !m_deviceProxies[progID].TryGetValue(plainUrl, out pooledProxy) || pooledProxy != proxy)
					return;
				if (--m_deviceProxyRefCounts[progID][plainUrl] == 0)
					RemoveProxy(progID, plainUrl);
			}
		}

		//removes a connected proxy from the maps and disconnects it
		private void RemoveProxy(string progID, string plainUrl)
		{
			// The caller holds m_mutex, and the entry must be a connected proxy. Disconnect errors
			// are ignored because the maps are already updated.
			IDeviceProxy proxy = m_deviceProxies[progID][plainUrl];
			if (m_deviceProxiesEvents[progID][plainUrl] != null)
				m_deviceProxiesEvents[progID][plainUrl].ConnectionStateChanged -= ProxyCollection_ConnectionStateChanged;
			m_deviceProxies[progID].Remove(plainUrl);
			m_deviceProxiesEvents[progID].Remove(plainUrl);
			m_deviceProxyRefCounts[progID].Remove(plainUrl);
			try { proxy.Disconnect(); }
			catch { }
		}

		/// <summary>
		/// removes password from URL
		/// </summary>
		/// <param name="url">URL to remove password from</param>
		/// <returns></returns>
		public static string GetUrlWithoutPassword(string url)
		{
			string result = "";
			try
			{
				string hostname = url;

				int index = hostname.IndexOf("://");
				if (index >= 0)
				{
					result = url.Substring(0, index + 3);
					hostname = hostname.Substring(index + 3);
				}

				int index2 = hostname.IndexOf("@");
				if (index2 > 0)
				{
					string usernameAndPassword = hostname.Substring(0, index2);
					result += usernameAndPassword.Split(':')[0];
					hostname = hostname.Substring(index2);
				}
				result += hostname;
			}
			catch { }
			return result;
		}

		/// <summary>
		/// Get corresponding progID of proxy
		/// </summary>
		/// <param name="proxy"></param>
		/// <returns></returns>
		public static string GetProgID(IDeviceProxy proxy)
		{
			string progID = "";
			try
			{
				if (proxy != null)
				{
					if (proxy.Info != null)
						progID = proxy.Info.ProgID;
				}
			}
			catch
			{
				progID = "";
			}
			if (progID == "BVIPDeviceProxy")
				progID = "GCA.VIP.DeviceProxy";
			else if (progID == "OnvifDeviceProxy")
				progID = "GCA.ONVIF.DeviceProxy";
			else if (progID == "RtspDeviceProxy")
				progID = "GCA.RTSP.DeviceProxy";
			return progID;
		}

		#region event handler
		/// <summary>
		/// Passes the result of the connector to all transactions waiting for the URL. The handlers count up
		/// refCount for each reference they keep, a proxy that is not kept is disconnected again.
		/// </summary>
		private void DeviceConnector_ConnectResult(ConnectResultEnum connectResult, string url, IDeviceProxy proxy)
		{
			string plainUrl = GetPlainURL(url);
			lock (m_mutex)
			{
				//find the proxy that is connecting with this URL
				string progID = m_progIDs.FirstOrDefault(id => m_deviceProxies[id].ContainsKey(plainUrl) && m_deviceProxies[id][plainUrl] == null
					&& (url != plainUrl) == (id == "GCA.ONVIF.DeviceProxy"));
				if (progID == null)
				{
					// There is no pending request for this result, so the proxy is dropped.
					if (proxy != null)
					{
						try { proxy.Disconnect(); }
						catch { }
					}
					return;
				}
				List<long> transactionIds = m_transactionIds[progID][plainUrl];
				m_transactionIds[progID].Remove(plainUrl);

				if (connectResult == ConnectResultEnum.creConnected && proxy != null)
				{
					m_deviceProxies[progID][plainUrl] = proxy;
					m_deviceProxiesEvents[progID][plainUrl] = proxy as _IDeviceProxyEvents_Event;
					if (m_deviceProxiesEvents[progID][plainUrl] != null)
						m_deviceProxiesEvents[progID][plainUrl].ConnectionStateChanged += ProxyCollection_ConnectionStateChanged;
					m_deviceProxyRefCounts[progID][plainUrl] = 0;
				}
				else
				{
					m_deviceProxies[progID].Remove(plainUrl);
					m_deviceProxiesEvents[progID].Remove(plainUrl);
					if (proxy != null)
					{
						try { proxy.Disconnect(); }
						catch { }
					}
					// Waiting callers receive null on failure.
					proxy = null;
				}

				// One count is shared by all waiting transactions, and it becomes the proxy's
				// reference count.
				uint refCount = 0;
				foreach (long transactionId in transactionIds)
				{
					if (ConnectResult != null)
						ConnectResult(proxy, transactionId, ref refCount, connectResult.ToString());
				}

				if (proxy != null)
				{
					m_deviceProxyRefCounts[progID][plainUrl] += refCount;
					// Nobody kept the proxy, so it is disconnected right away.
					if (m_deviceProxyRefCounts[progID][plainUrl] == 0)
						RemoveProxy(progID, plainUrl);
				}
			}
		}

		/// <summary>
		/// Reports ConnectionLost for any state other than connected, and only for proxies still in
		/// the pool. The event is raised outside the lock.
		/// </summary>
		public void ProxyCollection_ConnectionStateChanged(object eventSource, ConnectResultEnum state)
		{
			IDeviceProxy proxy = eventSource as IDeviceProxy;
			if (proxy != null)
			{
				//check if the proxy is in the pool
				//if not, someone closed the connection before
				string progID = GetProgID(proxy);
				lock (m_mutex)
				{
					if (m_deviceProxies.ContainsKey(progID))
					{
						if (!m_deviceProxies[progID].ContainsKey(GetPlainURL(proxy.Info.URL)))
							proxy = null;
					}
				}
			}

			if (proxy != null)
			{
				//forward the connection state
				//outer forms should be able to react
				if (state != ConnectResultEnum.creConnected)
				{
					if (ConnectionLost != null)
						ConnectionLost(proxy);
				}
			}
		}

		#endregion
	}
}
