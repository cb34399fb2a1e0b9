/*
 * Declares a COM-imported stream manager whose per-branch methods each take a BranchTypeEnum that
 * selects the branch they act on. A branch's source is set either as a live data stream or as a
 * playback cursor, each with a buffer size. Activate and Deactivate take no branch, so they apply
 * to the manager as a whole.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace EvleDex
{
	[Guid("8BF33089-216E-44F1-959F-123BC07B09F5")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComImport]
	public class OpenStreamManagerClass : IOpenStreamManager, OpenStreamManager
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AttachPlaybackController([In] [MarshalAs(UnmanagedType.Interface)] IPlaybackController pPlaybackController, [In] [MarshalAs(UnmanagedType.Interface)] IMediaSession pMediaSession);

		/// <summary>
		/// BufferSize is a ushort, so it is limited to 0 to 65535; pDataStream is marshaled as a
		/// bare IUnknown.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetLiveStream([In] BranchTypeEnum Branch, [In] [MarshalAs(UnmanagedType.IUnknown)] object pDataStream, [In] ushort BufferSize);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetPlaybackCursor([In] BranchTypeEnum Branch, [In] [MarshalAs(UnmanagedType.Interface)] IOpenPlaybackCursor pCursor, [In] ushort BufferSize);

		/// <summary>
		/// The filter is named by its CLSID string, passed as a BSTR; the result is a bare IUnknown
		/// that callers query for the interface they need.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		public virtual extern object AddFilter([In] BranchTypeEnum Branch, [In] [MarshalAs(UnmanagedType.BStr)] string FilterCLSID);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RemoveFilters([In] BranchTypeEnum Branch);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Activate();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Deactivate();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		public virtual extern object GetOutputFilter([In] BranchTypeEnum Branch);
	}
}
