namespace EvleDex
{
	/// <summary>
	/// States numbered 0 to 5; orsInitialized is zero, the default value.
	/// </summary>
	public enum OpenRequestStatus
	{
		orsInitialized,
		orsStarted,
		orsFailed,
		orsFinished,
		orsCanceled,
		orsCancelling
	}
}
