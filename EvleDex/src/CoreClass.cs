/*
 * Wraps a COM core object. It offers a Startup and Shutdown pair, statistics lookup by name or in
 * full, a global statistics reset, and a read-only load-balancing configuration.
 */
namespace EvleDex {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport()]
    [Guid("19B1135D-E7B1-491F-8EA0-D61FB8F9F5BF")]
    [ClassInterface(ClassInterfaceType.None)]
    public class CoreClass : ICore, Core {
        
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Startup();
        
        /// <summary>
        /// Synchronous crosses as a VARIANT_BOOL. The wrapper does not pair Shutdown with Startup,
        /// so the caller has to issue both.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Shutdown([In()] bool Synchronous);
        
        /// <summary>
        /// Name crosses as a BSTR, and the result is an interface pointer to a single statistic.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IStatistic GetStatisticsValue([MarshalAs(UnmanagedType.BStr), In()] string Name);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IStatistics GetAllStatisticsValues();
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GlobalStatisticsReset();

        public virtual extern ILoadBalancingConfiguration LoadBalancingConfiguration { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
