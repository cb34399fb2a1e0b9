/*
 * Kinds of keyboard event, including system key variants and key press.
 */
namespace EvleDex
{
    public enum KeyEventEnum
    {
        keeKeyDown = 0,
        keeKeyUp = 1,
        keeSysKeyDown = 2,
        keeSysKeyUp = 3,
        keeKeyPress = 4
    }
}
