/*
 * Holds five delay measurements for video and VCD frames, each starting at TimeSpan.Zero, with no
 * logic of its own.
 */
using System;

namespace Britetec
{
    public class FrameTimingInfo
    {
        public TimeSpan VideoFrameTotalDelay = TimeSpan.Zero;
        public TimeSpan VideoFrameInternalDelay = TimeSpan.Zero;
        public TimeSpan VcdFrameTotalDelay = TimeSpan.Zero;
        public TimeSpan VcdFrameInternalDelay = TimeSpan.Zero;
        public TimeSpan RelativeVcdFrameDelay = TimeSpan.Zero;
    }
}
