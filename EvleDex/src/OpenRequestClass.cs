/*
 * Declares a COM-imported request object: Start begins it, Cancel asks it to stop, and the COM
 * object raises OnFinalState through the source interface named in ComSourceInterfaces. Status,
 * Error and Result are read-only.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace EvleDex
{
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("C15A82B0-3699-4CCF-9BEE-94BD8942AB77")]
	[ComSourceInterfaces("EvleDex._IOpenRequestEvents\0\0")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComImport]
	public class OpenRequestClass : IOpenRequest, OpenRequest, _IOpenRequestEvents_Event
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Start();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Cancel();

		public virtual extern event _IOpenRequestEvents_OnFinalStateEventHandler OnFinalState;

		[DispId(0x60010002)]
		public virtual extern OpenRequestStatus Status { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		[DispId(0x60010003)]
		public virtual extern int Error { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// Result is typed as object, so callers cast it to whatever the COM side returns.
		/// </summary>
		[DispId(0x60010004)]
		public virtual extern object Result { [MethodImpl(MethodImplOptions.InternalCall)] get; }
	}
}
