/*
 * Builds and parses framed messages for the workstation keyboard link. A frame is a start byte 2,
 * a length byte, its bitwise inverse, a message id, the data bytes, and a one-byte table-driven
 * checksum over everything before it. The length byte counts the id, the data and the checksum.
 * Outgoing messages are built by appending to a fixed buffer and finished with CalcFrame; incoming
 * frames are checked by CheckKeyboardMessage and copied by CreateFromBuffer. In both cases offset
 * ends on the checksum slot, so DataPayloadLength, RawMessageLength and Checksum agree for built
 * and parsed messages.
 */
using System;
using System.Text;

namespace Britetec.VidosLite.Viewer
{
    /// <summary>
    /// This class represents a Intuilink workstation keyboard message
    /// </summary>
    public class IntuiKeyboardMsg
    {
        /// <summary>
        /// Requests use even ids and their replies the next odd id, which HasResponse and
        /// IsResponse rely on. Ids from 0x80 up fall outside both tests.
        /// </summary>
        public enum MsgType : byte
        {
            Undefined = 0x0,
            NoOperation = 0x20,
            NoOperationR = 0x21,

            SetKeyboardFlags = 0x22,
            SetKeyboardFlagsR = 0x23,

            // Queries the (embedded) unit for its firmware version string
            GetVersion = 0x40,
            // Answer with requested firmware version string
            GetVersionR = 0x41,
            // Queries the (embedded) unit for its current character set-selection bitmap
            GetCharacterSets = 0x42,
            // Answer with current character set-selection bitmap
            GetCharacterSetsR = 0x43,
            // Initialises (clears) the 240x64 pixel bitmap display
            ClearDisplay = 0x60,
            ClearDisplayR = 0x61,

            // Displays a (menu softkey) text out
            PrintSoftkey = 0x62,
            PrintSoftkeyR = 0x63,
            // Displays a (status scratch) text out
            PrintStatus = 0x64,
            PrintStatusR = 0x65,
            // Controls the state of the terminal beeper
            SetAlarm = 0x66,
            SetAlarmR = 0x67,
            // Used to place arbitrary blocks of data into the bitmap display content
            Draw = 0x68,
            DrawR = 0x69,
            // Used to paint the 240x64 pixel bitmap display from a client supplied buffer
            Bitmap = 0x6A,
            BitmapR = 0x6B,

            // Procedure report keyboard events
            KeyPress = 0x80,
            JoystickMovement = 0x82,
            TerminalModeEntered = 0x84,
            TerminalModeExited = 0x86,

            ExitTerminalMode = 0x88, // not a real message from the ls

            // Names used by the display drawing code for the display messages above
            DisplayClean = ClearDisplay,
            DisplayRenderText = PrintSoftkey,
            StatusDisplayRenderText = PrintStatus,
            DisplayRenderFilledRectangle = Draw,

        }
        
        const int MaxTextLenSoftkey = 21;
        const int MaxTextLenStatus = 20;
        /// <summary>
        /// The 255 bytes a length field can count, plus the three header bytes.
        /// </summary>
        const int MaxMsgLength = 258;
        const int HeaderOffset = 3;
        /// <summary>
        /// offset is the next free index while building; once a message is framed or parsed, it
        /// indexes the checksum byte.
        /// </summary>
        byte[] buffer = new byte[MaxMsgLength];
        int offset = HeaderOffset;

        /// <summary>
        /// Expects a frame already validated by CheckKeyboardMessage and copies its header, id,
        /// data and checksum. Example: a length byte of 3 copies 6 bytes and leaves offset at 5.
        /// </summary>
        private IntuiKeyboardMsg(byte[] rawData)
        {
            int msgLen = rawData[1] + HeaderOffset;
            Array.Copy(rawData, buffer, msgLen);
            offset = msgLen - 1; // skip channel control
        }

        /// <summary>
        /// Writes the id at index 3 and moves offset to 4, ready for data.
        /// </summary>
        public IntuiKeyboardMsg(MsgType msgType)
        {
            buffer[HeaderOffset] = (byte)msgType;
            ++offset;
        }
        
        /// <summary>
        /// create message object from received data buffer
        /// </summary>
        /// <param name="rawKbData"></param>
        /// <returns></returns>
        public static IntuiKeyboardMsg CreateFromBuffer(byte[] rawKbData)
        {
            if (!CheckKeyboardMessage(rawKbData))
                return null;

            return new IntuiKeyboardMsg(rawKbData);
        }

        /// <summary>
        /// Both Append overloads return this so calls can be chained, as in the handshake
        /// acknowledgement built with Append(0).
        /// </summary>
        public IntuiKeyboardMsg Append(byte value)
        {
            buffer[offset++] = value;
            return this;
        }
        public IntuiKeyboardMsg Append(byte[] src, int len)
        {
            Array.Copy(src, 0, buffer, offset, len);
            offset += len;
            return this;
        }

        /// <summary>
        /// Truncates the text to maxTextLen characters, logging the cut, then stores each char as
        /// its low 8 bits. Example: a 25-character status text keeps its first 20.
        /// </summary>
        private void AppendText(string text, int maxTextLen)
        {
            if (text.Length > maxTextLen)
            {
                string tmpText = text.Substring(0, maxTextLen);
                Console.WriteLine("cutting text from \"{0}\" to \"{1}\"", text, tmpText);
                text = tmpText;
            }

            for (int i = 0; i < text.Length; ++i)
            {
                buffer[offset++] = (byte)text[i];
            }
        }
        public IntuiKeyboardMsg AppendStatusDisplayText(string text)
        {
            AppendText(text, MaxTextLenStatus);
            return this;
        }

        public IntuiKeyboardMsg AppendSoftkeyDisplayText(string text)
        {
            AppendText(text, MaxTextLenSoftkey);
            return this;
        }

        /// <summary>
        /// Debug output for the keyboard messages
        /// </summary>
        /// <returns>string with the keyboard messages</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            MsgType msgId = (MsgType)buffer[HeaderOffset];
            switch (msgId)
            {
                case MsgType.PrintStatus: // data is text
                    // Prints buffer[6]/6 and buffer[7]/8 + 1; for example, bytes 12 and 16 print
                    // pos(2,3).
                    sb.AppendFormat("Type[{0}] pos({1},{2})", 
                        msgId, buffer[6] / 6, (buffer[7] / 8) + 1);
                    AppendText(sb);
                    break;
                case MsgType.PrintSoftkey: // data is text
                    sb.AppendFormat("Type[{0}] pos({1},{2})", 
                        msgId, (int)buffer[6], (int)buffer[7]);
                    break;
                case MsgType.JoystickMovement:
                    sb.AppendFormat("Type[JoystickMovement] ({0},{1},{2})",
                        GetDataByte(0), GetDataByte(1), GetDataByte(2));
                    break;
                case MsgType.KeyPress:
                    int keyCode = GetDataByte(0);
                    sb.Append("KeyPressed key=").Append(keyCode);

                    break;
                case MsgType.ClearDisplay:
                    // A first data byte of 0 is shown as Softkey; any other value as Status.
                    sb.AppendFormat("Type[ClearDisplay - {0}]", (GetDataByte(0) == 0) ? "Softkey" : "Status");
                    break;
                default:
                    sb.Append(string.Format("Type[{0}]", msgId));
                    break;
            }
            return sb.ToString();
        }

        /// <summary>
        /// Prints bytes from index 8 up to offset, so a parsed message stops before its checksum.
        /// </summary>
        private void AppendText(StringBuilder sb)
        {
            sb.Append("[");
            for (int i = HeaderOffset + 5; i < offset; ++i) sb.Append((char) buffer[i]);
            sb.Append("]");
        }

        public static string ToString(byte[] rawKbData)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < rawKbData.Length; i++)
            {
                sb.Append(string.Format("0x{0:X} ", rawKbData[i]));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Hex dump of at most noByte bytes, used by the validity check to keep logs short.
        /// </summary>
        public static string ToString(byte[] rawKbData, int noByte)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < rawKbData.Length && i < noByte; i++)
            {
                sb.Append(string.Format("0x{0:X} ", rawKbData[i]));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Fills in the header and checksum of a built message. Example: NoOperationR with one data
        /// byte leaves offset at 5, so DataPayloadLength is 2, the length byte is 3 and its inverse
        /// is 0xFC. The checksum over bytes 0..4 then lands at index 5. Run this after all appends,
        /// since the checksum is written wherever offset points.
        /// </summary>
        public void CalcFrame()
        {
            buffer[0] = 2; // STX
            byte messageLength = (byte)(DataPayloadLength + 1);
            buffer[1] = messageLength;
            buffer[2] = (byte)~messageLength;
            buffer[offset] = IntuiKeyboardMsg.CalculateCRC(buffer, offset);
        }
            
        public MsgType MessageId
        {
            get
            {
                return (MsgType) buffer[HeaderOffset];
            }
        }

        public bool HasResponse
        {
            get
            {
                int messageId = (int)MessageId;
                // Every even id up to 0x6B, including Undefined, expects a reply; for example,
                // PrintSoftkey 0x62 does and KeyPress 0x80 doesn't.
                return (messageId % 2) == 0 && messageId <= (int)MsgType.BitmapR;
            }
        }

        public bool IsResponse
        {
            get
            {
                int messageId = (int)MessageId;
                // Odd ids up to 0x6B are replies; for example, 0x63 answers 0x62.
                return (messageId % 2) == 1 && messageId <= (int)MsgType.BitmapR;
            }
        }

        public bool IsKeyboardEvent
        {
            get
            {
                return MessageId == MsgType.KeyPress || MessageId == MsgType.JoystickMovement ||
                    MessageId == MsgType.TerminalModeEntered || MessageId == MsgType.TerminalModeExited;
            }
        }

        public bool IsHandshake
        {
            get
            {
                return MessageId == MsgType.NoOperation;
            }
        }

        public bool IsNullKeyboardKey
        {
            get
            {
                // True for a key press whose key byte is 0.
                return (MessageId == MsgType.KeyPress) && (GetDataByte(0) == 0);
            }
        }

        public int DataPayloadLength
        {
            get
            {
                // Counts the id byte plus the data bytes, not the header; an id with one data byte
                // gives 2.
                return offset - HeaderOffset;
            }
        }

        public byte[] GetRawMessage
        {
            get
            {
                // Returns the internal 258-byte buffer itself, so only its first RawMessageLength
                // bytes belong to the frame.
                return buffer;
            }
        }

        public int RawMessageLength
        {
            get
            {
                // Covers the header, the payload and the checksum byte at offset.
                return offset + 1;  
            }
        }

        public byte GetDataByte(int index)
        {
            // Data starts right after the id, at buffer index 4; index 0 here is the first data
            // byte.
            return buffer[HeaderOffset + 1 + index];
        }

        public int Checksum
        {
            get
            {
                // Meaningful only after CalcFrame or for a parsed message.
                return buffer[offset];
            }
        }

        public bool IsEquivalent(IntuiKeyboardMsg msg)
        {
            if (msg == null || MessageId != msg.MessageId || DataPayloadLength != msg.DataPayloadLength)
                return false;

            // DataPayloadLength includes the id, so the loop covers exactly the data bytes; a
            // payload length of 3 compares data bytes 0 and 1. The checksum isn't compared.
            for (int index = 0; index < DataPayloadLength - 1; index++)
            {
                if (GetDataByte(index) != msg.GetDataByte(index))
                    return false;
            }
            return true;
        }

        private static readonly byte[] crcTable = new byte[] {
		    0x00, 0x25, 0x4A, 0x6F, 0x94, 0xB1, 0xDE, 0xFB, 0x0D, 0x28, 0x47, 0x62,
		    0x99, 0xBC, 0xD3, 0xF6, 0x1A, 0x3F, 0x50, 0x75, 0x8E, 0xAB, 0xC4, 0xE1,
		    0x17, 0x32, 0x5D, 0x78, 0x83, 0xA6, 0xC9, 0xEC, 0x34, 0x11, 0x7E, 0x5B,
		    0xA0, 0x85, 0xEA, 0xCF, 0x39, 0x1C, 0x73, 0x56, 0xAD, 0x88, 0xE7, 0xC2,
		    0x2E, 0x0B, 0x64, 0x41, 0xBA, 0x9F, 0xF0, 0xD5, 0x23, 0x06, 0x69, 0x4C,
		    0xB7, 0x92, 0xFD, 0xD8, 0x68, 0x4D, 0x22, 0x07, 0xFC, 0xD9, 0xB6, 0x93,
		    0x65, 0x40, 0x2F, 0x0A, 0xF1, 0xD4, 0xBB, 0x9E, 0x72, 0x57, 0x38, 0x1D,
		    0xE6, 0xC3, 0xAC, 0x89, 0x7F, 0x5A, 0x35, 0x10, 0xEB, 0xCE, 0xA1, 0x84,
		    0x5C, 0x79, 0x16, 0x33, 0xC8, 0xED, 0x82, 0xA7, 0x51, 0x74, 0x1B, 0x3E,
		    0xC5, 0xE0, 0x8F, 0xAA, 0x46, 0x63, 0x0C, 0x29, 0xD2, 0xF7, 0x98, 0xBD,
		    0x4B, 0x6E, 0x01, 0x24, 0xDF, 0xFA, 0x95, 0xB0, 0xD0, 0xF5, 0x9A, 0xBF,
		    0x44, 0x61, 0x0E, 0x2B, 0xDD, 0xF8, 0x97, 0xB2, 0x49, 0x6C, 0x03, 0x26,
		    0xCA, 0xEF, 0x80, 0xA5, 0x5E, 0x7B, 0x14, 0x31, 0xC7, 0xE2, 0x8D, 0xA8,
		    0x53, 0x76, 0x19, 0x3C, 0xE4, 0xC1, 0xAE, 0x8B, 0x70, 0x55, 0x3A, 0x1F,
		    0xE9, 0xCC, 0xA3, 0x86, 0x7D, 0x58, 0x37, 0x12, 0xFE, 0xDB, 0xB4, 0x91,
		    0x6A, 0x4F, 0x20, 0x05, 0xF3, 0xD6, 0xB9, 0x9C, 0x67, 0x42, 0x2D, 0x08,
		    0xB8, 0x9D, 0xF2, 0xD7, 0x2C, 0x09, 0x66, 0x43, 0xB5, 0x90, 0xFF, 0xDA,
		    0x21, 0x04, 0x6B, 0x4E, 0xA2, 0x87, 0xE8, 0xCD, 0x36, 0x13, 0x7C, 0x59,
		    0xAF, 0x8A, 0xE5, 0xC0, 0x3B, 0x1E, 0x71, 0x54, 0x8C, 0xA9, 0xC6, 0xE3,
		    0x18, 0x3D, 0x52, 0x77, 0x81, 0xA4, 0xCB, 0xEE, 0x15, 0x30, 0x5F, 0x7A,
		    0x96, 0xB3, 0xDC, 0xF9, 0x02, 0x27, 0x48, 0x6D, 0x9B, 0xBE, 0xD1, 0xF4,
		    0x0F, 0x2A, 0x45, 0x60
		};

        /// <summary>
        /// Starts from 0 and folds each of the first msgLength bytes into the running value by a
        /// table lookup; a msgLength of 0 returns 0.
        /// </summary>
        public static byte CalculateCRC(byte[] message, int msgLength)
        {
            byte crc = 0;
            int offs = 0;
           
            while (msgLength-- > 0)
            {
                crc = crcTable[crc ^ message[offs++]];
            }
            return crc;
        }

        // special messages
        private static readonly byte[] HandshakeMsg = new byte[] { 0x2, 3, 0xFC, (byte)MsgType.NoOperationR, 0, 0x20 };
        /// <summary>
        /// Complete prebuilt frames, sent as they are without CalcFrame. The handler writes
        /// ExitTerminalMode directly when its port is removed.
        /// </summary>
        public static byte[] NoOperationR
        {
            get
            {
                return IntuiKeyboardMsg.HandshakeMsg;
            }
        }
        private static readonly byte[] ExitTerminalModeMsg = new byte[] { 0x2, 2, 0xFD, (byte)MsgType.ExitTerminalMode, 0x9E };
        public static byte[] ExitTerminalMode
        {
            get
            {
                return IntuiKeyboardMsg.ExitTerminalModeMsg;
            }
        }
        
        /// <summary>
        /// Very simple method to check the message validity
        /// </summary>
        /// <param name="rawKbData">raw keyboard message</param>
        /// <returns>true if raw keyboard message is valid, false otherwise</returns>
        public static bool CheckKeyboardMessage(byte[] rawKbData)
        {
            // Rejects, in this order: fewer than 5 bytes, a start byte other than 2, an inverse
            // that doesn't match the length, a frame longer than the array, and a checksum
            // mismatch. Bytes after the frame are allowed, which lets the parser pass in its whole
            // buffer. Example: a length byte of 3 needs at least 6 bytes, with the checksum at
            // index 5 computed over indices 0..4.
            if (rawKbData.Length < 5)
            {
                Console.WriteLine("Keyboard message is too short ! Buffer: {0}", ToString(rawKbData, 30));
                return false;
            }
            if (rawKbData[0] != 2)
            {
                Console.WriteLine("Keyboard message has invalid start byte ! Buffer: {0}", ToString(rawKbData, 30));
                return false;
            }

            int msgLen = rawKbData[1];
            byte invMsgLen = rawKbData[2];
            if (invMsgLen != (byte)~msgLen)
            {
                Console.WriteLine("Keyboard message has invalid inverted inverted length ! Buffer: {0}", ToString(rawKbData, 30));
                return false;
            }

            msgLen += HeaderOffset;
            if (msgLen > rawKbData.Length)
            {
                Console.WriteLine("Keyboard message has invalid length field ! Buffer: {0}", ToString(rawKbData, 30));
                return false;
            }
            // crc calculation
            int msgCrcPosition = msgLen - 1;
            byte crcCalcValue = CalculateCRC(rawKbData, msgCrcPosition);

            if (crcCalcValue != rawKbData[msgCrcPosition])
            {
                Console.WriteLine("Keyboard message has invalid crc ! Buffer: {0}", ToString(rawKbData, 30));
                return false;
            }

            return true;
        }
    }
}
