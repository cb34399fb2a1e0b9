namespace EvleDex
{
	/// <summary>
	/// Two banks of bits: each member ending in 2 is its first-bank twin shifted left by 16, so
	/// rseAlarm 4 becomes 262144; rseManual has no twin.
	/// </summary>
	public enum RecordingStateEnum
	{
		rseRecording = 1,
		rsePreEvent = 2,
		rseAlarm = 4,
		rseMotion = 8,
		rseStandBy = 16,
		rseContinuous = 32,
		rseManual = 64,
		rsePostEvent = 128,
		rseVideoLoss = 256,
		rseVirtualAlarm = 512,
		rseError = 16384,
		rseRecording2 = 65536,
		rsePreEvent2 = 131072,
		rseAlarm2 = 262144,
		rseMotion2 = 524288,
		rseStandBy2 = 1048576,
		rseContinuous2 = 2097152,
		rsePostEvent2 = 8388608,
		rseVideoLoss2 = 16777216,
		rseVirtualAlarm2 = 33554432,
		rseError2 = 1073741824
	}
}
