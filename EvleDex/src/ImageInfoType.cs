/*
 * Selects which piece of image information is meant: date and time, or caption.
 */
namespace EvleDex
{
    public enum ImageInfoType
    {
        iitDateTime = 0,
        iitCaption = 1
    }
}
