using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// Interface to set global 2D encoder settings. This interface can be used to set region-of-interest for all following
    /// frames.    /// It can only be set once at the start of the acquisition, otherwise errors could appear.
    /// </summary>
    [ComImport,
    Guid("41146004-E7BD-43E4-99F6-C568851A072F"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOpenEncoderSettings
    {
        /// <summary>
        /// Sets a global region-of-interest (ROI) on the encoder. The encoder tries to encode the configured
        /// ROI at higher quality than the remaining image region. This means satisfactory results for image parts that
        /// are only seldom used.
        /// </summary>
        /// <param name="X">Dimensionless center to the right/left-hand side of the picture normalized to the picture width</param>
        /// <param name="Y">Dimensionless center to the top density of the picture normalized to the picture height</param>
        /// <param name="Size">ROI size in a range from 0..1. 1 means entire image, while 0 means a null-sized (pointless) ROI.</param>

        void RegionOfInterest( [In]float X, [In]float Y, [In]float Size);
    }
}
