/*
 * Declares a COM-imported collection of media items: GetCount gives its size, GetAt returns an
 * item by unsigned index, and Add takes one more item.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace EvleDex
{
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("6AD240FB-21BA-426D-B6CB-6562C7217110")]
	[ComImport]
	public class OpenStreamItemsClass : IOpenMediaItems, OpenStreamItems
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern uint GetCount();

		/// <summary>
		/// The item comes back through the out parameter ppMediaItem rather than as a return value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetAt([In] uint ulIndex, [MarshalAs(UnmanagedType.Interface)] out IOpenMediaItem ppMediaItem);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Add([In] [MarshalAs(UnmanagedType.Interface)] IOpenMediaItem pMediaItem);
	}
}
