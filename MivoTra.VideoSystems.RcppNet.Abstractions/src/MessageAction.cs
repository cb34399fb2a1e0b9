/*
 * Action byte values of an RCP message header, seen typed through IRcpHeader.Action.
 */
namespace MivoTra.VideoSystems.RcppNet.Abstractions
{
    public enum MessageAction : byte
    {
        Request = 0x00, // RCP_ACTION_REQUEST
        Reply = 0x01, // RCP_ACTION_REPLY
        Message = 0x02, // RCP_ACTION_MESSAGE
        Error = 0x03, // RCP_ACTION_ERROR
        Extension = 0x80, // RCP_ACTION_EXTENSION
        ValueTable = 0x40, // RCP_ACTION_VALUE_TABLE
        /// <summary>
        /// ANDing with 0xfc clears the low two bits that hold Request through Error, for example
        /// 0x41 &amp; 0xfc = 0x40 = ValueTable.
        /// </summary>
        ValueTableMask = 0xfc, // RCP_ACTION_VALUE_TABLE_MASK
        ClientError = 0xff // RCP_ACTION_CLIENT_ERROR
    }
}
