/*
 * COM dual interface for a video output: its name, the display layouts it supports, its output
 * channels, and a get and set pair for its display configuration.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace EvleDex
{
    [ComImport]
    [Guid("35D561D7-AFEE-49EF-AFB6-30F0DFA5D290")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IVideoOutput
    {
        [DispId(1)]
        string Name { get; }

        [DispId(2)]
        IDisplayLayout[] SupportedLayouts { get; }

        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDisplayConfiguration GetDisplayConfiguration();
        /// <summary>
        /// The configuration is passed in as a COM interface pointer.
        /// </summary>
        [DispId(4)]
        void SetDisplayConfiguration([MarshalAs(UnmanagedType.Interface), In] IDisplayConfiguration pDisplayConfiguration);

        [DispId(5)]
        IVideoOutputChannels Channels { get; }
    }
}
