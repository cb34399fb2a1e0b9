/*
 * Declares a COM-imported stream item provider. SelectStream picks a stream from an IDataStream by
 * a logical-type Guid and an index, and StartStreaming and StopStreaming begin and end streaming.
 * RequestKeyFrame asks for a keyframe, and the PlaybackController and StreamItemProcessor
 * properties hold the objects it works with.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace EvleDex
{
	[Guid("534B1471-9895-447D-8834-5721177A4F91")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class StreamItemProviderClass : IStreamItemProvider, StreamItemProvider
	{
		/// <summary>
		/// LogicalType is a Guid passed by value; Index is unsigned, so a negative index can't be
		/// given.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SelectStream([In] [MarshalAs(UnmanagedType.Interface)] IDataStream pStream, [In] Guid LogicalType, [In] uint Index);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void StartStreaming();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void StopStreaming();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RequestKeyFrame();

		[DispId(2)]
		public virtual extern IPlaybackController PlaybackController { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

		[DispId(3)]
		public virtual extern IStreamItemProcessor StreamItemProcessor { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
	}
}
