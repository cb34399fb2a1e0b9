using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EvleDex
{
	/// <summary>
	/// Raises data stream events through the named source interface; the double null ends that
	/// list.
	/// </summary>
	[ComSourceInterfaces("EvleDex._IDataStreamEvents\0\0")]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("6125D7CB-3E1E-43E3-B4EC-9257B5EABEEA")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComImport]
	public class BVIPSuperDataStreamClass : IDataStream, BVIPSuperDataStream, _IDataStreamEvents_Event
	{
		/// <summary>
		/// DispId 14 must match the IDataStream entry; the filter is passed as a raw IUnknown.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(14)]
		public virtual extern void Stop([In][MarshalAs(UnmanagedType.IUnknown)] object pFilter);
	}
}
