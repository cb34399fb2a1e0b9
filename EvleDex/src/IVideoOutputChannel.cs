/*
 * COM dual interface for one output channel, which can be connected to a video source and
 * disconnected again.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace EvleDex
{
    [ComImport]
    [Guid("2EE2F71F-69E8-4B3A-8FE8-4F0773049A07")]
    [DefaultMemberAttribute("Name")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IVideoOutputChannel
    {
        /// <summary>
        /// DispId 0 together with DefaultMember makes Name the default property.
        /// </summary>
        [DispId(0)]
        string Name { get; }

        [DispId(1)]
        short Index { get; }

        [DispId(2)]
        bool IsDecoder { get; }

        [DispId(3)]
        IMediaSession MediaSession { get; }

        /// <summary>
        /// The source is passed as a raw IUnknown pointer, so any COM object can be given here,
        /// together with audio channel flags.
        /// </summary>
        [DispId(4)]
        void ConnectTo([In, MarshalAs(UnmanagedType.IUnknown)]Object pVideoSource, [In]AudioChannelFlags Flags);
        [DispId(5)]
        void Disconnect();
    }
}
