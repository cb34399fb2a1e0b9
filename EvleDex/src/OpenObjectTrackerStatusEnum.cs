namespace EvleDex
{
	/// <summary>
	/// Tracker states numbered 0 to 4; ootseOff is zero, the default value.
	/// </summary>
	public enum OpenObjectTrackerStatusEnum
	{
		ootseOff,
		ootseIdle,
		ootseSeeking,
		ootseTrackingActive,
		ootseTrackingPassive
	}
}
