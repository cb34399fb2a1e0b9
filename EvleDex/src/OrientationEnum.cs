namespace EvleDex
{
	/// <summary>
	/// Four corners numbered 0 to 3, starting top-left and going counterclockwise.
	/// </summary>
	public enum OrientationEnum
	{
		oeTopLeft,
		oeBottomLeft,
		oeBottomRight,
		oeTopRight
	}
}
