namespace EvleDex
{
	/// <summary>
	/// Permission bits combined with OR; for example, unencrypted connections plus exports gives 5.
	/// </summary>
	public enum SecurityPropertiesEnum
	{
		speAllowUnencryptedConnections = 1,
		speAllowUnencryptedMediaNetwork = 2,
		speAllowUnencryptedMediaExports = 4,
		speAllowNoForwardSecrecy = 16,
		speAllowDirectIscsiReplay = 32
	}
}
