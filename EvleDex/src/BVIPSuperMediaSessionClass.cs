/*
 * Wraps a creatable COM media session that returns video and audio data streams and exposes its
 * session ID plus source and sink URLs.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EvleDex
{
	/// <summary>
	/// DefaultMember pairs with DispId 0 on SessionID, so late-bound callers that read the object's
	/// value get the session identifier.
	/// </summary>
	[DefaultMember("SessionID")]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("770D8B0F-5896-4BA8-8681-6513CA43365B")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComImport]
	public class BVIPSuperMediaSessionClass : IMediaSession, BVIPSuperMediaSession
	{
		/// <summary>
		/// The stream comes back as a typed COM interface rather than a variant.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IDataStream GetVideoStream();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IDataStream GetAudioStream();

		[DispId(0)]
		public virtual extern string SessionID { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		[DispId(6)]
		public virtual extern string SourceURL { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		[DispId(7)]
		public virtual extern string SinkURL { [MethodImpl(MethodImplOptions.InternalCall)] get; }
	}
}
