using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// No DisplayLayoutClass is in the sources, so it has no CoClass attribute.
    /// Its Guid is that of IDisplayLayout, which is made from the name.
    /// </summary>
    [ComImport]
    [Guid("2ECB967C-5E66-538A-961B-7EDF7FF212B2")]
    public interface DisplayLayout : IDisplayLayout
    {
    }
}
