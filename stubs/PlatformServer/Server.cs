// Stand-in for the platform's sign-in server: a small HTTP/1.1 listener on 127.0.0.1 (one request a connection,
// answered and closed). SignIn decides what each request gets; other paths get 404.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace PlatformServer
{
    public class Server : IDisposable
    {
        // The port when run on its own (the SDK stand-in's default AccessServerHost names it).
        public const int DEFAULT_PORT = 18860;

        private readonly SignIn mSignIn = new SignIn();
        private readonly Action<string> mLog;
        private TcpListener mListener;
        private volatile bool mStopped;

        public Server(Action<string> log = null)
        {
            mLog = log ?? delegate { };
        }

        // The port listened on (the one given, or the one the system picked for port 0).
        public int Port { get; private set; }

        // What the game's AccessServerHost must be to reach this server.
        public string Url
        {
            get { return "http://127.0.0.1:" + Port; }
        }

        public SignIn SignIn
        {
            get { return mSignIn; }
        }

        public void Start(int port)
        {
            mListener = new TcpListener(IPAddress.Loopback, port);
            mListener.Start();
            Port = ((IPEndPoint)mListener.LocalEndpoint).Port;
            Thread t = new Thread(AcceptLoop);
            t.IsBackground = true;
            t.Name = "PlatformServer accept";
            t.Start();
            mLog("PlatformServer: listening on " + Url + ", game entry " + SignIn.ENTRY_NAME + " -> " + mSignIn.GameServerHost + ":" + mSignIn.GameServerPort);
        }

        public void Dispose()
        {
            mStopped = true;
            if (mListener != null)
            {
                mListener.Stop();
            }
        }

        private void AcceptLoop()
        {
            while (!mStopped)
            {
                TcpClient client;
                try
                {
                    client = mListener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(delegate { Serve(client); });
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    NetworkStream stream = client.GetStream();
                    string method, target;
                    byte[] body;
                    if (!ReadRequest(stream, out method, out target, out body))
                    {
                        return;
                    }
                    Reply reply = Answer(method, target, body);
                    mLog("PlatformServer: " + method + " " + target + " -> " + reply.Status + (reply.Code != 0 ? " code " + reply.Code : ""));
                    Write(stream, reply);
                }
                catch (Exception e)
                {
                    if (!mStopped && !(e is IOException) && !(e is SocketException))
                    {
                        mLog("PlatformServer: request failed: " + e);
                    }
                }
            }
        }

        private Reply Answer(string method, string target, byte[] body)
        {
            int q = target.IndexOf('?');
            string path = q < 0 ? target : target.Substring(0, q);
            string[] segments = path.Trim('/').Split('/');
            for (int i = 0; i < segments.Length; i++)
            {
                segments[i] = Uri.UnescapeDataString(segments[i]);
            }
            IDictionary<string, string> query = Fields(q < 0 ? string.Empty : target.Substring(q + 1));
            IDictionary<string, string> form = Fields(Encoding.UTF8.GetString(body));
            return mSignIn.Answer(method, segments, query, form) ?? Reply.NotFound();
        }

        // a=1&b=2 (URL-encoded, + for space)
        private static IDictionary<string, string> Fields(string s)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            foreach (string pair in s.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = pair.IndexOf('=');
                string key = eq < 0 ? pair : pair.Substring(0, eq);
                string value = eq < 0 ? string.Empty : pair.Substring(eq + 1);
                fields[WebUtility.UrlDecode(key)] = WebUtility.UrlDecode(value);
            }
            return fields;
        }

        // Request line, headers up to the blank line, then Content-Length bytes of body.
        private static bool ReadRequest(Stream stream, out string method, out string target, out byte[] body)
        {
            method = target = null;
            body = new byte[0];
            MemoryStream head = new MemoryStream();
            int matched = 0;
            while (matched < 4)
            {
                int b = stream.ReadByte();
                if (b < 0)
                {
                    return false;
                }
                head.WriteByte((byte)b);
                matched = (b == (matched % 2 == 0 ? '\r' : '\n')) ? matched + 1 : (b == '\r' ? 1 : 0);
            }
            string[] lines = Encoding.ASCII.GetString(head.ToArray()).Split(new[] { "\r\n" }, StringSplitOptions.None);
            string[] requestLine = lines[0].Split(' ');
            if (requestLine.Length < 2)
            {
                return false;
            }
            method = requestLine[0].ToUpperInvariant();
            target = requestLine[1];
            // Only a Content-Length body is read here. A chunked request body is taken as empty
            // and its bytes are left unread, unlike an HTTP/1.1 server, which must accept chunked
            // transfer coding.
            int length = 0;
            foreach (string line in lines)
            {
                int colon = line.IndexOf(':');
                if (colon > 0 && string.Equals(line.Substring(0, colon).Trim(), "Content-Length", StringComparison.OrdinalIgnoreCase))
                {
                    length = int.Parse(line.Substring(colon + 1).Trim());
                }
            }
            body = new byte[length];
            int read = 0;
            while (read < length)
            {
                int n = stream.Read(body, read, length - read);
                if (n <= 0)
                {
                    return false;
                }
                read += n;
            }
            return true;
        }

        private static void Write(Stream stream, Reply reply)
        {
            byte[] body = Encoding.UTF8.GetBytes(reply.Body);
            // Each connection is closed after one answer (Connection: close), whereas HTTP/1.1 by
            // default keeps a connection open for further requests.
            string head = "HTTP/1.1 " + reply.Status + " " + (reply.Status == 200 ? "OK" : reply.Status == 404 ? "Not Found" : "Method Not Allowed") + "\r\n"
                + "Content-Type: " + reply.ContentType + "\r\n"
                + "Content-Length: " + body.Length + "\r\n"
                + "Connection: close\r\n\r\n";
            byte[] h = Encoding.ASCII.GetBytes(head);
            stream.Write(h, 0, h.Length);
            stream.Write(body, 0, body.Length);
            stream.Flush();
        }
    }
}
