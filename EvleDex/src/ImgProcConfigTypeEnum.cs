/*
 * Image processing configuration types: custom, or one of four object presets.
 */
namespace EvleDex
{
    public enum ImgProcConfigTypeEnum
    {
        ipctCustom = 0,
        ipctSlowObjects = 1,
        ipctFastObjects = 2,
        ipctBlurryObjects = 3,
        ipctRigidObjects = 4
    }
}
