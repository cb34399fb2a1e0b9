/*
 * Wraps a COM latency estimator. Statistics are obtained by calling LatencyStatistics, a receiver
 * object can be read or replaced, and the configuration is read-only from here.
 */
namespace EvleDex {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Single-method wrapper exposing latency statistics as an ILatencyStatistics interface.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("304BEC13-13E4-4400-A863-FFDCCFF80910")]
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    public class BasicLatencyStatisticsEstimatorClass : IBasicLatencyStatisticsEstimator, BasicLatencyStatisticsEstimator {
        
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ILatencyStatistics LatencyStatistics();

        /// <summary>
        /// Assigning passes the receiver's interface pointer to the component; the wrapper has no
        /// fields, so it keeps no copy of its own.
        /// </summary>
        [DispId(2)]
        public virtual extern ILatencyStatisticsReceiver LatencyStatisticsReceiver { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(3)]
        public virtual extern BasicLatencyStatisticsConfig Config { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
