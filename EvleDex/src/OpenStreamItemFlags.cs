namespace EvleDex
{
	/// <summary>
	/// Bit flags with the same values as StreamItemFlags; keyframe plus discontinuity is 65537.
	/// </summary>
	public enum OpenStreamItemFlags
	{
		osifNone = 0,
		osifKeyFrame = 1,
		osifPFrame = 2,
		osifBFrame = 4,
		osifStreamDiscontinuity = 65536,
		osifLastFrameInGop = 131072
	}
}
