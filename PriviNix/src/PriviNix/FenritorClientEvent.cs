/*
 * Wraps a client connection as event arguments. The implicit conversion lets a
 * FenritorClientConnection be passed wherever this event type is expected.
 */
using System;
using System.Net.Sockets;

namespace PriviNix
{
    public class FenritorClientEvent : EventArgs
    {
        public FenritorClientConnection Client { get; set; }

        public FenritorClientEvent(FenritorClientConnection client)
        {
            this.Client = client;
        }

        public static implicit operator FenritorClientEvent(FenritorClientConnection client)
        {
            return new FenritorClientEvent(client);
        }
    }
}
