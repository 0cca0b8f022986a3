// Stand-in for the game's server: a TCP listener on 127.0.0.1 speaking the client's own wire format, by the client's
// own code: a package is DataPackage's head (sign, option, big-endian body size) and a ProtoEx body; requests are
// read with DataPackage/ProtoEx into ProtoDef's Request, answers are ProtoDef's Response written with ProtoEx.
// Each connection is served on its own thread; Answers decides what each request gets, and what the request changed
// is pushed after its answer (a Response marked as push); what it changed for another player is pushed at once to that
// player's connections (Answers.PushTo).
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Assets.Src.SG.System;
using FF.ProtoEx;

namespace GameServer
{
    public class Server : IDisposable
    {
        // The port the client's DEV_GAME_ENTRY view names by default.
        public const int DEFAULT_PORT = 18800;

        private readonly Answers mAnswers;
        private readonly Action<string> mLog;
        private TcpListener mListener;
        private Thread mAcceptThread;
        private readonly List<Socket> mClients = new List<Socket>();
        private volatile bool mStopped;

        public Server(Action<string> log = null)
        {
            mLog = log ?? delegate { };
            mAnswers = new Answers(mLog);
        }

        // The port listened on (the one given, or the one the system picked for port 0).
        public int Port { get; private set; }

        public Answers Answers
        {
            get { return mAnswers; }
        }

        public void Start(int port)
        {
            mListener = new TcpListener(IPAddress.Loopback, port);
            mListener.Start();
            Port = ((IPEndPoint)mListener.LocalEndpoint).Port;
            mAcceptThread = new Thread(AcceptLoop);
            mAcceptThread.IsBackground = true;
            mAcceptThread.Name = "GameServer accept";
            mAcceptThread.Start();
            mLog("GameServer: listening on 127.0.0.1:" + Port);
        }

        public void Dispose()
        {
            mStopped = true;
            if (mListener != null)
            {
                mListener.Stop();
            }
            lock (mClients)
            {
                foreach (Socket s in mClients)
                {
                    s.Close();
                }
                mClients.Clear();
            }
        }

        private void AcceptLoop()
        {
            while (!mStopped)
            {
                Socket socket;
                try
                {
                    socket = mListener.AcceptSocket();
                }
                catch (Exception)
                {
                    return;
                }
                lock (mClients)
                {
                    mClients.Add(socket);
                }
                Thread t = new Thread(() => Serve(socket));
                t.IsBackground = true;
                t.Name = "GameServer client";
                t.Start();
            }
        }

        // One connection: reads packages, answers each request in order.
        private void Serve(Socket socket)
        {
            mLog("GameServer: client connected " + socket.RemoteEndPoint);
            Session session = new Session();
            session.PushNow = body =>
            {
                lock (session)
                {
                    Send(socket, mAnswers.Push(session, body));
                }
            };
            mAnswers.AddSession(session);
            byte[] buffer = new byte[64 * 1024];
            DataPackage package = null;
            try
            {
                while (!mStopped)
                {
                    int n = socket.Receive(buffer);
                    if (n <= 0)
                    {
                        break;
                    }
                    ArraySegment<byte> data = new ArraySegment<byte>(buffer, 0, n);
                    int idx = 0;
                    while (idx < n)
                    {
                        if (package == null)
                        {
                            package = new DataPackage();
                        }
                        idx += package.Fill(data, idx);
                        if (package.IsFillOK())
                        {
                            Request request = null;
                            package.Unpack(ref request);
                            package.Dispose();
                            package = null;
                            lock (session)
                            {
                                Response response = mAnswers.Answer(session, request);
                                session.PushesFirst.ForEach(push => Send(socket, mAnswers.Push(session, push)));
                                session.PushesFirst.Clear();
                                Send(socket, response);
                                foreach (object push in session.Pushes)
                                {
                                    Send(socket, mAnswers.Push(session, push));
                                }
                                session.Pushes.Clear();
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                if (!mStopped && !(e is SocketException) && !(e is ObjectDisposedException))
                {
                    mLog("GameServer: connection failed: " + e);
                }
            }
            mAnswers.RemoveSession(session);
            lock (mClients)
            {
                mClients.Remove(socket);
            }
            socket.Close();
            mLog("GameServer: client gone");
        }

        // Writes one package: DataPackage's head, then the response encoded by ProtoEx.
        private static void Send(Socket socket, Response response)
        {
            byte[] body = ProtoEx.Serialize<Response>(response);
            int headSize = DataPackage.DP_HEARD_SIGN.Length + 1 + 4;
            byte[] package = new byte[headSize + body.Length];
            Buffer.BlockCopy(DataPackage.DP_HEARD_SIGN, 0, package, 0, DataPackage.DP_HEARD_SIGN.Length);
            package[DataPackage.DP_HEARD_SIGN.Length] = DataPackage.DP_HEARD_OPTION;
            byte[] size = BitConverter.GetBytes(body.Length);
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(size);
            }
            Buffer.BlockCopy(size, 0, package, DataPackage.DP_HEARD_SIGN.Length + 1, 4);
            Buffer.BlockCopy(body, 0, package, headSize, body.Length);
            socket.Send(package);
        }
    }
}
