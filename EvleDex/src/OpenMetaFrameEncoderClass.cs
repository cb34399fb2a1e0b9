/*
 * Declares a COM-imported class whose members have no managed body: the runtime creates the COM
 * object registered under the Guid and forwards each call to it. Every property is write-only, so
 * values set here can't be read back through this class. Encode takes a stream to write into and
 * returns nothing, so its output goes into that stream.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace EvleDex
{
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("3ACB35FE-24BD-4EA8-A017-C98BBB4F59F5")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComImport]
	public class OpenMetaFrameEncoderClass : IOpenMetaFrameEncoder, OpenMetaFrameEncoder
	{
		/// <summary>
		/// The stream is marshaled as a COM interface pointer, so any object implementing
		/// IWriteableStream can receive the encoded data.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Encode([In] [MarshalAs(UnmanagedType.Interface)] IWriteableStream pStream);

		/// <summary>
		/// DispIds run consecutively from 0x60010001 to 0x60010008 for late-bound IDispatch
		/// callers.
		/// </summary>
		[DispId(0x60010001)]
		public virtual extern string OwnerName { [MethodImpl(MethodImplOptions.InternalCall)] set; }

		[DispId(0x60010002)]
		public virtual extern string MacAddress { [MethodImpl(MethodImplOptions.InternalCall)] set; }

		[DispId(0x60010003)]
		public virtual extern string InputName { [MethodImpl(MethodImplOptions.InternalCall)] set; }

		[DispId(0x60010004)]
		public virtual extern uint EventFlags { [MethodImpl(MethodImplOptions.InternalCall)] set; }

		[DispId(0x60010005)]
		public virtual extern AuthenticityStateEnum AuthenticityFlag { [MethodImpl(MethodImplOptions.InternalCall)] set; }

		[DispId(0x60010006)]
		public virtual extern float CompressionRatio { [MethodImpl(MethodImplOptions.InternalCall)] set; }

		[DispId(0x60010007)]
		public virtual extern int TimeZoneOffset { [MethodImpl(MethodImplOptions.InternalCall)] set; }

		[DispId(0x60010008)]
		public virtual extern string UniqueID { [MethodImpl(MethodImplOptions.InternalCall)] set; }
	}
}
