/*
 * Wraps a creatable COM class exposing one call that reads a status text from the COM object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EvleDex
{
	[Guid("4B4CC174-CB56-4C6E-8CA7-3E98A19513A0")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComImport]
	public class BVIPStreamerOpenVDPCoreClass : IBVIPStreamerOpenVDPCore, BVIPStreamerOpenVDPCore
	{
		/// <summary>
		/// The marshaller converts the BSTR out-parameter into a managed string.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern void get_Status([MarshalAs(UnmanagedType.BStr)] out string Status);
	}
}
