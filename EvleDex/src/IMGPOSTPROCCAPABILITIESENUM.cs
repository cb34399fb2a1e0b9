/*
 * Image post-processing features as single-bit values that combine with bitwise OR; ipceAll, -1,
 * has every bit set.
 */
namespace EvleDex
{
    public enum ImgPostProcCapabilitiesEnum
    {
        ipceNone = 0x0000,
        ipceColorAdjustment = 0x0001,
        ipceSharpness = 0x0100,
        ipceEnhancedScaling = 0x00010000,
        ipceAll = -1
    }
}
