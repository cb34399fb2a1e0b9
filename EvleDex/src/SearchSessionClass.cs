/*
 * Wraps a COM class that can be created directly: new asks COM to create the object by this GUID,
 * and each method and property is extern and forwarded to it. The events are bound through the
 * source interface named in ComSourceInterfaces. The class holds no state of its own, so the
 * filter lists and the session state built by the calls below live in the COM object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace EvleDex
{
	/// <summary>
	/// The double-null-terminated source string exposes _ISearchSessionEvents as .NET events.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComSourceInterfaces("EvleDex._ISearchSessionEvents\0\0")]
	[Guid("3B763EA5-2402-406F-8C08-3255DC087E5D")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class SearchSessionClass : ISearchSession, SearchSession, _ISearchSessionEvents_Event
	{
		/// <summary>
		/// Each call adds another event type to the search filter. ClearEventFilter removes them
		/// all.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		public virtual extern void AddEventFilter([In] EventTypeEnum EventType);

		/// <summary>
		/// Adds a track ID to the filter. ClearIdentifierFilter resets the list.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		public virtual extern void AddIdentifierFilter([In] int TrackID);

		/// <summary>
		/// DispId 8 belongs to FirstAndLastOnly further down. IDispatch callers bind by these
		/// numbers, not by declaration order, so they must not be renumbered.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		public virtual extern void ClearEventFilter();

		/// <summary>
		/// Takes no arguments, so it clears every track ID at once. Nothing on this class removes a
		/// single ID.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		public virtual extern void ClearIdentifierFilter();

		/// <summary>
		/// Leaving out Timeout sends 0 to the COM object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		public virtual extern void Start([In] int Timeout = 0);

		/// <summary>
		/// Start and Stop both return void, so progress and results reach .NET code through the
		/// events below and through IsComplete.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		public virtual extern void Stop();

		/// <summary>
		/// Adding a handler to any of these events subscribes to the matching member of
		/// _ISearchSessionEvents on the COM object.
		/// </summary>
		public virtual extern event _ISearchSessionEvents_ProgressEventHandler Progress;
		public virtual extern event _ISearchSessionEvents_ResultAvailableEventHandler ResultAvailable;
		public virtual extern event _ISearchSessionEvents_TimelineAvailableEventHandler TimelineAvailable;
		public virtual extern event _ISearchSessionEvents_TrackAvailableEventHandler TrackAvailable;
		public virtual extern event _ISearchSessionEvents_VcaConfigResultAvailableEventHandler VcaConfigResultAvailable;
		public virtual extern event _ISearchSessionEvents_DataSizeResultAvailableEventHandler DataSizeResultAvailable;

		/// <summary>
		/// Only a getter is declared, so the search type cannot be set through this wrapper.
		/// </summary>
		[DispId(1)]
		public virtual extern SearchTypeEnum SearchType { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		[DispId(2)]
		public virtual extern string StringFilter { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

		[DispId(3)]
		public virtual extern int TimelineGranularity { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

		/// <summary>
		/// Both time filters are Time64 COM objects, the same type PlaybackControllerClass takes
		/// for Seek.
		/// </summary>
		[DispId(4)]
		public virtual extern Time64 StartTimeFilter { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

		[DispId(5)]
		public virtual extern Time64 EndTimeFilter { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

		[DispId(8)]
		public virtual extern bool FirstAndLastOnly { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

		/// <summary>
		/// There is no backing field, so each read goes to the COM object.
		/// </summary>
		[DispId(13)]
		public virtual extern bool IsComplete { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		[DispId(14)]
		public virtual extern VcaConfigData VcaConfigDataFilter { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
	}
}
