/*
 * Declares a COM-imported track whose one method takes a playback controller and returns an
 * IMediaSession; that pair matches the arguments of
 * OpenStreamManagerClass.AttachPlaybackController.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace EvleDex
{
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("5EBA6341-7B2F-4FFC-974D-061A02CB179F")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class TrackClass : ITrack, Track
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IMediaSession GetMediaSession([In] [MarshalAs(UnmanagedType.Interface)] IPlaybackController pPlaybackController);
	}
}
