/*
 * Binds a creatable delegate stream that exposes the IDataStream members under the same DispIds as
 * the live and emulated stream classes, so callers can hold any of them as IDataStream. Nothing is
 * stored in the managed class; each property access and call is forwarded to the COM object by
 * DispId. Event handlers are fed from the native _IDataStreamEvents source.
 */
namespace EvleDex
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Delegate stream implementing IDataStream; events come through _IDataStreamEvents_Event.
    /// </summary>
    [Guid("601E2FE2-7EC5-498C-9214-F889329CE5D3"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), ComSourceInterfaces("EvleDex._IDataStreamEvents\0\0"), ComImport]
    public class BVIPLiveStreamDelegateClass : IDataStream, BVIPLiveStreamDelegate, _IDataStreamEvents_Event
    {
        /// <summary>
        /// The filter is passed as an untyped IUnknown.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        public virtual extern void Stop([In, MarshalAs(UnmanagedType.IUnknown)] object pFilter);

        /// <summary>
        /// The runtime connects a sink to the native event source when a handler is first added,
        /// and events then call the handlers.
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
        /// Uses default object marshaling, as a VARIANT, whereas Stop passes its filter as
        /// IUnknown.
        /// </summary>
        [DispId(8)]
        public virtual extern object Filter { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(9)]
        public virtual extern int Volume { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(10)]
        public virtual extern object MetaDataFilter { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(11)]
        public virtual extern bool EnableLipSync { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Enum values cross as integers, so an undefined StreamingProtocolEnum value is forwarded
        /// unchanged.
        /// </summary>
        [DispId(12)]
        public virtual extern StreamingProtocolEnum Protocol { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(13)]
        public virtual extern int KeyFrameMode { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Read-only; the value is whatever the native object reports.
        /// </summary>
        [DispId(15)]
        public virtual extern MediaTypeEnum MediaType { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
