/*
 * Binds a creatable native stream object to managed code. The class holds no fields: each method
 * and property is an extern whose call goes to the COM object through the IDataStream interface by
 * its DispId, so all state lives on the native side and no call order is enforced here. Handlers
 * added to the events are relayed from the native object's _IDataStreamEvents source.
 */
namespace EvleDex
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Native live data stream; events arrive through _IDataStreamEvents_Event.
    /// </summary>
    [Guid("AD9E910F-6517-4D28-ABB1-C196C710DCD2"), ComImport, ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("EvleDex._IDataStreamEvents\0\0"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class BVIPLiveDataStreamClass : IDataStream, BVIPLiveDataStream, _IDataStreamEvents_Event
    {
        /// <summary>
        /// The filter is passed as a raw IUnknown, so any COM object can be handed over without
        /// type checking here.
        /// </summary>
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Stop([In, MarshalAs(UnmanagedType.IUnknown)] object pFilter);

        /// <summary>
        /// Subscribing makes the runtime connect an event sink to the native object's connection
        /// point on demand.
        /// </summary>
        public virtual extern event _IDataStreamEvents_DisconnectedEventHandler Disconnected;
        public virtual extern event _IDataStreamEvents_VolumeChangedEventHandler VolumeChanged;
        public virtual extern event _IDataStreamEvents_ConnectionStateChangedEventHandler ConnectionStateChanged;

        [DispId(1)]
        public virtual extern bool Multicast { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(2)]
        public virtual extern int Encoder { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Enum values cross as integers, so a value cast from an undefined number is passed to the
        /// native side unchanged.
        /// </summary>
        [DispId(3)]
        public virtual extern CodingEnum Coding { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Typed as object, so unlike Stop's IUnknown argument it is marshaled by the default
        /// object rules, as a VARIANT.
        /// </summary>
        [DispId(8)]
        public virtual extern object Filter { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Any int is forwarded; no range is checked in managed code.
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
        /// Read-only, so the media type can only come from the native object.
        /// </summary>
        [DispId(15)]
        public virtual extern MediaTypeEnum MediaType { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
