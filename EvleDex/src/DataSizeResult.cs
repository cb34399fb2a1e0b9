using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// No DataSizeResultClass is in the sources, so it has no CoClass attribute.
    /// Its Guid is that of IDataSizeResult, which is made from the name.
    /// </summary>
    [ComImport]
    [Guid("EC62B8D8-7C5B-548D-B2F7-D2CDCC1E3EC6")]
    public interface DataSizeResult : IDataSizeResult, _IDataSizeResultEvents_Event
    {
    }
}
