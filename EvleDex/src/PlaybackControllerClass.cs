/*
 * Declares a COM-imported playback controller: Play takes a rate, Seek and SeekIFrame move to a
 * Time64 position, Step moves a given stream by a frame count, and GetCurrentDisplayTime reads the
 * position back. The PlaybackTime and PlaybackSpeed events come through the source interface named
 * in ComSourceInterfaces. Other classes here take a controller:
 * OpenStreamManagerClass.AttachPlaybackController, the StreamItemProviderClass.PlaybackController
 * property and TrackClass.GetMediaSession.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace EvleDex
{
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComSourceInterfaces("EvleDex._IPlaybackControllerEvents\0\0")]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("5727D50F-340D-4A67-890B-E218EC0EF413")]
	[ComImport]
	public class PlaybackControllerClass : IPlaybackController, PlaybackController, _IPlaybackControllerEvents_Event
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern void Play([In] int Rate);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern void Seek([In] [MarshalAs(UnmanagedType.Interface)] Time64 pSeekTime);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		public virtual extern void SeekIFrame([In] [MarshalAs(UnmanagedType.Interface)] Time64 pSeekTime);

		/// <summary>
		/// Step takes the particular IDataStream to move, whereas Play and Seek take no stream and
		/// act on the controller as a whole.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		public virtual extern void Step([In] [MarshalAs(UnmanagedType.Interface)] IDataStream pDataStream, [In] int Frames);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern Time64 GetCurrentDisplayTime();

		public virtual extern event _IPlaybackControllerEvents_PlaybackTimeEventHandler PlaybackTime;
		public virtual extern event _IPlaybackControllerEvents_PlaybackSpeedEventHandler PlaybackSpeed;

		[DispId(6)]
		public virtual extern bool SmoothReverseEnabled { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

		[DispId(7)]
		public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

		/// <summary>
		/// MediaSessions is read-only; TrackClass.GetMediaSession is one way to get an
		/// IMediaSession for a given controller.
		/// </summary>
		[DispId(8)]
		public virtual extern IMediaSessions MediaSessions { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		[DispId(9)]
		public virtual extern int OverlapIndex { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
	}
}
