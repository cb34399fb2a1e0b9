namespace EvleDex
{
	/// <summary>
	/// Search kinds numbered 0 to 10 in declaration order, with steTimeline as zero.
	/// </summary>
	public enum SearchTypeEnum
	{
		steTimeline,
		steContinuousTimeline,
		steEvent,
		steProtectedClip,
		steTrack,
		steVca,
		steVcaConfig,
		steDataSize,
		steTrackWithRecording,
		steAlarmText,
		steCertificate
	}
}
