namespace EvleDex
{
	/// <summary>
	/// Coordinate modes: ptzAbsolute is 0, the default, and ptzNormalized is 1.
	/// </summary>
	public enum PTZModeEnum
	{
		ptzAbsolute,
		ptzNormalized
	}
}
