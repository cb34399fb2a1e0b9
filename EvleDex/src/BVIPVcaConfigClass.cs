/*
 * Exposes a COM coclass for video content analysis configuration to .NET. Every method and
 * property is declared extern, so each call crosses into the native object through the runtime's
 * COM interop layer. String arguments and results cross as BSTRs, and each member carries a DispId
 * so late-bound IDispatch callers can reach it.
 */
namespace EvleDex {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport plus the Guid means that constructing this class with new makes the runtime create
    /// the registered COM object under that class ID; ClassInterfaceType.None means no class
    /// interface is generated, so callers reach the object through the interfaces listed after the
    /// colon.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("11C63C1D-EC1E-44D3-9637-B867333EB491")]
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    public class BVIPVcaConfigClass : IVcaConfig, BVIPVcaConfig {
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AttachPlugin([In] uint ViprocId, [In] uint PluginID, [In] uint Mode, [MarshalAs(UnmanagedType.BStr), In()] string Language);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UploadConfiguration();
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DownloadConfiguration();
        
        /// <summary>
        /// pConfigTag is marshaled as a COM interface pointer and flows in one direction only, from
        /// managed code into the native object.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetConfigTags([MarshalAs(UnmanagedType.Interface), In()] VcaConfigData pConfigTag);
        
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Initialize();
        
        /// <summary>
        /// The native BSTR result is converted into a managed string by the interop marshaler
        /// before this call returns.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetOption([MarshalAs(UnmanagedType.BStr), In()] string Option);
        
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetOption([MarshalAs(UnmanagedType.BStr), In()] string Option, [MarshalAs(UnmanagedType.BStr), In()] string Value);
        
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Uninitialize();

        /// <summary>
        /// ViprocId declares only a getter, so managed callers can read it but never assign it.
        /// </summary>
        [DispId(1)]
        public virtual extern uint ViprocId { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(2)]
        public virtual extern VcaDisplayModesEnum DisplayMode { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(6)]
        public virtual extern VcaConfigData Configuration { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(9)]
        public virtual extern VcaConfigStateEnum State { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }
}
