namespace EvleDex
{
	/// <summary>
	/// Bits combined with OR; omeOverlayIsOn, 65535, sets all low 16 bits and so covers every
	/// listed bit from 1 to 1024.
	/// </summary>
	public enum OverlayModeEnum
	{
		omeOverlayIsOff = 0,
		omeWatermark = 1,
		omeVideoloss = 2,
		omeAlarm = 4,
		omeMotion = 8,
		omeAuthentication = 16,
		omeWatermarkError = 32,
		omeFrameDropped = 64,
		omeText = 128,
		omeDiagnosticText = 256,
		omeConnectionLoss = 512,
		omeGap = 1024,
		omeOverlayIsOn = 65535
	}
}
