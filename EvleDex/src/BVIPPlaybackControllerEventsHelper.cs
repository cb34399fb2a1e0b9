/*
 * Declares a COM interface that `new` turns into BVIPPlaybackControllerEventsHelperClass, exposing
 * IBVIPPlaybackControllerEventsHelper only.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("3F658065-9822-4AE3-A45C-BA7D3F875CE0")]
    [CoClass(typeof(BVIPPlaybackControllerEventsHelperClass))]
    public interface BVIPPlaybackControllerEventsHelper : IBVIPPlaybackControllerEventsHelper
    {
    }
}
