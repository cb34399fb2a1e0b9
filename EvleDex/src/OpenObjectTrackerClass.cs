/*
 * Declares a COM-imported tracker: TrackObject and GetTrackedObject take an object id as a ref to
 * its first sbyte plus a Length. The three events come from the COM source interface named in
 * ComSourceInterfaces, and TrackMode is the only property that can be set.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace EvleDex
{
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("E21E8DA8-4215-4113-A912-2FB0A4BB4EBE")]
	[ComSourceInterfaces("EvleDex._IOpenObjectTrackerEvents\0\0")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComImport]
	public class OpenObjectTrackerClass : IOpenObjectTracker, OpenObjectTracker, _IOpenObjectTrackerEvents_Event
	{
		/// <summary>
		/// Because of the ref to a single sbyte, the native side receives a pointer, so callers
		/// pass the first element of an array that holds Length bytes.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void TrackObject([In] ref sbyte pObjectId, [In] int Length);

		/// <summary>
		/// Takes the id in the same pointer-and-length form as TrackObject, and returns an int.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int GetTrackedObject([In] ref sbyte pObjectId, [In] int Length);

		public virtual extern event _IOpenObjectTrackerEvents_TrackModeChangedEventHandler TrackModeChanged;
		public virtual extern event _IOpenObjectTrackerEvents_ObjectTrackedEventHandler ObjectTracked;
		public virtual extern event _IOpenObjectTrackerEvents_TrackStatusChangedEventHandler TrackStatusChanged;

		[DispId(0x60010000)]
		public virtual extern ObjectTrackerModeEnum TrackMode { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

		[DispId(0x60010002)]
		public virtual extern bool IsSupported { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// TrackStatus is read-only; its values are those of OpenObjectTrackerStatusEnum.
		/// </summary>
		[DispId(0x60010004)]
		public virtual extern OpenObjectTrackerStatusEnum TrackStatus { [MethodImpl(MethodImplOptions.InternalCall)] get; }
	}
}
