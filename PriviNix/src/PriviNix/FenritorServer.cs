/*
 * Runs a TCP server that accepts client sockets, keeps them in a shared connection list, reads
 * each client's data asynchronously and turns complete reads into login and job events.
 * StartServer opens the listener and starts a background accept loop, and each accepted socket
 * then feeds itself through repeated ReadCallBack calls. Every change to the connection list
 * happens under a lock on that list, because the accept and receive callbacks run on pool threads.
 * SendAnswer and SendAll write replies, and StopServer sends each client a close message before
 * clearing the list and stopping the listener.
 */
using KernelModel.PluginInterface;
using PluginInterface;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace PriviNix
{
    public class FenritorServer
    {
        public delegate void NewClientConnected(object sender, FenritorClientEvent client);
        public delegate void NewClientLogins(object sender, FenritorClientEvent answer);
        public delegate void NewJobReceived(object sender, FenritorClientEvent args);

        private readonly TcpListener _listener;
        /// <summary>
        /// Static, so every server instance in the process shares this one signal between its
        /// accept loop and its accept callbacks.
        /// </summary>
        private static readonly ManualResetEvent AllDone = new ManualResetEvent(false);

        private SocketError _error = SocketError.Success;

        private IList<FenritorClientConnection> _connections = new List<FenritorClientConnection>();

        public FenritorServer(IPAddress address, int port, CancellationToken token)
        {
            // The address is turned back into a string and resolved through DNS, and only the
            // first resolved address is bound.
            _listener = new TcpListener(Dns.GetHostAddresses(address.ToString())[0], port);
            CancellationToken = token;
        }

        public IList<FenritorClientConnection> Connections
        {
            get
            {
                return _connections;
            }

            set
            {
                if (_connections != value)
                {
                    _connections = value;
                }
            }
        }

        public SocketError Error
        {
            get
            {
                return _error;
            }

            set
            {
                if (_error != value)
                {
                    _error = value;
                }
            }
        }

        public Timer ServerTimer { get; set; }

        public CancellationToken CancellationToken { get; set; }

        public TcpListener Listener
        {
            get
            {
                return _listener;
            }
        }

        public event NewJobReceived OnNewJobReceived;

        public event NewClientConnected OnNewClientConnected;

        public event NewClientLogins OnNewClientLogins;

        /// <summary>
        /// Each raiser copies the event into a local first, so a handler that unsubscribes between
        /// the null check and the call cannot cause a null invocation.
        /// </summary>
        protected virtual void OnNewClientLoginsAccepted(FenritorClientEvent args)
        {
            NewClientLogins handler = OnNewClientLogins;
            handler?.Invoke(this, args);
        }
        protected virtual void OnClientConnected(FenritorClientEvent args)
        {
            NewClientConnected handler = OnNewClientConnected;
            handler?.Invoke(this, args);
        }

        protected virtual void OnJobReceived(FenritorClientEvent args)
        {
            NewJobReceived handler = OnNewJobReceived;
            handler?.Invoke(this, args);
        }

        /// <summary>
        /// Uruchamia wątek, który w pętli nasłuchuje nowe połączenai przychodzące z aplikacji klienckich;
        /// błąd otwarcia gniazda (np. zajęty port) trafia do wywołującego
        /// </summary>
        public void StartServer()
        {
            try
            {
                // The backlog allows up to 100 pending connections to queue before they are
                // accepted.
                Listener.Start(100);
                // The token is checked only before the task starts, and Start itself never looks
                // at it again.
                Task.Factory.StartNew(Start, CancellationToken);
            }
            catch (AggregateException)
            {
            }
        }

        public void StopServer(IKernel kernel, string sentinel, string name)
        {
            // Holding the list lock keeps the accept and receive callbacks from adding or removing
            // entries while the loop walks it by index.
            lock (Connections)
            {
                for (int i = 0; i < Connections.Count; i++)
                {
                    //wysyłamy wiadomość close z kodem powodu zamknięcia połaczenia - dwa, a następnie zamykamy gniazdo
                    try
                    {
                        Message tmp = new Message() { Command = 3, Param1 = 2, Param2 = 0 };
                        Connections[i].Socket.Send(tmp.GetStream(), tmp.GetStream().Length, SocketFlags.None);
                        Connections[i].Socket.Shutdown(SocketShutdown.Both);
                    }
                    catch (Exception e)
                    {
                        // A failure is only logged at Debug level, so the remaining connections
                        // still get their close message.
                        kernel.OnLogEvent(sentinel, name, 
                            string.Format("Socket close error with '{0}'", e.Message), EventType.Debug);
                    }
                }

                Connections.Clear();
            }
            // After the listener stops, the pending accept completes with an error and the accept
            // loop's next BeginAcceptTcpClient throws, which ends the loop.
            Listener.Stop();
        }

        public void SendAnswer(FenritorClientConnection clientConnection, int command, int param1, int param2, string info, string data)
        {
            Message message = new Message();
            message.Set(command, param1, param2, info, data);

            SendAll(clientConnection, message.GetStream());
        }

        /// <summary>
        /// Sends only while the socket reports itself connected. A SocketException drops the
        /// connection and keeps its error code in Error, while any other exception reaches the
        /// caller.
        /// </summary>
        public void SendAll(FenritorClientConnection connection, byte[] buffer)
        {
            if (connection.Socket.Connected)
            {
                try
                {
                    connection.Socket.Send(buffer, buffer.Length, SocketFlags.None);
                }
                catch (SocketException e)
                {
                    lock (Connections) Connections.Remove(connection);
                    Error = e.SocketErrorCode;
                    Trace.WriteLine(e.Message);
                }
            }
        }

        private void Start()
        {
            try
            {
                // The loop never exits on its own. It ends only when an exception escapes, for
                // example once the listener has been stopped.
                while (true)
                {
                    AllDone.Reset();
                    Listener.BeginAcceptTcpClient(AcceptTcpClient, Listener);
                    AllDone.WaitOne();
                }
            }
            // its okay to do this
            catch (Exception)
            {
            }
        }

        private void AcceptTcpClient(IAsyncResult ar)
        {
            // Signalling first lets the accept loop post the next accept while this connection is
            // still being set up.
            AllDone.Set();
            TcpListener listener = (ar.AsyncState as TcpListener);

            FenritorClientConnection connection = new FenritorClientConnection();
            connection.IsLogined = false;

            try
            {
                connection.Socket = listener.Server.EndAccept(ar);
            }
            catch (Exception)
            {
                return;
            }

            // The list insert runs on a separate task, so it can land after the first receive
            // below has already started.
            Task.Factory.StartNew(
               delegate
               {
                   lock (Connections) Connections.Add(connection);
               });

            if (connection.Socket != null)
            {
                // The connection object is passed as the async state, which is how ReadCallBack
                // finds its buffer and socket.
                connection.Socket.BeginReceive(connection.Buffer, 0, connection.Buffer.Length, SocketFlags.None, ReadCallBack, connection);
                Listener.Server.BeginAccept(AcceptTcpClient, Listener);
            }
        }

        private void ReadCallBack(IAsyncResult ar)
        {
            bool proceed = false;
            FenritorClientConnection data = (FenritorClientConnection)ar.AsyncState;

            // A peer that has closed is detected before EndReceive, and it is removed without
            // raising any event.
            if (!IsSocketConnected(data.Socket))
            {
                data.Kill();
                lock (Connections) Connections.Remove(data);
                return;
            }

            try
            {
                int dataLen = data.Socket.EndReceive(ar);

                if (dataLen == 0)
                {
                    // A zero-byte read does not advance DataOffset. The buffer only grows if more
                    // bytes are waiting than it can hold, and then the next receive asks for
                    // exactly the waiting count.
                    if (data.Socket.Available > data.Buffer.Length)
                    {
                        Array.Resize(ref data.Buffer, data.Socket.Available + dataLen);
                    }

                    data.Socket.BeginReceive(data.Buffer, 0, data.Socket.Available, SocketFlags.None, ReadCallBack, data);

                    return;
                }
                else
                {
                    // DataOffset accumulates across reads until a full batch is handled, and the
                    // next receive writes at that offset.
                    data.DataOffset += dataLen;
                }

                if (data.Socket.Available == 0)
                {
                    proceed = true;
                }
                else 
                {
                    // With dataLen 100, Available 400 and RawData of 256, the 500 needed bytes
                    // reach 256, so RawData grows to 256 + 100 + 400 = 756.
                    if (data.Socket.Available + dataLen >= data.RawData.Length)
                    {
                        Array.Resize(ref data.RawData, (data.RawData.Length + dataLen + data.Socket.Available));
                    }
                
                    // Only the bytes of this read are copied, always to the start of RawData.
                    Array.Copy(data.Buffer, data.RawData, dataLen);
                }
                
                // jesli nie ma wiecej danych w buforze i przyszly dane to przetwarzamy je
                if (proceed && dataLen > 0 && data.Socket.Available == 0)
                {
                    // Dispatch depends on ClientMessage being present. Without it the method
                    // returns before posting another receive.
                    if (data.ClientMessage == null)
                    {
                        return;
                    }

                    switch (data.ClientMessage.Command)
                    {
                        case 0:
                            // Login handlers run first, and the connected event is raised only if
                            // IsLogined is true once they return.
                            OnNewClientLoginsAccepted(data);
                            if (data.IsLogined)
                            {
                                OnClientConnected(data);
                            }

                            Array.Clear(data.Buffer, 0, data.Buffer.Length);
                            break;

                        case 2:
                            OnJobReceived(data);
                            Array.Clear(data.Buffer, 0, data.Buffer.Length);
                            // After a job, the receive buffer is shrunk back to 512 bytes.
                            Array.Resize(ref data.Buffer, 512);
                            break;
                    }
                    
                    // Commands other than 0 and 2 raise no event, but they still reset the offset,
                    // so the next batch starts at the beginning of the buffer.
                    data.DataOffset = 0;
                }

                // w przypadku, kiedy bufor nie mieści kolejnej porcji danych
                if (data.Buffer.Length <= data.Socket.Available + data.DataOffset)
                {
                    // With a 512-byte buffer, an offset of 300 and 400 bytes waiting, 512 <= 700,
                    // so the buffer grows to 512 + 300 + 400 = 1212.
                    Array.Resize(ref data.Buffer, data.Buffer.Length + data.DataOffset + data.Socket.Available);
                }

                // odczytujemy kolejne dane
                data.Socket.BeginReceive(data.Buffer, data.DataOffset, data.Socket.Available, SocketFlags.None, ReadCallBack, data);
            }
            // połączenia, którego nie da się już czytać, nie zostawiamy na liście
            catch (Exception)
            {
                data.Kill();
                lock (Connections) Connections.Remove(data);
            }
        }

        private bool IsSocketConnected(Socket s)
        {
            // Poll waits up to 1000 microseconds. It reports readable when data has arrived or the
            // peer has closed, and readable with nothing available is taken as closed.
            bool part1 = s.Poll(1000, SelectMode.SelectRead);
            bool part2 = (s.Available == 0);
            if (part1 && part2)
                return false;
            else
                return true;
        }
    }
}
