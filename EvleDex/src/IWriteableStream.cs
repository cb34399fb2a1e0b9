/*
 * IUnknown-only COM interface, with no IDispatch, for writing bytes to a stream and replacing
 * bytes at a position.
 */
using System;
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("BEC81332-35C6-4378-8047-17EE9F3DC8E4")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IWriteableStream
    {
        /// <summary>
        /// ref Byte passes the address of the first byte, so callers pass ref buffer[0] with
        /// BufferSize as the count.
        /// </summary>
        Int32 Write([In]ref Byte pBuffer, [In]Int32 BufferSize);
    
        Int32 Replace([In]Int32 Position, [In]ref Byte pBuffer, [In]Int32 BufferSize); 
    }
}
