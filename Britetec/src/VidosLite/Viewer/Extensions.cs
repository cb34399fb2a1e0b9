/*
 * Adds a char extension method that reports whether the character is an ASCII hexadecimal digit,
 * upper or lower case.
 */
namespace Britetec.VidosLite.Viewer
{
	public static class Extensions
	{
		public static bool IsHexDigit(this char c)
		{
			return (c >= '0' && c <= '9') || (c >= 'a' && c <= 'f') || (c >= 'A' && c <= 'F');
		}

	}
}
