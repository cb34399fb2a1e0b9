namespace EvleDex
{
	/// <summary>
	/// Statistic kinds 0 to 4; steUnknown is zero, the default value.
	/// </summary>
	public enum StatisticTypeEnum
	{
		steUnknown,
		steTotal,
		steWindow,
		steCounter,
		steHistogram
	}
}
