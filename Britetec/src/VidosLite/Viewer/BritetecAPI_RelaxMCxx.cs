using System.Windows.Forms;

namespace Britetec.VidosLite.Viewer
{
    /// <summary>
    /// budget max thresholds of monitor model
    /// </summary>
    public enum BudgetMaxThresholdType
    {
        /// <summary>
        /// Starts at 1 and counts up, so MaxNumTotalMPixelsPerSecondHwDecodingH26x is 6.
        /// </summary>
        MaxInstancesHwDecodingH264 = 1,
        MaxInstancesHwDecodingH265,
        MaxInstancesHwDecodingH26x,
        MaxNumTotalMPixelsPerSecondHwDecodingH264,
        MaxNumTotalMPixelsPerSecondHwDecodingH265,
        MaxNumTotalMPixelsPerSecondHwDecodingH26x
    }

    /// <summary>
    /// budget min feature requirements for a given stream
    /// </summary>
    public enum BudgetMinThresholdType
    {
        /// <summary>
        /// Starts at 7, directly after the last max threshold (6), so max and min types never share
        /// a number.
        /// </summary>
        MinNumKPixelsPerFrameHwDecodingH264 = 7,
        MinNumKPixelsPerFrameHwDecodingH265,
        AverageRequiredFrameRateHwDecodingH26x
    }
}
