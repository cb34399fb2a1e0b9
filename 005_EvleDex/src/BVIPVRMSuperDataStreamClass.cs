using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EvleDex
{
	/// <summary>
	/// Same event source and interfaces as BVIPSuperDataStreamClass under a different class Guid.
	/// </summary>
	[ComSourceInterfaces("EvleDex._IDataStreamEvents\0\0")]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("C1BA18C8-C8DD-42E7-8C5B-208B8F4D8340")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComImport]
	public class BVIPVRMSuperDataStreamClass : IDataStream, BVIPVRMSuperDataStream, _IDataStreamEvents_Event
	{
		/// <summary>
		/// DispId 14 must stay aligned with the IDataStream Stop entry.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(14)]
		public virtual extern void Stop([In][MarshalAs(UnmanagedType.IUnknown)] object pFilter);
	}
}
