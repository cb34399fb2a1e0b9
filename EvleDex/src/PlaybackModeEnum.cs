namespace EvleDex
{
	/// <summary>
	/// Modes numbered 0 to 3; pmeAutoDrop is zero, the default.
	/// </summary>
	public enum PlaybackModeEnum
	{
		pmeAutoDrop,
		pmeComplete,
		pmeScratching,
		pmeExport
	}
}
