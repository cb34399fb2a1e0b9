namespace EvleDex
{
	/// <summary>
	/// Frame-type bits sit in the low byte, with stream markers at bits 16 and 17.
	/// </summary>
	public enum StreamItemFlags
	{
		sifNone = 0,
		sifKeyFrame = 1,
		sifPFrame = 2,
		sifBFrame = 4,
		sifStreamDiscontinuity = 65536,
		sifLastFrameInGop = 131072
	}
}
