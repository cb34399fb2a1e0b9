/*
 * Declares a COM-imported relay: GetState reads its boolean state, SetState writes it, and
 * StateChanged is raised through the source interface named in ComSourceInterfaces.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace EvleDex
{
	[Guid("16852676-B535-4C04-97E8-BE4EB58BED59")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComSourceInterfaces("EvleDex._IRelayEvents\0\0")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class RelayClass : IRelay, Relay, _IRelayEvents_Event
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern bool GetState();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern void SetState([In] bool State);

		public virtual extern event _IRelayEvents_StateChangedEventHandler StateChanged;

		[DispId(3)]
		public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// Name and Enabled are read-only; this class offers no way to change them.
		/// </summary>
		[DispId(4)]
		public virtual extern bool Enabled { [MethodImpl(MethodImplOptions.InternalCall)] get; }
	}
}
