/*
 * Declares a managed proxy for a COM data-stream object whose members are implemented natively and
 * reached by DispId. Callers read or set stream settings through the properties, call Stop with a
 * filter, and receive disconnect, volume and connection-state notifications through the three
 * events.
 */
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

		/// <summary>
		/// Subscribing goes through the runtime's connection-point support for the event source
		/// interface named in the class attributes.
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
		/// Filter is typed object, so by default it is marshalled as a VARIANT, whereas Stop takes
		/// its filter as a raw IUnknown.
		/// </summary>
		[DispId(8)]
		public virtual extern object Filter { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

		/// <summary>
		/// Volume is a signed int here, unlike the uint percentage used by the stream handler's
		/// SetVolume.
		/// </summary>
		[DispId(9)]
		public virtual extern int Volume { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

		[DispId(10)]
		public virtual extern object MetaDataFilter { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

		[DispId(11)]
		public virtual extern bool EnableLipSync { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

		[DispId(12)]
		public virtual extern StreamingProtocolEnum Protocol { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

		[DispId(13)]
		public virtual extern int KeyFrameMode { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

		/// <summary>
		/// Read-only. DispIds 4 to 7 are not used by this class; the gaps are expected, and
		/// renumbering would break binding.
		/// </summary>
		[DispId(15)]
		public virtual extern MediaTypeEnum MediaType { [MethodImpl(MethodImplOptions.InternalCall)] get; }
	}
}
