/*
 * Tracks one remote client socket and the state of a message arriving over it. Received bytes go
 * into the shared Buffer, and each read's length is passed to CheckIfCompleted. That method adds
 * the length to FullDataLen and, for command 2, sets DataTransferCompleted once the parsed
 * Message.Size is exactly reached. Clear wipes Buffer and the counters so the next message is
 * counted from zero.
 */
using PluginInterface;
using System;
using System.Net;
using System.Net.Sockets;

namespace PriviNix
{
    public class FenritorClientConnection
    {
        private int _fullDataLen;
        private int _dataOffset;
        private int _packetSize;

        public Message BufferMessage;
        public byte[] Buffer;

        public byte[] RawData;

        public FenritorClientConnection()
        {
            //trzymamy od razu pojemny bufor, trochę pamięci mniej alokujemy
            Buffer = new byte[512];
            RawData = new byte[512];
        }
        public Socket Socket { get; set; }
        public bool IsLogined { get; set; }
        public string LoginName { get; set; }
        public string ConnectionName
        {
            get
            {
                return Socket.RemoteEndPoint.ToString();
            }
        }

        public EndPoint Address
        {
            get
            {
                return Socket.RemoteEndPoint;
            }
        }

        public string ClientName
        {
            get
            {
                // Returns the name of the local machine running this code, not the name of the
                // remote peer.
                return Environment.MachineName;
            }
        }

        public Message ClientMessage
        {
            get
            {
                // Buffer gets 512 bytes in the constructor, so null comes back only if the public
                // field is replaced by an empty array.
                if (Buffer.Length > 0)
                {
                    return Message.GetMessage(Buffer);
                }
                return null;
            }
        }

        public bool DataTransferCompleted { get; set; }

        public int DataOffset
        {
            get
            {
                return _dataOffset;
            }

            set
            {
                _dataOffset = value;
            }
        }

        public int PacketSize
        {
            get
            {
                return _packetSize;
            }

            set
            {
                _packetSize = value;
            }
        }

        public int FullDataLen
        {
            get
            {
                return _fullDataLen;
            }

            set
            {
                _fullDataLen = value;
            }
        }

        public uint RemainingData
        {
            get
            {
                // This is the number of bytes between the read position and the total received. If
                // DataOffset exceeds FullDataLen, the negative difference wraps to a large
                // unsigned value.
                return (uint)(_fullDataLen - DataOffset);
            }
        }

        /// <summary>
        /// Zamyka połaczenie oraz zwalnia zasoby
        /// </summary>
        public void Kill()
        {
            Socket.Close();
        }

        public void CheckIfCompleted(int dataLen)
        {
            // Buffer is parsed again on every call, before the new chunk's length is added.
            Message message = Message.GetMessage(Buffer);
            FullDataLen += dataLen;

            // Example: Size 1024 with reads of 512 and 512 gives FullDataLen 1024, so a command-2
            // transfer is complete. A total of 1100 passes this check but not the equality below,
            // so the flag stays false.
            if (message.Size <= FullDataLen)
            {
                switch (message.Command)
                {
                    // Command 0 and any command not listed leave DataTransferCompleted unchanged.
                    case 0:
                        break;

                    case 2:
                        if (message.Size == FullDataLen)
                        {
                            DataTransferCompleted = true;
                        }

                        break;
                }
            }
        }

        public void Clear()
        {
            Array.Clear(Buffer, 0, Buffer.Length);
            // DataTransferCompleted, RawData and the login fields keep their values across Clear.
            FullDataLen = 0;
            PacketSize = 0;
            DataOffset = 0;
        }
    }
}
