using System;
using System.Text;

namespace Britetec.VidosLite.Viewer
{
    /// <summary>
    /// Collects serial bytes and cuts them into framed messages: STX, length, inverted length,
    /// payload, checksum.
    /// </summary>
    public class KeyboardMsgParser
    {
        private byte[] buffer;
        private int inBufferUsed = 0;
        private const int initialBufferSize = 8192;

        public string Id
        {
            get;set;
        }

        public KeyboardMsgParser(int sz)
        {
            Id = "Workstation";
            buffer = new byte[sz];
        }

        public KeyboardMsgParser()
            : this(initialBufferSize)
        {
        }

        /// <summary>
        /// Grows the buffer and keeps the existing contents; it never shrinks.
        /// </summary>
        private void IncreaseBuffer(int incSize)
        {
            byte[] tmpBuf = new byte[buffer.Length + incSize];
            Array.Copy(buffer, tmpBuf, buffer.Length);
            buffer = tmpBuf;
        }

        // adds new data to the keyboard messages buffer
        public void AddNewData(byte[] newData)
        {
            if (newData == null || newData.Length == 0)
                return;

            if (newData.Length + inBufferUsed > buffer.Length)
            {
                // Grows by twice the incoming size, which always covers the overflow.
                IncreaseBuffer(newData.Length * 2);
            }

            Array.Copy(newData, 0, buffer, inBufferUsed, newData.Length);

            inBufferUsed += newData.Length;
        }

        // returns the next full keyboard message, returns null if current buffer does not hold a full message
        public IntuiKeyboardMsg GetNextMessage()
        {
            // length field plus header (start byte, length, inverted length)
            int msgLength = buffer[1] + 3;
            // Needs the full frame; byte 1 counts the type, data and checksum, so 3 header bytes
            // are added.
            if (inBufferUsed < msgLength)
            {
                return null;
            }
            // create message from received data
            IntuiKeyboardMsg msg = IntuiKeyboardMsg.CreateFromBuffer(buffer);
            if (msg == null)
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < inBufferUsed; i++)
                {
                    sb.Append(string.Format("0x{0:X} ", buffer[i]));
                }

                Console.WriteLine("Invalid keyboard message for {0} data: {1}", Id, sb.ToString());

                // erase whole buffer on error case
                inBufferUsed = 0;
                return null;
            }

            // data used for the message is not needed any more
            if (inBufferUsed == msgLength)
            {
                // fast path if there is no more data in buffer
                inBufferUsed = 0;
            }
            else
            {
                // Leftover bytes from the next frame move to the front so index 0 is again a frame
                // start.
                inBufferUsed -= msgLength;
                // move rest of the data to start of buffer
                Array.Copy(buffer, msgLength, buffer, 0, inBufferUsed);
            }

            return msg;
        }
    }
}
