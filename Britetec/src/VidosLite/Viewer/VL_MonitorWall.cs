/*
 * Holds two plain data classes whose public settable properties carry process and decoding
 * statistics. Their constructors give every property a start value: zero for all of them except
 * ProcessInfoData.Temperature, which starts at -273.
 */
using System.Windows.Forms;
using Britetec.Util;

namespace Britetec.VidosLite.Viewer
{
	//these lists reflect the data exchange format of the ProcessInfo class
	public class ProcessInfoData
	{
		/// <summary>
		/// The zero assignments match the int default, so they do not change a new object's state.
		/// Only the Temperature assignment does that.
		/// </summary>
		public ProcessInfoData()
		{
			ProcessId = 0;
			HandleCount = 0;
			ThreadCount = 0;
			MemoryLoad = 0;
			AvailablePhysMB = 0;
			TotalPhysMB = 0;
			AvailableVirtualTB = 0;
			TotalVirtualTB = 0;
			PrivateMemorySizeMB = 0;
			WorkingSetMB = 0;
			GcTotalMemoryKB = 0;
			ProcessorOverload = 0;
			ThermalOverload = 0;
			// -273 is the value TemperatureRegulator uses to mark a reading as not valid, since it
			// is below absolute zero. A fresh instance therefore reports no measured temperature
			// rather than 0.
			Temperature = -273;
		}

		public int ProcessId { get; set; }
		public int HandleCount { get; set; }
		public int ThreadCount { get; set; }
		public int MemoryLoad { get; set; }
		public int AvailablePhysMB { get; set; }
		public int TotalPhysMB { get; set; }
		public int AvailableVirtualTB { get; set; }
		public int TotalVirtualTB { get; set; }
		public int PrivateMemorySizeMB { get; set; }
		public int WorkingSetMB { get; set; }
		public int GcTotalMemoryKB { get; set; }
		public int ProcessorOverload { get; set; }
		/// <summary>
		/// This is stored as an int, while TemperatureRegulator.ThermalOverload is a bool.
		/// </summary>
		public int ThermalOverload { get; set; }
		public int Temperature { get; set; }
	}


	//these lists reflect the data exchange format of the StatisticsInfo class
	public class StatisticsInfoData
	{
		/// <summary>
		/// Every assignment equals the int default of 0. A new instance is therefore the same as
		/// one built without this constructor.
		/// </summary>
		public StatisticsInfoData()
		{
			StatisticsCollectionTimeSpanMs = 0;
			NumReceivedFrames = 0;
			NumRenderJobs = 0;
			NumAbortedRenderJobs = 0;
			NumFailedDecodingJobs = 0;
			DecodingTimeIFramesMs = 0;
			DecodingTimePFramesMs = 0;
			DecodingTimeBFramesMs = 0;
			DecodingLatencyIFramesMs = 0;
			DecodingLatencyPFramesMs = 0;
			DecodingLatencyBFramesMs = 0;
			DecodingRenderLatencyIFramesMs = 0;
			DecodingRenderLatencyPFramesMs = 0;
			DecodingRenderLatencyBFramesMs = 0;
			RenderLatencyMs = 0;
			NumVideoDecoderInstances = 0;
			NumHardwareDecodersH264 = 0;
			NumHardwareDecodersH265 = 0;
			CpuLoadInPercent = 0;
		}

		public int StatisticsCollectionTimeSpanMs { get; set; }
		public int NumReceivedFrames { get; set; }
		public int NumRenderJobs { get; set; }
		public int NumAbortedRenderJobs { get; set; }
		public int NumFailedDecodingJobs { get; set; }
		public int DecodingTimeIFramesMs { get; set; }
		public int DecodingTimePFramesMs { get; set; }
		public int DecodingTimeBFramesMs { get; set; }
		public int DecodingLatencyIFramesMs { get; set; }
		public int DecodingLatencyPFramesMs { get; set; }
		public int DecodingLatencyBFramesMs { get; set; }
		public int DecodingRenderLatencyIFramesMs { get; set; }
		public int DecodingRenderLatencyPFramesMs { get; set; }
		public int DecodingRenderLatencyBFramesMs { get; set; }
		public int RenderLatencyMs { get; set; }
		public int NumVideoDecoderInstances { get; set; }
		public int NumHardwareDecodersH264 { get; set; }
		public int NumHardwareDecodersH265 { get; set; }
		public int CpuLoadInPercent { get; set; }
	}
}
