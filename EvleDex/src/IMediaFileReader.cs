using System;
using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// The type library's IID of this interface is not in the sources: the Guid is made from
    /// the name (UUID v5), so a real server will not answer QueryInterface for it.
    /// </summary>
    [ComImport]
    [Guid("80FC4434-D365-52AA-AF7C-DDF404315283")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IMediaFileReader
    {
        [DispId(1)]
        void OpenFile([In] [MarshalAs(UnmanagedType.BStr)] string Filename);

        [DispId(2)]
        void CloseFile();

        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMediaDatabase GetMediaDatabase();

        [DispId(6)]
        void SetPassword([In] [MarshalAs(UnmanagedType.BStr)] string Password);
    }
}
