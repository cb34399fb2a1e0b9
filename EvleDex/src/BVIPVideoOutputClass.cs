/*
 * Wraps a COM video output: a caller reads its display configuration, changes it and passes it
 * back, and reaches the output's channel collection and its supported layouts.
 */
namespace EvleDex {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// No source interface is declared, so this output raises no events through the wrapper.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("F4FE7841-9404-4036-8D57-B73F907790ED")]
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    public class BVIPVideoOutputClass : IVideoOutput, BVIPVideoOutput {
        
        /// <summary>
        /// Get and Set work on an IDisplayConfiguration object, which can be read, changed and
        /// written back.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IDisplayConfiguration GetDisplayConfiguration();
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetDisplayConfiguration([MarshalAs(UnmanagedType.Interface), In()] IDisplayConfiguration pDisplayConfiguration);

        [DispId(1)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The array comes back as a COM SAFEARRAY of interface pointers, which is the default for
        /// arrays in COM interop.
        /// </summary>
        [DispId(2)]
        public virtual extern IDisplayLayout[] SupportedLayouts { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(5)]
        public virtual extern IVideoOutputChannels Channels { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
