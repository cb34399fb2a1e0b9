/*
 * Wraps a COM camera controller. A caller chooses a controller model and its settings with
 * SetController, then drives iris, focus and pan/tilt/zoom with speed values, stores or recalls
 * presets, and can send raw bytes. Read-only properties report the model names, parameters,
 * auxiliary commands, whether the camera is controllable, and the absolute pan and tilt speed
 * bounds.
 */
namespace EvleDex {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// No source interface is declared, so controller calls give no event feedback through this
    /// wrapper.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("6A466C16-36B5-4C30-94EC-9C3057B9AF00")]
    [ComImport()]
    public class CameraControllerClass : ICameraController, CameraController {
        
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Iris([In()] int Speed);
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Focus([In()] int Speed);
        
        /// <summary>
        /// The three speeds and the mode go in one call. No range check is done on the managed
        /// side, so applying limits such as MaxAbsolutePanSpeed is left to the caller.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PTZ([In()] int PanSpeed, [In()] int TiltSpeed, [In()] int ZoomSpeed, [In()] PTZModeEnum Mode);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GotoPreset([In()] int Preset);
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetPreset([In()] int Preset);
        
        /// <summary>
        /// ModelName and XmlConfig cross as BSTRs, and ComPortNumber crosses as a plain int.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetController([MarshalAs(UnmanagedType.BStr), In()] string ModelName, [MarshalAs(UnmanagedType.BStr), In()] string XmlConfig, [In()] int ComPortNumber);
        
        /// <summary>
        /// Data is marshaled as a SAFEARRAY; DataLength is passed separately from the array.
        /// </summary>
        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SendData([In()] byte[] Data, [In()] int DataLength);
        
        /// <summary>
        /// Passed by ref, so the callee may replace the array.
        /// </summary>
        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SendData2([In()] ref byte[] pData, [In()] int DataLength);

        [DispId(6)]
        public virtual extern AuxCommands AuxCommands { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(7)]
        public virtual extern INameValuePairs Parameters { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(8)]
        public virtual extern BVIPGCACollection ModelNames { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(10)]
        public virtual extern bool IsControllable { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The four speed bounds are read-only ints at DispIds 11 through 14; a caller clamping a
        /// requested pan speed of 120 against a maximum of 100 would pass 100.
        /// </summary>
        [DispId(11)]
        public virtual extern int MaxAbsolutePanSpeed { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(12)]
        public virtual extern int MinAbsolutePanSpeed { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(13)]
        public virtual extern int MaxAbsoluteTiltSpeed { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(14)]
        public virtual extern int MinAbsoluteTiltSpeed { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
