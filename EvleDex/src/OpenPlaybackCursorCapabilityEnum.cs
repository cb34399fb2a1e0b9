namespace EvleDex
{
	/// <summary>
	/// opccAll is -1 with all bits set, so it includes opccPreciseGapTiming.
	/// </summary>
	public enum OpenPlaybackCursorCapabilityEnum
	{
		opccPreciseGapTiming = 1,
		opccAll = -1
	}
}
