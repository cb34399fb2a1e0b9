/*
 * Declares a COM interface that `new` turns into BasicLatencyStatisticsEstimatorClass, exposing
 * IBasicLatencyStatisticsEstimator with no events.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("51B5F15D-95D1-4B66-B6CB-23E0FE6DB1EE")]
    [CoClass(typeof(BasicLatencyStatisticsEstimatorClass))]
    public interface BasicLatencyStatisticsEstimator : IBasicLatencyStatisticsEstimator
    {
    }
}
