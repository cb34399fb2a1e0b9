namespace EvleDex
{
	/// <summary>
	/// Renderers numbered 0 to 2; reVMR9 is zero, the default.
	/// </summary>
	public enum RendererEnum
	{
		reVMR9,
		reVMR7,
		reEVR
	}
}
