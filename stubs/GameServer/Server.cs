// Stand-in for the game's rank/login server, not the real one: TCP on 127.0.0.1, frames as
// TCPClientEx writes them, bodies as Packer packs them, answers from a RankStore in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Google.Protobuf;
using Msg;

namespace GameServer {

    /// <summary>
    /// Listens on 127.0.0.1:Port; one thread accepts, one thread per client reads. A frame is a
    /// 2-byte length (BitConverter, host order) and then that many bytes of Packer body.
    /// </summary>
    public class Server {

        public const int DefaultPort = 11001;

        /// <summary>Users and boards; kept for the server's life.</summary>
        public readonly RankStore Store = new RankStore();

        /// <summary>One line per request; Console.WriteLine unless replaced (null: silent).</summary>
        public Action<string> Log = Console.WriteLine;

        private int mPort;
        private TcpListener mListener;
        private Thread mAcceptThread;
        private readonly List<Socket> mClients = new List<Socket>();
        private volatile bool mRunning;

        public Server(int port = DefaultPort) {
            mPort = port;
        }

        /// <summary>The port listened on (the one picked by the system once started with 0).</summary>
        public int Port { get { return mPort; } }

        public void Start() {
            if (mRunning) return;
            mListener = new TcpListener(IPAddress.Loopback, mPort);
            mListener.Start();
            mPort = ((IPEndPoint)mListener.LocalEndpoint).Port;
            mRunning = true;
            mAcceptThread = new Thread(AcceptLoop) { IsBackground = true, Name = "GameServer accept" };
            mAcceptThread.Start();
        }

        /// <summary>Closes the listener and every client connection.</summary>
        public void Stop() {
            if (!mRunning) return;
            mRunning = false;
            mListener.Stop();
            lock (mClients) {
                foreach (Socket s in mClients) {
                    try { s.Shutdown(SocketShutdown.Both); } catch { }
                    s.Close();
                }
                mClients.Clear();
            }
            mAcceptThread.Join();
        }

        private void AcceptLoop() {
            while (mRunning) {
                Socket s;
                try {
                    s = mListener.AcceptSocket();
                }
                catch {
                    break; // listener stopped
                }
                s.NoDelay = true;
                lock (mClients) {
                    if (!mRunning) { s.Close(); break; }
                    mClients.Add(s);
                }
                new Thread(() => ClientLoop(s)) { IsBackground = true, Name = "GameServer client" }.Start();
            }
        }

        private void ClientLoop(Socket s) {
            string who = "?";
            try {
                who = s.RemoteEndPoint.ToString();
                Write(who + " connected");
                byte[] head = new byte[2];
                while (ReadFull(s, head)) {
                    byte[] body = new byte[BitConverter.ToUInt16(head, 0)];
                    if (!ReadFull(s, body)) break;
                    Handle(s, who, body);
                }
            }
            catch (Exception e) {
                if (mRunning) Write(who + " error: " + e.Message);
            }
            lock (mClients) mClients.Remove(s);
            s.Close();
            Write(who + " closed");
        }

        /// <summary>Fills buf, over as many reads as it takes; false when the peer closed.</summary>
        private static bool ReadFull(Socket s, byte[] buf) {
            int got = 0;
            while (got < buf.Length) {
                int n = s.Receive(buf, got, buf.Length - got, SocketFlags.None);
                if (n <= 0) return false;
                got += n;
            }
            return true;
        }

        private void Handle(Socket s, string who, byte[] body) {
            if (body.Length < 4) {
                Write(who + " short frame (" + body.Length + " bytes), ignored");
                return;
            }
            MsgType t = Packer.UnpackMsgType(body);
            try {
                switch (t) {
                    case MsgType.TheRegistR: {
                            RegistR r = Read(body, new RegistR());
                            RegistA a = Store.Regist(r.User);
                            Write(who + " RegistR " + r.User + " -> " + a.User);
                            Send(s, a, MsgType.TheRegistA);
                            break;
                        }
                    case MsgType.ThePing: {
                            Ping r = Read(body, new Ping());
                            Write(who + " Ping " + r.SendTime);
                            Send(s, new Pong { SendTime = r.SendTime }, MsgType.ThePong);
                            break;
                        }
                    case MsgType.TheKeepLive:
                        Write(who + " KeepLive");
                        break;
                    case MsgType.TheUploadR: {
                            UploadR r = Read(body, new UploadR());
                            UploadA a = Store.Upload(r);
                            Write(who + " UploadR " + r.GameName + "/" + r.RankType + " user " + (r.User != null ? r.User.UserId : 0) + " score " + r.Score + " -> err " + a.Err);
                            Send(s, a, MsgType.TheUploadA);
                            break;
                        }
                    case MsgType.TheGetRankingInfoR: {
                            GetRankingInfoR r = Read(body, new GetRankingInfoR());
                            GetRankingInfoA a = Store.GetRankingInfo(r);
                            Write(who + " GetRankingInfoR " + r.GameName + "/" + r.RankType + " -> " + a.RankList.Count + " rows, self " + a.SelfInfo.RankNo);
                            Send(s, a, MsgType.TheGetRankingInfoA);
                            break;
                        }
                    case MsgType.TheGetMyRankR: {
                            GetMyRankR r = Read(body, new GetMyRankR());
                            GetMyRankA a = Store.GetMyRank(r);
                            Write(who + " GetMyRankR " + r.GameName + "/" + r.RankType + " -> " + a.Rank);
                            Send(s, a, MsgType.TheGetMyRankA);
                            break;
                        }
                    default:
                        Write(who + " unknown message type " + (int)t + ", ignored");
                        break;
                }
            }
            catch (InvalidProtocolBufferException e) {
                Write(who + " bad " + t + ": " + e.Message + ", ignored");
            }
        }

        private static T Read<T>(byte[] body, T msg) where T : IMessage {
            Packer.UnpackMsg<T>(body, msg);
            return msg;
        }

        private static void Send<T>(Socket s, T msg, MsgType t) where T : IMessage {
            byte[] body = Packer.PackMsg<T>(msg, t);
            byte[] frame = new byte[2 + body.Length];
            BitConverter.GetBytes((ushort)body.Length).CopyTo(frame, 0);
            body.CopyTo(frame, 2);
            lock (s) s.Send(frame);
        }

        private void Write(string line) {
            Action<string> log = Log;
            if (log != null) log(line);
        }
    }
}
