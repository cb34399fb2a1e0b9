/*
 * Joins IVideoInputs and its events; new VideoInputs() creates a VideoInputsClass.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("81A9CA73-00DB-42C1-A080-FCDCF6CDD3B9")]
    [CoClass(typeof(VideoInputsClass))]
    public interface VideoInputs : IVideoInputs, _IVideoInputsEvents_Event
    {
    }
}
