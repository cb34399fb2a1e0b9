/*
 * Holds one device's reply to an auto-detect scan. Unmarshal fills the private fields from an
 * IRcpInputStream in a fixed wire order, and the properties and Get helpers then expose them. The
 * six hw bytes form a MAC address, which GetMacAddress returns as a fresh array. The three uint
 * address fields become IPAddress objects in GetIpAddress, GetSubnetMask and GetGatewayAddress.
 * Each property is a plain virtual get/set over its field, so values can also be set by hand
 * without a stream.
 */
using System;
using System.Net;
using MivoTra.VideoSystems.RcppNet.Abstractions;

namespace MivoTra.VideoSystems.RcppNet.Wrapper
{
    public class AutoDetectResponseStruct : IAutoDetectResponse
    {
        /// <summary>
        /// The fields are declared in the order Unmarshal reads them; each uint field takes four
        /// bytes on the stream and each byte field takes one.
        /// </summary>
        private UInt32 m_magic;
        private UInt32 m_seq;
        /// <summary>
        /// hw1 to hw6 are the MAC bytes in stream order, and GetMacAddress puts hw1 at index 0.
        /// </summary>
        private byte m_hw1;
        private byte m_hw2;
        private byte m_hw3;
        private byte m_hw4;
        private byte m_hw5;
        private byte m_hw6;
        private byte m_version;
        private byte m_hardwareType;
        /// <summary>
        /// ip, subnet and gateway keep the uint exactly as the stream's readUInt returned it, with
        /// no reordering here.
        /// </summary>
        private UInt32 m_ip;
        private UInt32 m_subnet;
        private UInt32 m_gateway;
        private byte m_flavor;
        private byte m_connections;
        private byte m_reserved1;
        private byte m_reserved2;


        public virtual UInt32 magic
        {
            get
            {
                return m_magic;
            }

            set
            {
                m_magic = value;
            }
        }

        public virtual UInt32 seq
        {
            get
            {
                return m_seq;
            }

            set
            {
                m_seq = value;
            }
        }

        public virtual byte hw1
        {
            get
            {
                return m_hw1;
            }

            set
            {
                m_hw1 = value;
            }
        }

        public virtual byte hw2
        {
            get
            {
                return m_hw2;
            }

            set
            {
                m_hw2 = value;
            }
        }

        public virtual byte hw3
        {
            get
            {
                return m_hw3;
            }

            set
            {
                m_hw3 = value;
            }
        }

        public virtual byte hw4
        {
            get
            {
                return m_hw4;
            }

            set
            {
                m_hw4 = value;
            }
        }

        public virtual byte hw5
        {
            get
            {
                return m_hw5;
            }

            set
            {
                m_hw5 = value;
            }
        }

        public virtual byte hw6
        {
            get
            {
                return m_hw6;
            }

            set
            {
                m_hw6 = value;
            }
        }

        public virtual byte version
        {
            get
            {
                return m_version;
            }

            set
            {
                m_version = value;
            }
        }

        public virtual byte hardwareType
        {
            get
            {
                return m_hardwareType;
            }

            set
            {
                m_hardwareType = value;
            }
        }

        public virtual UInt32 ip
        {
            get
            {
                return m_ip;
            }

            set
            {
                m_ip = value;
            }
        }

        public virtual UInt32 subnet
        {
            get
            {
                return m_subnet;
            }

            set
            {
                m_subnet = value;
            }
        }

        public virtual UInt32 gateway
        {
            get
            {
                return m_gateway;
            }

            set
            {
                m_gateway = value;
            }
        }

        public virtual byte flavor
        {
            get
            {
                return m_flavor;
            }

            set
            {
                m_flavor = value;
            }
        }

        public virtual byte connections
        {
            get
            {
                return m_connections;
            }

            set
            {
                m_connections = value;
            }
        }

        public virtual byte reserved1
        {
            get
            {
                return m_reserved1;
            }

            set
            {
                m_reserved1 = value;
            }
        }

        public virtual byte reserved2
        {
            get
            {
                return m_reserved2;
            }

            set
            {
                m_reserved2 = value;
            }
        }
        /// <summary>
        /// Builds a new six-byte array on every call, so a caller changing the array does not
        /// change the stored bytes.
        /// </summary>
        public virtual byte[] GetMacAddress()
        {
            byte[] macAddress = new byte[6];

            macAddress[0] = m_hw1;
            macAddress[1] = m_hw2;
            macAddress[2] = m_hw3;
            macAddress[3] = m_hw4;
            macAddress[4] = m_hw5;
            macAddress[5] = m_hw6;

            return macAddress;
        }

        /// <summary>
        /// IPAddress's Int64 constructor takes the first octet from the value's lowest byte, so the
        /// dotted text depends on how the uint in m_ip was built; the subnet and gateway helpers
        /// below convert the same way.
        /// </summary>
        public virtual IPAddress GetIpAddress()
        {
            return new IPAddress(m_ip);
        }

        public virtual IPAddress GetSubnetMask()
        {
            return new IPAddress(m_subnet);
        }

        public virtual IPAddress GetGatewayAddress()
        {
            return new IPAddress(m_gateway);
        }

        /// <summary>
        /// From an RcpInputStream this reads 32 bytes in total: 4 magic, 4 seq, 6 MAC, 1 version, 1
        /// hardware type, 4 each for ip, subnet and gateway, then four single bytes. The read order
        /// is the wire layout, so moving any line shifts every later field. A stream that ends
        /// early throws EndOfStreamException from the read that runs short, and the fields read
        /// before it stay overwritten.
        /// </summary>
        public virtual void Unmarshal(IRcpInputStream stream)
        {
            m_magic = stream.readUInt();
            m_seq = stream.readUInt();
            m_hw1 = stream.readOctet();
            m_hw2 = stream.readOctet();
            m_hw3 = stream.readOctet();
            m_hw4 = stream.readOctet();
            m_hw5 = stream.readOctet();
            m_hw6 = stream.readOctet();
            m_version = stream.readOctet();
            m_hardwareType = stream.readOctet();
            // readUInt on RcpInputStream is big-endian, so stream bytes 1, 2, 3, 4 are stored as
            // 0x01020304.
            m_ip = stream.readUInt();
            m_subnet = stream.readUInt();
            m_gateway = stream.readUInt();
            m_flavor = stream.readOctet();
            m_connections = stream.readOctet();
            m_reserved1 = stream.readOctet();
            m_reserved2 = stream.readOctet();
        }
    }
}
