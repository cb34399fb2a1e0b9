using System.Runtime.InteropServices;

namespace stdole
{
    /// <summary>
    /// The OLE Automation font interface (stdole). EvleDex only passes it on, so no member is declared.
    /// </summary>
    [ComImport]
    [Guid("BEF6E003-A874-101A-8BBA-00AA00300CAB")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IFontDisp
    {
    }
}
