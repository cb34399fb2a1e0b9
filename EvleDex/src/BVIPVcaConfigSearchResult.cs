using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// No BVIPVcaConfigSearchResultClass is in the sources, so it has no CoClass attribute.
    /// Its Guid is that of ISearchResult, which is made from the name.
    /// </summary>
    [ComImport]
    [Guid("F79914A7-7AAE-5FD2-AC63-783236E66BC2")]
    public interface BVIPVcaConfigSearchResult : ISearchResult, _ISearchResultEvents_Event
    {
    }
}
