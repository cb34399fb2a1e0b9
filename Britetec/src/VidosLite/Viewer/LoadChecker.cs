/*
 * Periodically reads named video statistics from the EvleDex core and builds a StatisticsInfoData
 * snapshot that includes CPU load. It also flags processor overload when rendering falls far
 * behind received frames. Each Timer_Tick reads the statistics and then resets them, so every
 * snapshot covers the time since the previous tick. Overload changes are logged and reported
 * through FireProcessorOverloadChanged only when the state flips. m_mutex guards the counters, the
 * snapshot and the flags, and Stop ends the updates.
 */
using System;
using System.Diagnostics;
using System.Threading;
using WEvleDex = EvleDex; // set an abbreviation for the EvleDex

namespace Britetec.VidosLite.Viewer
{
	public class LoadChecker: ILoadInfo
	{
		// Constructors -----------------------------
        public LoadChecker(int mitaLiaFrameRateLimitHz, int checkIntervalMs)
		{
			m_mitaLiaFrameRateLimitHz = mitaLiaFrameRateLimitHz;

			m_core = new WEvleDex.CoreClass();

			m_process = Process.GetCurrentProcess();

            // A Windows Forms timer raises Tick through the message loop of the thread that
            // created it, so Timer_Tick runs on that thread.
            m_timer = new System.Windows.Forms.Timer();
            m_timer.Tick += new EventHandler(Timer_Tick);
            m_timer.Interval = checkIntervalMs;
            m_timer.Start();
		}

		// Methods ----------------------------------
        public bool UseExternalStatisticsTimer
        {
            // Setting either true or false disposes the internal timer. After that, the statistics
            // change only when Timer_Tick is called from outside.
            get { return m_timer == null; }
            set { StopInt(); }
        }

		/// <summary>
		/// Overload means more than 16 frames were received and fewer than one eighth of them were
		/// rendered. With integer division, 80 frames and 9 render jobs gives 9 &lt; 10, which is
		/// overload; 10 jobs is not. At 16 frames or fewer, overload is never reported.
		/// </summary>
		private bool GetOverload()
		{
			if (m_numReceivedFrames > 16)
			{
				if (m_numRenderJobs < m_numReceivedFrames / 8) // focus on I-frames in case of overload, 8 = GOP size or frame rate / 25
					return true;
			}

			return false;
		}

 		// event handlers ---------------------------
        public void Timer_Tick(object sender, EventArgs e)
        {
			// Reading comes before resetting so the values cover the interval that just ended. On
			// the first tick the start time is still MinValue, so nothing is read and only the
			// reset starts the first interval.
			ReadStatistics();

			ResetStatistics();

			bool overload;
			lock (m_mutex)
			{
				// After Stop, the statistics are still read and reset once, but the snapshot no
				// longer changes.
				if (m_stopped)
					return;

				// A new snapshot object is published on each tick and not modified afterwards, so
				// StatisticsInfo callers keep a consistent copy.
				m_statisticsInfo = new StatisticsInfoData();
				m_statisticsInfo.StatisticsCollectionTimeSpanMs = (int)m_statisticsCollectionTimeSpan.TotalMilliseconds;
				m_statisticsInfo.NumReceivedFrames = (int)m_numReceivedFrames;
				m_statisticsInfo.NumRenderJobs = (int)m_numRenderJobs;
				m_statisticsInfo.NumAbortedRenderJobs = (int)m_numAbortedRenderJobs;
				m_statisticsInfo.NumFailedDecodingJobs = (int)m_numFailedDecodingJobs;
				m_statisticsInfo.DecodingTimeIFramesMs = (int)m_decodingTimeIFramesMs;
				m_statisticsInfo.DecodingTimePFramesMs = (int)m_decodingTimePFramesMs;
				m_statisticsInfo.DecodingTimeBFramesMs = (int)m_decodingTimeBFramesMs;
				m_statisticsInfo.DecodingLatencyIFramesMs = (int)m_decodingLatencyIFramesMs;
				m_statisticsInfo.DecodingLatencyPFramesMs = (int)m_decodingLatencyPFramesMs;
				m_statisticsInfo.DecodingLatencyBFramesMs = (int)m_decodingLatencyBFramesMs;
				m_statisticsInfo.DecodingRenderLatencyIFramesMs = (int)m_decodingRenderLatencyIFramesMs;
				m_statisticsInfo.DecodingRenderLatencyPFramesMs = (int)m_decodingRenderLatencyPFramesMs;
				m_statisticsInfo.DecodingRenderLatencyBFramesMs = (int)m_decodingRenderLatencyBFramesMs;
				m_statisticsInfo.RenderLatencyMs = (int)m_renderLatencyMs;
				m_statisticsInfo.NumVideoDecoderInstances = (int)m_numVideoDecoderInstances;
				m_statisticsInfo.NumHardwareDecodersH264 = (int)m_numHardwareDecodersH264;
				m_statisticsInfo.NumHardwareDecodersH265 = (int)m_numHardwareDecodersH265;
				m_totalProcessorTime = m_process.TotalProcessorTime;
				int procCount = Environment.ProcessorCount;
				// Process CPU time used in the interval is divided by wall time multiplied by core
				// count. With 4 cores, a 1000 ms interval and 2000 ms of CPU time, the result is
				// 2000 / 4000 × 100 = 50 percent. On the first tick the span is zero, so no load
				// is set.
				if (m_statisticsCollectionTimeSpan > TimeSpan.Zero && procCount > 0)
                    m_statisticsInfo.CpuLoadInPercent = (int)((m_totalProcessorTime - m_previousTotalProcessorTime).TotalMilliseconds / (procCount * m_statisticsCollectionTimeSpan.TotalMilliseconds) * 100);
				// Saved even when the load is skipped, so the next tick measures only its own
				// interval.
				m_previousTotalProcessorTime = m_totalProcessorTime;
			}

            // m_overload holds the last state that was reported, so the log entry and the event
            // happen once per transition, not on every tick.
            overload = GetOverload();
			if (overload)
			{
				if (!m_overload)
				{
					lock (m_mutex)
					{
						m_overload = true;
					}

					Britetec.Util.Logger.Log(Britetec.Util.Logger.LogType.Warning, "Processor overload, real-time decoding and rendering no longer possible, falling back to I-frame decoding mode");
					FireProcessorOverloadChanged(true);
				}
			}
			else
			{
				if (m_overload)
				{
					lock (m_mutex)
					{
						m_overload = false;
					}

					Britetec.Util.Logger.Log(Britetec.Util.Logger.LogType.Info, "Recovered from processor overload, real-time decoding and rendering resumes");
					FireProcessorOverloadChanged(false);
				}
			}
        }
		public void Stop()
		{
			lock (m_mutex)
			{
				m_stopped = true;
			}

			StopInt();
		}
		/// <summary>
		/// The null check makes repeated calls from Stop and from the UseExternalStatisticsTimer
		/// setter harmless.
		/// </summary>
		private void StopInt()
		{
			if (m_timer != null)
			{
				m_timer.Stop();
				m_timer.Tick -= new EventHandler(Timer_Tick);
				m_timer.Dispose();
				m_timer = null;
			}
		}

		/// <summary>
		/// Errors from looking up or resetting a statistic are swallowed, so one missing name does
		/// not stop the other resets.
		/// </summary>
		private void ResetStatistic(string name)
		{
			WEvleDex.IStatistic stat = null;
			try
			{
				stat = m_core.GetStatisticsValue(name);
			}
			catch
			{
				stat = null;
			}
			if (stat != null)
			{
				try
				{
					stat.Reset();
				}
				catch
				{
				}
			}
		}
		/// <summary>
		/// Window statistics yield their average, others their sample count. A missing value or
		/// a library error yields 0.
		/// </summary>
		private ulong ReadStatistic(string name)
		{
			WEvleDex.IStatistic stat = null;
			try
			{
				stat = m_core.GetStatisticsValue(name);
			}
			catch
			{
				stat = null;
			}
			ulong res = 0;
			if (stat != null)
			{
				try
				{
					// Window statistics are read as their average, truncated to a whole number;
					// other statistics are read as their sample count.
					if (stat.StatisticType == WEvleDex.StatisticTypeEnum.steWindow)
					{
						if (stat.Avg != null)
							res = (ulong)(double)stat.Avg;
					}
					else
					{
						if (stat.SampleCount != null)
							res = (ulong)stat.SampleCount;
					}
				}
				catch
				{
					res = 0;
				}
			}

			return res;
		}
        /// <summary>
        /// Only the mediastream video statistics are reset. The core decoder counts read in
        /// ReadStatistics are not reset here.
        /// </summary>
        private void ResetStatistics()
        {
            ResetStatistic("global.mediastream.video.nbReceivedFrames");
            ResetStatistic("global.mediastream.video.nbRenderJobs");
            ResetStatistic("global.mediastream.video.nbAbortedRenderJobs");
			ResetStatistic("global.mediastream.video.nbFailedDecodingJobs");
			ResetStatistic("global.mediastream.video.decodingTimeIFrames");
			ResetStatistic("global.mediastream.video.decodingTimePFrames");
			ResetStatistic("global.mediastream.video.decodingTimeBFrames");
			ResetStatistic("global.mediastream.video.decodingLatencyIFrames");
			ResetStatistic("global.mediastream.video.decodingLatencyPFrames");
			ResetStatistic("global.mediastream.video.decodingLatencyBFrames");
			ResetStatistic("global.mediastream.video.decodingRenderLatencyIFrames");
			ResetStatistic("global.mediastream.video.decodingRenderLatencyPFrames");
			ResetStatistic("global.mediastream.video.decodingRenderLatencyBFrames");
			ResetStatistic("global.mediastream.video.renderLatency");
            // The start time is taken after the resets, marking the start of the next interval.
            m_statisticsStartSystemTime = DateTime.Now;
        }
        /// <summary>
        /// Nothing is read until ResetStatistics has set a start time.
        /// </summary>
        private void ReadStatistics()
        {
			lock (m_mutex)
			{
				if (m_statisticsStartSystemTime > DateTime.MinValue)
				{
					m_numReceivedFrames = ReadStatistic("global.mediastream.video.nbReceivedFrames");
					m_numRenderJobs = ReadStatistic("global.mediastream.video.nbRenderJobs");
					m_numAbortedRenderJobs = ReadStatistic("global.mediastream.video.nbAbortedRenderJobs");
					m_numFailedDecodingJobs = ReadStatistic("global.mediastream.video.nbFailedDecodingJobs");
					// Decoding time and decoding latency values are divided by 1000 before being
					// stored in their Ms fields. The decode-render and render latency values are
					// stored as read.
					m_decodingTimeIFramesMs = ReadStatistic("global.mediastream.video.decodingTimeIFrames") / 1000;
					m_decodingTimePFramesMs = ReadStatistic("global.mediastream.video.decodingTimePFrames") / 1000;
					m_decodingTimeBFramesMs = ReadStatistic("global.mediastream.video.decodingTimeBFrames") / 1000;
					m_decodingLatencyIFramesMs = ReadStatistic("global.mediastream.video.decodingLatencyIFrames") / 1000;
					m_decodingLatencyPFramesMs = ReadStatistic("global.mediastream.video.decodingLatencyPFrames") / 1000;
					m_decodingLatencyBFramesMs = ReadStatistic("global.mediastream.video.decodingLatencyBFrames") / 1000;
					m_decodingRenderLatencyIFramesMs = ReadStatistic("global.mediastream.video.decodingRenderLatencyIFrames");
					m_decodingRenderLatencyPFramesMs = ReadStatistic("global.mediastream.video.decodingRenderLatencyPFrames");
					m_decodingRenderLatencyBFramesMs = ReadStatistic("global.mediastream.video.decodingRenderLatencyBFrames");
					m_renderLatencyMs = ReadStatistic("global.mediastream.video.renderLatency");
					m_numVideoDecoderInstances = ReadStatistic("core.decoder.video.totalNumDecoderInstances");
					m_numHardwareDecodersH264 = ReadStatistic("core.decoder.video.totalNumHardwareDecodersH264");
					m_numHardwareDecodersH265 = ReadStatistic("core.decoder.video.totalNumHardwareDecodersH265");
					// The interval length runs from the last reset until now. Both the CPU-load
					// formula and GetStatistics depend on it.
					m_statisticsCollectionTimeSpan = DateTime.Now - m_statisticsStartSystemTime;
				}
			}
        }

		// Properties -------------------------------
		public override StatisticsInfoData StatisticsInfo
		{
			get
			{
				lock (m_mutex)
				{
					return m_statisticsInfo;
				}
			}
		}
		/// <summary>
		/// The observation span is rounded to whole milliseconds: 1999.6 plus 0.5 truncates to
		/// 2000.
		/// </summary>
		public override void GetStatistics(out ulong numReceivedFrames, out ulong numRenderJobs, out ulong numAbortedRenderJobs, out ulong numFailedDecodingJobs, out int observationTimeSpanMs)
		{
			lock (m_mutex)
			{
				numReceivedFrames = m_numReceivedFrames;
				numRenderJobs = m_numRenderJobs;
				numAbortedRenderJobs = m_numAbortedRenderJobs;
				numFailedDecodingJobs = m_numFailedDecodingJobs;
				observationTimeSpanMs = (int)(m_statisticsCollectionTimeSpan.TotalMilliseconds + 0.5);
			}
		}
		public override int MaxRenderFrameRateFps
		{
			get { return m_mitaLiaFrameRateLimitHz; }
		}
		public override bool ProcessorOverload
		{
			get
			{
				lock(m_mutex)
				{
					// The value is recomputed from the latest counters, not taken from m_overload,
					// so it can change before Timer_Tick reports the transition.
					return GetOverload();
				}
			}
		}

		// Members ----------------------------------
		private System.Windows.Forms.Timer m_timer = null;
		private WEvleDex.Core m_core = null;
		private DateTime m_statisticsStartSystemTime = DateTime.MinValue;
		private TimeSpan m_statisticsCollectionTimeSpan = TimeSpan.FromSeconds(0.0);
		/// <summary>
		/// Returned unchanged as MaxRenderFrameRateFps.
		/// </summary>
		private int m_mitaLiaFrameRateLimitHz = 0;
		private ulong m_numReceivedFrames = 0;
		private ulong m_numRenderJobs = 0;
		private ulong m_numAbortedRenderJobs = 0;
		private ulong m_numFailedDecodingJobs = 0;
		private ulong m_decodingTimeIFramesMs = 0;
		private ulong m_decodingTimePFramesMs = 0;
		private ulong m_decodingTimeBFramesMs = 0;
		private ulong m_decodingLatencyIFramesMs = 0;
		private ulong m_decodingLatencyPFramesMs = 0;
		private ulong m_decodingLatencyBFramesMs = 0;
		private ulong m_decodingRenderLatencyIFramesMs = 0;
		private ulong m_decodingRenderLatencyPFramesMs = 0;
		private ulong m_decodingRenderLatencyBFramesMs = 0;
		private ulong m_renderLatencyMs = 0;
		private ulong m_numVideoDecoderInstances = 0;
		private ulong m_numHardwareDecodersH264 = 0;
		private ulong m_numHardwareDecodersH265 = 0;
		private TimeSpan m_totalProcessorTime = TimeSpan.Zero;
		private TimeSpan m_previousTotalProcessorTime = TimeSpan.Zero;
		private bool m_overload = false;
		private bool m_stopped = false;
		private object m_mutex = new object();
		private Process m_process = null;
		private StatisticsInfoData m_statisticsInfo = null;
	}
}
