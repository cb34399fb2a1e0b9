using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// Its Guid is that of IMediaDatabase, which is made from the name.
    /// </summary>
    [ComImport]
    [Guid("7784CF7F-FF69-527F-A916-ACEBF59CBD75")]
    [CoClass(typeof(BVIPMediaDatabaseClass))]
    public interface BVIPMediaDatabase : IMediaDatabase, _IMediaDatabaseEvents_Event
    {
    }
}
