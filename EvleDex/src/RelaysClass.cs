/*
 * Declares a COM-imported relay collection that works with foreach: GetEnumerator has DispId -4,
 * the standard new-enum id. The framework's EnumeratorToEnumVariantMarshaler turns the COM
 * enumerator into a .NET IEnumerator.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace EvleDex
{
	[Guid("2B24ACCB-BDA2-4393-B72D-C3B278A9E396")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComSourceInterfaces("EvleDex._IRelaysEvents\0\0")]
	[ComImport]
	public class RelaysClass : IRelays, Relays, _IRelaysEvents_Event, IEnumerable
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern IEnumerator GetEnumerator();

		/// <summary>
		/// DispId 0 makes this the default member; because the index is typed object, it is
		/// marshaled as a VARIANT.
		/// </summary>
		[DispId(0)]
		public virtual extern IRelay this[[In] object Index] { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		[DispId(1)]
		public virtual extern int Count { [MethodImpl(MethodImplOptions.InternalCall)] get; }
	}
}
