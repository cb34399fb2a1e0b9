namespace EvleDex
{
	/// <summary>
	/// Two formats: tfeHMSM is 0, the default, and tfeHMS is 1.
	/// </summary>
	public enum TimeFormatEnum
	{
		tfeHMSM,
		tfeHMS
	}
}
