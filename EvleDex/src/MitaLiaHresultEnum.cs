/*
 * Names result codes as HRESULT values: zero means success and every other member is negative, so
 * each has the HRESULT failure bit set.
 */
namespace EvleDex
{
	public enum MitaLiaHresultEnum
	{
		hrSuccess = 0,
		/// <summary>
		/// As unsigned hex this is 0x80040001; the later groups begin at 0x80040101, 0x80040201,
		/// 0x80040301 and 0x80040401.
		/// </summary>
		hrFailedToReachHost = -2147221503,
		hrConnectionAlreadyPending = -2147221502,
		hrIncompatibleDevice = -2147221501,
		hrTimeout = -2147221500,
		hrNoPrivilege = -2147221499,
		hrCommunicationError = -2147221498,
		hrConnectionUnavailable = -2147221497,
		hrCameraNotControllable = -2147221496,
		hrStreamLimitReached = -2147221495,
		hrSearchTypeNotSupported = -2147221494,
		hrNoTrackAtTimerange = -2147221247,
		hrAuthenticationNotSupported = -2147220991,
		hrAuthenticationFailed = -2147220990,
		hrFileOpenFailed = -2147220735,
		hrUnexpectedEndOfFile = -2147220734,
		hrDataCorrupted = -2147220733,
		hrEraseFailed = -2147220479,
		hrProtectFailed = -2147220478,
		hrRestrictFailed = -2147220477
	}
}
