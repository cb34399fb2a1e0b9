/*
 * Wraps a creatable COM class; constructing it creates the COM object under the Guid, and
 * SetDecoder calls into it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EvleDex
{
	[Guid("741C70B1-CBE0-4DCC-84D6-589BD79A4F02")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComImport]
	public class BVIPStreamConfiguratorClass : IBVIPStreamConfigurator, BVIPStreamConfigurator
	{
		/// <summary>
		/// The last argument crosses to COM as a bare IUnknown pointer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern void SetDecoder([In] int branchType, [In] int Coding, [In][MarshalAs(UnmanagedType.IUnknown)] object openStreamManager);
	}
}
