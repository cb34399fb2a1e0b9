/*
 * Declares a second managed proxy with the same members, DispIds and events as
 * BVIPSuperDataStreamClass, but bound to a different COM class. Both classes implement IDataStream
 * and raise _IDataStreamEvents. Every call and property access is forwarded to native code.
 */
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

		/// <summary>
		/// The three events use the same delegate types as in BVIPSuperDataStreamClass, so one
		/// handler method can serve both classes.
		/// </summary>
		public virtual extern event _IDataStreamEvents_DisconnectedEventHandler Disconnected;
		public virtual extern event _IDataStreamEvents_VolumeChangedEventHandler VolumeChanged;
		public virtual extern event _IDataStreamEvents_ConnectionStateChangedEventHandler ConnectionStateChanged;

		[DispId(1)]
		public virtual extern bool Multicast { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

		[DispId(2)]
		public virtual extern int Encoder { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

		[DispId(3)]
		public virtual extern CodingEnum Coding { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

		/// <summary>
		/// Like MetaDataFilter below, this object property is marshalled as a VARIANT by default,
		/// not as the raw IUnknown that Stop takes.
		/// </summary>
		[DispId(8)]
		public virtual extern object Filter { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

		[DispId(9)]
		public virtual extern int Volume { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

		[DispId(10)]
		public virtual extern object MetaDataFilter { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

		[DispId(11)]
		public virtual extern bool EnableLipSync { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

		[DispId(12)]
		public virtual extern StreamingProtocolEnum Protocol { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

		/// <summary>
		/// KeyFrameMode is a plain int with no enum mapping, unlike Coding and Protocol.
		/// </summary>
		[DispId(13)]
		public virtual extern int KeyFrameMode { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

		/// <summary>
		/// The only property without a setter; its DispId 15 follows Stop's 14, with 4 to 7 unused.
		/// </summary>
		[DispId(15)]
		public virtual extern MediaTypeEnum MediaType { [MethodImpl(MethodImplOptions.InternalCall)] get; }
	}
}
