/*
 * Wraps a COM data stream whose transport and coding settings are read and written as properties:
 * multicast, encoder, coding, protocol and key-frame mode. It also exposes audio volume, lip sync
 * and two filter slots typed as object. Stop is the only method and takes a filter. The stream
 * reports disconnection, volume changes and connection state changes through three events on
 * _IDataStreamEvents.
 */
namespace EvleDex {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("B22C6346-B3CA-4429-8A96-5F59B5B33B95")]
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("EvleDex._IDataStreamEvents\0\0")]
    public class DataStreamClass : IDataStream, DataStream, _IDataStreamEvents_Event {
        
        /// <summary>
        /// Stop takes the filter as IUnknown, so any COM object can be passed without a type check.
        /// </summary>
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Stop([MarshalAs(UnmanagedType.IUnknown), In()] object pFilter);

        /// <summary>
        /// Adding any of the three handlers advises a sink on the stream's connection point, and
        /// removing it unadvises that sink.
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
        /// Filter and MetaDataFilter are object properties marshaled as VARIANTs, so the compiler
        /// accepts any value and the caller casts what it reads back.
        /// </summary>
        [DispId(8)]
        public virtual extern object Filter { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Volume is a plain int with no range check on the managed side.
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
        /// MediaType is read-only, while every other property in this class has a setter.
        /// </summary>
        [DispId(15)]
        public virtual extern MediaTypeEnum MediaType { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
