using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// Its Guid is that of IMediaFileReader, which is made from the name.
    /// </summary>
    [ComImport]
    [Guid("80FC4434-D365-52AA-AF7C-DDF404315283")]
    [CoClass(typeof(MediaFileReaderClass))]
    public interface MediaFileReader : IMediaFileReader, _IMediaFileReaderEvents_Event
    {
    }
}
