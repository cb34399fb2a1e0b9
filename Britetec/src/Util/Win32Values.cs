namespace Britetec.Util
{
    /// <summary>
    /// Win32 message numbers (winuser.h).
    /// </summary>
    public static class Win32Values
    {
        public const int WM_PAINT = 0x000F;
    }
}
