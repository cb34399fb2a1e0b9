/*
 * Merges IOpenDatastreamSession and its event interface; constructing it with new instantiates
 * OpenDatastreamSessionClass.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("7E23CF92-FB97-43EB-9F0F-07296CE5D5BD")]
    [CoClass(typeof(OpenDatastreamSessionClass))]
    public interface OpenDatastreamSession : IOpenDatastreamSession, _IOpenDatastreamSessionEvents_Event
    {
    }
}
