using System.Runtime.InteropServices;

namespace stdole
{
    /// <summary>
    /// The OLE Automation picture interface (stdole). EvleDex only passes it on, so no member is declared.
    /// </summary>
    [ComImport]
    [Guid("7BF80981-BF32-101A-8BBB-00AA00300CAB")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IPictureDisp
    {
    }
}
