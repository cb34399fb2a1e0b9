using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Britetec.VidosLite.Viewer
{
	/// <summary>
	/// Polls device temperature on a background thread and, on UI timers, switches between full and
	/// key-frame-only decoding with hysteresis: enter above the upper threshold, leave only below
	/// the lower one.
	/// </summary>
	public class TemperatureRegulator : ITemperatureInfo
	{
		private System.Windows.Forms.Timer m_readTimer = null;
		private System.Windows.Forms.Timer m_regulationTimer = null;
		private Thread m_thread = null;
		private volatile bool m_triggerRead = false;
		private volatile bool m_stop = false;
		private bool m_iFrameOnly = false;
		private DateTime m_thermalOverloadStartTime = DateTime.MinValue;
		private DateTime m_thermalTotalOverloadStartTime = DateTime.MinValue;
		private object m_mutex = new object();
		private int m_skipCount = 0;
		private int m_temperature = -273;        //lower than absolute zero, indicates bogus value
		private int m_temperatureOverride = Int32.MinValue;
		//dictionary of all temperature values if the device provides more than one
		//key=sensor name, value=measured temperature in centigrade
		private Dictionary<string, int> m_allTemperatures = new Dictionary<string, int>();

		private uint m_variantID = 0;
		private EvleDex.Core m_core = null;


		public TemperatureRegulator(uint variantID)
		{
			m_variantID = variantID;
			m_thread = new Thread(Run);
			m_thread.Priority = ThreadPriority.BelowNormal;
			m_thread.Start();

			m_readTimer = new System.Windows.Forms.Timer();
			m_readTimer.Interval = 10000;
			m_readTimer.Tick += new EventHandler(ReadTimer_Tick);
			m_readTimer.Start();
			m_core = new EvleDex.CoreClass();
		}

		private void ReadTimer_Tick(object sender, EventArgs e)
		{
			int threshold = Config.GetInt32("temperatureHighThreshold", 74);

			// Below threshold the counter climbs, so a read is requested on every third tick
			// (about every 30 s); at or above threshold it resets to 0 and a read is requested on
			// every tick.
			if (Temperature < threshold)
				m_skipCount++;
			else
				m_skipCount = 0;

			//when the temperature is valid and in acceptable range, then follow this code path
			//when the temperature is flagged as invalid (-273), then follow the same code path
			if (m_skipCount%3 == 0)
			{
				m_skipCount = 0;
				m_triggerRead = true;

				// The regulation timer is created lazily on the first requested read and then runs
				// every 2 s until Stop, independent of the skip counter.
				if (m_regulationTimer == null)
				{
					m_regulationTimer = new System.Windows.Forms.Timer();
					//trigger more temperature checks, because when cores are temporarily
					//disabled we need to pick up on that the temperature has decreased again
					m_regulationTimer.Interval = 2000;
					m_regulationTimer.Tick += new EventHandler(RegulationTimer_Tick);
					m_regulationTimer.Start();
				}
			}
		}

		private void RegulationTimer_Tick(object sender, EventArgs e)
		{
			//load latest temperature thresholds from configuration, then check conditions
			int lower = Config.GetInt32("temperatureLowerThreshold", 75);
			int upper = Config.GetInt32("temperatureUpperThreshold", 78);
			int shutdown = Config.GetInt32("temperatureShutdownThreshold", 83);

			//check for total temperature shutdown
			if (Temperature > shutdown)
			{
				// MinValue means no overload is being timed; the first hot tick only records the
				// start, so shutdown needs a continuous run above the limit for more than one
				// minute.
				if (m_thermalTotalOverloadStartTime == DateTime.MinValue)
					m_thermalTotalOverloadStartTime = DateTime.Now;
				else
				{
					TimeSpan elapsed = DateTime.Now - m_thermalTotalOverloadStartTime;

					// Not latched, so once past one minute every further 2 s tick while still hot
					// repeats the log and the shutdown request.
					if (elapsed > TimeSpan.FromMinutes(1.0))
					{
						Britetec.Util.Logger.Log(Britetec.Util.Logger.LogType.Warning, "CPU temperature {0}C exceeds shutdown threshold {1}C for more than 1 minute, shutting down device to prevent thermal damage", Temperature, shutdown);

						MonitorWallCarrier.SetRuntimeEndReason(string.Format("Device shutdown because CPU temperature {0}C exceeded shutdown threshold {1}C for more than 1 minute", Temperature, shutdown));

						MonitorWallCarrier.InitiateShutdown();
					}
				}
			}
			else
			{
				//reset
				m_thermalTotalOverloadStartTime = DateTime.MinValue;
			}

			//check for critical overload in shorter time frame
			if (Temperature > upper)
			{
				// Same timing scheme with a five minute window against the upper threshold, which
				// is lower than the shutdown threshold.
				if (m_thermalOverloadStartTime == DateTime.MinValue)
					m_thermalOverloadStartTime = DateTime.Now;
				else
				{
					TimeSpan elapsed = DateTime.Now - m_thermalOverloadStartTime;

					if (elapsed > TimeSpan.FromMinutes(5.0))
					{
						Britetec.Util.Logger.Log(Britetec.Util.Logger.LogType.Warning, "CPU temperature exceeded upper threshold {0}C for more than 5 minutes, shutting down device to prevent thermal damage", upper);

						MonitorWallCarrier.SetRuntimeEndReason(string.Format("Device shutdown because CPU temperature exceeded upper threshold {0}C for more than 5 minutes", upper));

						MonitorWallCarrier.InitiateShutdown();
					}
				}
			}
			else
			{
				//reset
				m_thermalOverloadStartTime = DateTime.MinValue;
			}

			// The gap between lower and upper gives hysteresis; with defaults 75 and 78,
			// key-frame-only mode starts at 79 and ends at 74 or below, so values 75 to 78 keep
			// the current mode.
			if (m_iFrameOnly)
			{
				if (Temperature < lower)
				{
					Britetec.Util.Logger.Log(Britetec.Util.Logger.LogType.Info, "CPU temperature dropped below lower threshold {0}C, resuming normal decoding operation", lower);
					m_iFrameOnly = false;
					SetIFrameOnlyMode(m_iFrameOnly);
					FireThermalOverloadChanged(m_iFrameOnly);
				}
			}
			else
			{
				if (Temperature > upper)
				{
					Britetec.Util.Logger.Log(Britetec.Util.Logger.LogType.Info, "CPU temperature exceeds upper threshold {0}C, decoding only key frames until temperature drops again", upper);
					m_iFrameOnly = true;
					SetIFrameOnlyMode(m_iFrameOnly);
					FireThermalOverloadChanged(m_iFrameOnly);
				}
			}
		}

		/// <summary>
		/// Key-frame-only mode is expressed by turning load balancing off on the core.
		/// </summary>
		public void SetIFrameOnlyMode(bool iFrameOnly)
		{
			if (m_core != null)
				m_core.LoadBalancingConfiguration.Enabled = !iFrameOnly;
		}

		/// <summary>
		/// Setting m_stop ends the worker loop within at most about 0.5 s, since the sleep loop
		/// checks it between steps.
		/// </summary>
		public void Stop()
		{
			m_readTimer.Stop();
			m_readTimer.Tick -= new EventHandler(ReadTimer_Tick);
			m_readTimer.Dispose();
			m_readTimer = null;

			if (m_regulationTimer != null)
			{
				m_regulationTimer.Stop();
				m_regulationTimer.Tick -= new EventHandler(RegulationTimer_Tick);
				m_regulationTimer.Dispose();
				m_regulationTimer = null;
			}

			m_stop = true;
		}

		private void Run()
		{
			while (!m_stop)
			{
				if (m_triggerRead)
				{
					m_triggerRead = false;

					//acquire temperature information
					int temp;
					Dictionary<string, int> allTempMeasurements;

					if (MonitorWallCarrier.ReadTemperature(out temp, out allTempMeasurements))
					{
						lock (m_mutex)
						{
							switch (m_variantID)
							{
								case 1:       //take maximum value of several sensors, with filtering for reported abnormal sensor values
									// Start below any real reading so the maximum of the sensors
									// wins; with an empty dictionary the value stays -273, the
									// invalid marker.
									temp = -273;
						
									foreach (string key in allTempMeasurements.Keys)
									{
										int val = allTempMeasurements[key];
										//disregard abnormal readings for CPU sensor
										if (key.ToLower().IndexOf("cpu") >= 0)
										{
											// A CPU sensor reading 79 or 80 is clamped to 78; 81
											// and above pass through unchanged.
											if (val > 78 && val <= 80)   //GPU sensor used to report CPU temperature
												val = 78;
										}
									
										if (temp < val)
											temp = val;
									}
									m_temperature = temp;
									break;

								case 4:		// apply filter for Android TV boxes
									// -273 readings are ignored so the filter is not pulled down;
									// the first valid value seeds it directly.
									if (temp > -273)
									{
										if (m_temperature > -273)
											m_temperature = (m_temperature * 2 + temp) / 3;		// average last and new temperature values
										else
											m_temperature = temp;
									}
									break;

								default:		// no filtering for other device types
									m_temperature = temp;
									break;
							}

							//store dictionary with all temperature values
							m_allTemperatures = allTempMeasurements;
						}
					}

					//read only temperature every 8 seconds (sleep for 16 x 0.5s after temperature measurement)
					for (int i = 0; i < 16; i++)
					{
						if (m_stop)
							break;

						Thread.Sleep(500);
					}
				}

				Thread.Sleep(100);
			}

		}

		public override bool ThermalOverload
		{
			get
			{
				return m_iFrameOnly;
			}
		}


		public override int Temperature
		{
			get
			{
				int result;

				lock (m_mutex)
				{
					// Int32.MinValue means no override; any set override replaces the measured
					// value for all regulation decisions.
					if (m_temperatureOverride > Int32.MinValue)
						result = m_temperatureOverride;
					else
						result = m_temperature;
				}

				return result;
			}
		}

		public override int TemperatureOverride
		{
			set
			{
				lock (m_mutex)
				{
					// Values below -273 clear the override, so -274 can be written to restore real
					// readings.
					if (value < -273)
						m_temperatureOverride = Int32.MinValue;
					else
						m_temperatureOverride = value;
				}
			}
		}

		public override int[] AllTemperatures
		{
			get
			{
				int[] result;

				lock (m_mutex)
				{
					result = new List<int>(m_allTemperatures.Values).ToArray();
				}

				return result;
			}
		}
	}
}
