/*
 * Holds the fields of one RCP message header in a mutable object. The typed constructor stores
 * action as a byte and status as an int, and the Status and Action properties cast them back to
 * their enums. The raw and typed views therefore read the same storage, and setting the raw value
 * changes the typed one.
 */
using System;
using MivoTra.VideoSystems.RcppNet.Abstractions;

namespace MivoTra.VideoSystems.RcppNet.Wrapper
{
    public class RcpHeader : IRcpHeader
    {
        private OpCode m_opCode;
        private byte m_action;
        private int m_transactionId;
        private ushort m_clientId;
        private ushort m_num;
        private UInt32 m_sessionId;
        private int m_status;

        /// <summary>
        /// action is stored through a byte cast and status through an int cast; the Action and
        /// Status properties undo these casts.
        /// </summary>
        public RcpHeader(OpCode opCode, MessageAction action, MessageStatus status, int transactionId,
                         UInt16 clientID, UInt16 numericDesc, UInt32 sessionID)
        {
            m_opCode = opCode;
            m_action = (byte)action;
            m_transactionId = transactionId;
            m_clientId = clientID;
            m_num = numericDesc;
            m_sessionId = sessionID;
            m_status = (int)status;
        }

        /// <summary>
        /// Every field starts at zero, so Status and Action read as the enum value 0.
        /// </summary>
        public RcpHeader()
        {
            m_opCode = default(OpCode);
            m_action = 0;
            m_transactionId = 0;
            m_clientId = 0;
            m_num = 0;
            m_sessionId = 0;
            m_status = 0;
        }
        public virtual OpCode opCode
        {
            get
            {
                return m_opCode; 
            }
            set
            {
                m_opCode = value;
            }
        }

        /// <summary>
        /// This is the raw byte behind Action, and setting it changes what Action returns.
        /// </summary>
        public virtual byte action
        {
            get
            {
                return m_action;
            }
            set
            {
                m_action = value;
            }
        }

        public virtual int transactionId
        {
            get
            {
                return m_transactionId;
            }
            set
            {
                m_transactionId = value;
            }
        }

        public virtual UInt16 clientId
        {
            get
            {
                return m_clientId;
            }
            set
            {
                m_clientId = value;
            }
        }
        public virtual UInt16 NumericDescriptor
        {
            get
            {
                return m_num;
            }
            set
            {
                m_num = value;
            }
        }

        /// <summary>
        /// The same value as NumericDescriptor, under the name the interface uses.
        /// </summary>
        public virtual UInt16 num
        {
            get
            {
                return NumericDescriptor;
            }
            set
            {
                NumericDescriptor = value;
            }
        }

        public virtual UInt32 sessionId
        {
            get
            {
                return m_sessionId;
            }
            set
            {
                m_sessionId = value;
            }
        }

        /// <summary>
        /// This is the raw int behind Status. Any int can be stored, and Status casts it even when
        /// no MessageStatus member has that value.
        /// </summary>
        public virtual int status
        {
            get
            {
                return m_status;
            }
            set
            {
                m_status = value;
            }
        }
        public virtual MessageStatus Status
        {
            get
            {
                return (MessageStatus)m_status;
            }
        }
        public virtual MessageAction Action
        {
            get
            {
                return (MessageAction)m_action;
            }
        }
    }
}
