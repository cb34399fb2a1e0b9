using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// Its Guid is that of IDiagnosticLog, which is made from the name.
    /// </summary>
    [ComImport]
    [Guid("D5EA54EB-AD06-5201-8146-E0891E62C634")]
    [CoClass(typeof(DiagnosticLogClass))]
    public interface DiagnosticLog : IDiagnosticLog
    {
    }
}
