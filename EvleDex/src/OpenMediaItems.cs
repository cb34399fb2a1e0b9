/*
 * new OpenMediaItems() creates an OpenMediaItemsClass reached only through IOpenMediaItems.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("65D53395-636C-417B-952C-ECAAE56F9411")]
    [CoClass(typeof(OpenMediaItemsClass))]
    public interface OpenMediaItems : IOpenMediaItems
    {
    }
}
