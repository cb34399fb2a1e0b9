namespace EvleDex
{
	/// <summary>
	/// Choices numbered 0 to 2; tzdeUTC is zero, the default.
	/// </summary>
	public enum TimeZoneDisplayEnum
	{
		tzdeUTC,
		tzdeLocal,
		tzdeSourceLocal
	}
}
