using System;
using System.Runtime.InteropServices;

namespace Britetec.VidosLite.Viewer
{
	/// <summary>
	/// The system's memory load, read on each request. The load is the memory that all processes
	/// have been issued (the commit charge) in percent of the physical memory, so it exceeds 100
	/// when the system has to page. From 90 % on, memory is overloaded.
	/// </summary>
	public class MemoryChecker : IMemoryInfo
	{
		[StructLayout(LayoutKind.Sequential)]
		private struct PERFORMANCE_INFORMATION
		{
			public uint cb;
			public UIntPtr CommitTotal;
			public UIntPtr CommitLimit;
			public UIntPtr CommitPeak;
			public UIntPtr PhysicalTotal;
			public UIntPtr PhysicalAvailable;
			public UIntPtr SystemCache;
			public UIntPtr KernelTotal;
			public UIntPtr KernelPaged;
			public UIntPtr KernelNonpaged;
			public UIntPtr PageSize;
			public uint HandleCount;
			public uint ProcessCount;
			public uint ThreadCount;
		}

		[DllImport("psapi.dll", SetLastError = true)]
		private static extern bool GetPerformanceInfo(out PERFORMANCE_INFORMATION performanceInformation, uint cb);

		private const int c_overloadThresholdInPercent = 90;

		/// <summary>
		/// -1 when the system does not tell its memory figures.
		/// </summary>
		public override int MemoryLoadInPercent
		{
			get
			{
				PERFORMANCE_INFORMATION info;
				if (!GetPerformanceInfo(out info, (uint)Marshal.SizeOf(typeof(PERFORMANCE_INFORMATION))) || info.PhysicalTotal == UIntPtr.Zero)
					return -1;
				return (int)(info.CommitTotal.ToUInt64() * 100 / info.PhysicalTotal.ToUInt64());
			}
		}

		public override bool MemoryOverload
		{
			get { return MemoryLoadInPercent >= c_overloadThresholdInPercent; }
		}
	}
}
