/*
 * Declares plain enums only, with no logic: a two-value byte order selector in Britetec.VidosLite
 * and, in its nested Viewer namespace, PTZ keyboard events and generic user interaction requests.
 */
namespace Britetec.VidosLite
{
    using System.Windows.Forms;

    /// <summary>
    /// LittleEndian is 0, so a default-initialized ByteOrderVL reads as little-endian.
    /// </summary>
    public enum ByteOrderVL
    {
        LittleEndian = 0,
        BigEndian = 1
    }

    namespace Viewer
    {
        public enum PTZKeyboardEventEnum
        {
            Cancel,
            Ok,
            NextControl,
            PreviousControl,
            NextCategory,
            PreviousCategory
        }

        /// <summary>
        /// No explicit values are given, so None is 0 and each later member counts up by one;
        /// reordering members changes their numbers.
        /// </summary>
        public enum UserInteractionRequestEnum
        {
            None,
            Trigger,
            Begin,
            End,
            Up,
            Down,
            Left,
            Right,
            Next,
            Previous,
            NextCategory,
            PreviousCategory,
            NextControl,
            PreviousControl,
            Pause,
            Continue,
            Clear,
            ResetToDefaults,
            Save,
            Load,
            Accept,
            Remove
        }
    }
}
