/*
 * Media database capabilities as distinct single-bit values that combine with bitwise OR; mdNone,
 * 0, means no capability.
 */
namespace EvleDex
{
    public enum MediaDatabaseCapabilitiesEnum
    {
        mdNone = 0x0000,
        mdErase = 0x0001,
        mdProtect = 0x0002,
        mdUnprotect = 0x0004,
        mdAuthenticate = 0x0008,
        mdText = 0x0010,
        mdTextRegExp = 0x0020,
        mdTextWildcards = 0x0040,
        mdRestrict = 0x0080,
        mdUnrestrict = 0x0100
    }
}
