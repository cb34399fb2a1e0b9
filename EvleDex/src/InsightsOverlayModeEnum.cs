/*
 * Bit flags for diagnostic overlays, which can be combined with bitwise OR; 0 turns all of them
 * off.
 */
namespace EvleDex
{
    public enum InsightsOverlayModeEnum
    {
        iomeOverlayOff = 0,
        iomeRenderCacheOverlay = 0x0001,
        iomeRenderDecoderOverlay = 0x0002,
        iomeRenderFrameOverlay = 0x0004,
        iomeRenderLatencyOverlay = 0x0008,
        iomeRenderLoadBalancingOverlay = 0x0010,
        /// <summary>
        /// OR of the five flags, 1+2+4+8+16 = 0x1F, so every overlay is on.
        /// </summary>
        iomeRenderAll = iomeRenderCacheOverlay | iomeRenderDecoderOverlay | iomeRenderFrameOverlay | iomeRenderLatencyOverlay | iomeRenderLoadBalancingOverlay
    }
}
