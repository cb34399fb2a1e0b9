namespace EvleDex
{
	/// <summary>
	/// Stop reasons numbered 0 to 7, used as single values rather than bit flags.
	/// </summary>
	public enum RecordingStoppedEnum
	{
		rseClientStoppedRecording,
		rseStreamDisconnected,
		rseClientDisconnectedDevice,
		rseWriterReleased,
		rseSizeLimitReached,
		rseResumeNotAllowed,
		rseEndTimeReached,
		rseWritingError
	}
}
