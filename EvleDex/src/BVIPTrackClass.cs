/*
 * Wraps a creatable COM track whose one call returns a media session for the supplied playback
 * controller.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EvleDex
{
	[Guid("4AC2FAC1-9E41-46C7-978B-1AD333015945")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComImport]
	public class BVIPTrackClass : ITrack, BVIPTrack
	{
		/// <summary>
		/// Both the controller and the returned session cross to COM as interface pointers.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IMediaSession GetMediaSession([In][MarshalAs(UnmanagedType.Interface)] IPlaybackController pPlaybackController);
	}
}
