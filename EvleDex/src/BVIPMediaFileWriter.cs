using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// Its Guid is that of IMediaFileWriter, which is made from the name.
    /// </summary>
    [ComImport]
    [Guid("8A1EB9AB-0FC5-5145-8A17-43A18281CDD3")]
    [CoClass(typeof(BVIPMediaFileWriterClass))]
    public interface BVIPMediaFileWriter : IMediaFileWriter, _IMediaFileWriterEvents_Event
    {
    }
}
