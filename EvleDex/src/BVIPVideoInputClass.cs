/*
 * Wraps a creatable COM video input; every extern member is routed by the runtime to the
 * registered component, and the class keeps no state of its own. Callers poll the signal, motion
 * and alarm flags and read or adjust brightness and contrast. They get an IDataStream either from
 * the Stream property or from CreateStream, and reach camera control through CameraController.
 * SignalStateChanged is tied to the COM connection point, not to a managed delegate list.
 */
namespace EvleDex {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Events of this class are raised through the source interface named in ComSourceInterfaces,
    /// reached via _IVideoInputEvents_Event.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("2BDE1F42-BE13-49FB-8575-5957D3A12096")]
    [ComImport()]
    [ComSourceInterfaces("EvleDex._IVideoInputEvents\0\0")]
    public class BVIPVideoInputClass : IVideoInput, BVIPVideoInput, _IVideoInputEvents_Event {
        
        /// <summary>
        /// The bool result crosses as a VARIANT_BOOL, which is the COM interop default for bool.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetSignalState();
        
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetMotionState();
        
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetAlarmState();
        
        /// <summary>
        /// Returns the stream as an interface pointer from a method call, while Stream gives an
        /// IDataStream through a read-only property.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IDataStream CreateStream();

        public virtual extern event _IVideoInputEvents_SignalStateChangedEventHandler SignalStateChanged;

        [DispId(1)]
        public virtual extern IDataStream Stream { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(2)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(3)]
        public virtual extern int Brightness { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(4)]
        public virtual extern int Contrast { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(5)]
        public virtual extern ICameraController CameraController { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
