/*
 * Names the two image encodings, bitmap and JPEG, with fixed integer values 0 and 1.
 */
namespace EvleDex
{
    public enum ImageFormatEnum
    {
        ifeBitmap = 0,
        ifeJPEG = 1
    }
}
