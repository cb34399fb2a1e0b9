/*
 * Declares a COM-imported timeline with two ways to read raw data: GetRawData takes a
 * RawDataPointer and a BufferSize, both int, and returns nothing, while GetRawData2 returns the
 * data as a byte array. GetCell reads one boolean cell by row and column.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace EvleDex
{
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("D3F33F0D-221A-4A3E-990A-FC4A812F29BD")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComSourceInterfaces("EvleDex._ITimelineEvents\0\0")]
	[ComImport]
	public class TimelineClass : ITimeline2, Timeline, _ITimelineEvents_Event
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		public virtual extern void GetRawData([In] int RawDataPointer, [In] int BufferSize);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		public virtual extern bool GetCell([In] int Row, [In] int Col);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		public virtual extern byte[] GetRawData2();
	}
}
