using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using ProtoBuf;

namespace SoltaTo.Net
{
    /// <summary>
    /// 网络管理: one TCP socket per ConnectType. Every message is a ProtoHead (PackageLen = head + body,
    /// in the machine's byte order as Marshal lays the struct out) followed by the protobuf body.
    /// Responses and pushes are read on a worker thread and handed to their callbacks on the main
    /// thread through ThreadHelper.
    /// </summary>
    public class NetMgr : Singleton<NetMgr>
    {
        /// <summary>
        /// The header size comes from Marshal's layout of ProtoHead and sets the byte count read
        /// before each body.
        /// </summary>
        public static readonly int HeadSize = Marshal.SizeOf(typeof(ProtoHead));

        private const int ConnectTimeOut = 5000;

        private class Listener
        {
            public Type type;
            public bool isResponse;
            public Action<object> callback;
        }

        private class Connection
        {
            public ConnectType type;
            public TcpClient client = new TcpClient();
            public NetworkStream stream;
            public bool closed;
        }

        /// <summary>
        /// Static and shared between the main and receive threads, hence the lock around it.
        /// </summary>
        private static readonly Dictionary<Type, short> _protoIDs = new Dictionary<Type, short>();
        private readonly Dictionary<int, Listener> _listeners = new Dictionary<int, Listener>();
        private readonly Dictionary<ConnectType, Connection> _connections = new Dictionary<ConnectType, Connection>();
        private byte _transaction;
        private int _userID;

        /// <summary>ServerTime of the last message received</summary>
        public int ServerTime { get; private set; }

        /// <summary>Main thread: the head of every response (true) or push (false) before its callback</summary>
        public Action<ProtoHead, bool> onReceive;

        /// <summary>Main thread: a socket that the server or the network closed</summary>
        public Action<ConnectType> onDisconnect;

        public static short GetProtoID(Type type)
        {
            lock (_protoIDs)
            {
                short id;
                if (!_protoIDs.TryGetValue(type, out id))
                {
                    // Each message type needs a nested enum DEF with a member ID; Enum.Parse
                    // throws if it is missing, and Convert.ToInt16 throws if the value is outside
                    // short range.
                    id = Convert.ToInt16(Enum.Parse(type.GetNestedType("DEF"), "ID"));
                    _protoIDs.Add(type, id);
                }
                return id;
            }
        }

        /// <summary>
        /// Request only constrains the call; listeners are keyed by the Response type's id.
        /// </summary>
        public void AddMapping<Request, Response>(Action<Response> callback)
            where Request : IExtensible
            where Response : IExtensible
        {
            AddListener(callback, true);
        }

        public void AddPushListen<Response>(Action<Response> callback) where Response : IExtensible
        {
            AddListener(callback, false);
        }

        private void AddListener<Response>(Action<Response> callback, bool isResponse)
        {
            int id = GetProtoID(typeof(Response));
            lock (_listeners)
            {
                Listener listener;
                // The first registration for an id fixes its type and isResponse; later ones only
                // add callbacks.
                if (!_listeners.TryGetValue(id, out listener))
                {
                    listener = new Listener() { type = typeof(Response), isResponse = isResponse };
                    _listeners.Add(id, listener);
                }
                // All callbacks for one id run in registration order, each casting the message to
                // its own type.
                listener.callback += (msg) => callback((Response)msg);
            }
        }

        public void SendRequest<Request>(Request request, ConnectType type) where Request : IExtensible
        {
            Connection conn;
            lock (_connections)
            {
                _connections.TryGetValue(type, out conn);
            }
            // With no stream, onDisconnect is raised at once on the caller's thread.
            if (conn == null || conn.stream == null)
            {
                Debuger.LogWarning("NetMgr: {0} is not connected, {1} not sent", type, typeof(Request).Name);
                if (onDisconnect != null)
                    onDisconnect(type);
                return;
            }

            ProtoHead head = new ProtoHead();
            // _transaction is a byte, so after 255 it wraps to 0.
            head.Transaction = ++_transaction;
            head.UserID = _userID;
            byte[] data = Pack(head, request);
            try
            {
                // Locking the connection keeps two concurrent sends from interleaving their bytes.
                lock (conn)
                {
                    conn.stream.Write(data, 0, data.Length);
                }
            }
            catch (Exception e)
            {
                Debuger.LogWarning("NetMgr: send {0} failed: {1}", typeof(Request).Name, e.Message);
                // Closing first means onDisconnect handlers already see the type as not connected.
                Close(type);
                if (onDisconnect != null)
                    onDisconnect(type);
            }
        }

        /// <summary>
        /// Connects the socket of this type (closing the old one) off the main thread; callback gets
        /// the result on the main thread.
        /// </summary>
        public void Connect(ConnectType type, string ip, int port, Action<bool> callback)
        {
            // The new connection is registered before the worker starts, so a Close(type) during
            // connecting reaches it and sets closed.
            Close(type);
            ThreadHelper helper = ThreadHelper.Instance;
            Connection conn = new Connection() { type = type };
            lock (_connections)
            {
                _connections[type] = conn;
            }

            ThreadPool.QueueUserWorkItem((state) =>
            {
                bool isConnect = false;
                try
                {
                    // Wait returns false after the 5000 ms timeout; the closed check drops a
                    // connect that finished after Close.
                    isConnect = conn.client.ConnectAsync(ip, port).Wait(ConnectTimeOut) && !conn.closed;
                }
                catch (Exception e)
                {
                    Debuger.LogWarning("NetMgr: connect {0} {1}:{2} failed: {3}", type, ip, port, e.Message);
                }

                if (isConnect)
                {
                    // IsConnected and SendRequest key on stream, so it is set only after a
                    // successful connect.
                    conn.stream = conn.client.GetStream();
                    Thread thread = new Thread(() => Receive(conn));
                    thread.IsBackground = true;
                    thread.Start();
                }
                else
                {
                    Remove(conn);
                }
                // The callback runs on both success and failure.
                helper.MainThreadCallBack((arg) =>
                {
                    if (callback != null)
                        callback(isConnect);
                }, null);
            });
        }

        public bool IsConnected(ConnectType type)
        {
            lock (_connections)
            {
                Connection conn;
                return _connections.TryGetValue(type, out conn) && conn.stream != null;
            }
        }

        public void Close(ConnectType type)
        {
            Connection conn;
            lock (_connections)
            {
                _connections.TryGetValue(type, out conn);
            }
            if (conn != null)
                Remove(conn);
        }

        public void CloseAll()
        {
            // The keys are copied because Close removes entries while iterating.
            foreach (ConnectType type in new List<ConnectType>(_connections.Keys))
            {
                Close(type);
            }
        }

        private void Remove(Connection conn)
        {
            // closed is set before the socket closes, so the receive thread ends quietly and
            // raises no onDisconnect.
            conn.closed = true;
            conn.client.Close();
            lock (_connections)
            {
                Connection current;
                // Only the current entry for the type is removed, so a stale connection cannot
                // drop a newer one.
                if (_connections.TryGetValue(conn.type, out current) && current == conn)
                    _connections.Remove(conn.type);
            }
        }

        /// <summary>
        /// Worker thread: reads messages until the socket closes.
        /// </summary>
        private void Receive(Connection conn)
        {
            try
            {
                ProtoHead head;
                byte[] body;
                while (Read(conn.stream, out head, out body))
                {
                    Listener listener;
                    lock (_listeners)
                    {
                        _listeners.TryGetValue(head.ProtoID, out listener);
                    }
                    if (listener == null)
                    {
                        Debuger.LogWarning("NetMgr: no callback for ProtoID {0}", head.ProtoID);
                        // The body is already read, so skipping an unknown id keeps the stream
                        // aligned.
                        continue;
                    }
                    // Deserializing happens on the worker thread; only Dispatch runs on the main
                    // thread.
                    object msg = Serializer.NonGeneric.Deserialize(listener.type, new MemoryStream(body));
                    // head is reused by every loop pass, so the lambda gets its own copy.
                    ProtoHead msgHead = head;
                    ThreadHelper.Instance.MainThreadCallBack((arg) => Dispatch(msgHead, listener, msg), null);
                }
            }
            catch (Exception e)
            {
                if (!conn.closed)
                    Debuger.LogWarning("NetMgr: {0} receive failed: {1}", conn.type, e.Message);
            }

            if (!conn.closed)
            {
                Remove(conn);
                ThreadHelper.Instance.MainThreadCallBack((arg) =>
                {
                    if (onDisconnect != null)
                        onDisconnect(conn.type);
                }, null);
            }
        }

        private void Dispatch(ProtoHead head, Listener listener, object msg)
        {
            // ServerTime and the user id follow every dispatched message, including those with an
            // error code.
            ServerTime = head.ServerTime;
            _userID = head.UserID;
            if (onReceive != null)
                onReceive(head, listener.isResponse);
            // With a non-zero ErrorCode, onReceive still sees the head but the callbacks are
            // skipped.
            if (head.ErrorCode == 0)
                listener.callback(msg);
        }

        /// <summary>
        /// One message: the head with PackageLen and ProtoID filled in, then the body.
        /// </summary>
        public static byte[] Pack(ProtoHead head, object message)
        {
            MemoryStream stream = new MemoryStream();
            // Space for the head is reserved first; the body is written after it and the head is
            // then copied into the front.
            stream.SetLength(HeadSize);
            stream.Position = HeadSize;
            Serializer.NonGeneric.Serialize(stream, message);
            // Stored as short and read back as ushort, so totals up to 65535 bytes round-trip;
            // longer ones lose their high bits.
            head.PackageLen = (short)stream.Length;
            head.ProtoID = GetProtoID(message.GetType());

            byte[] data = stream.ToArray();
            GCHandle handle = GCHandle.Alloc(data, GCHandleType.Pinned);
            Marshal.StructureToPtr(head, handle.AddrOfPinnedObject(), false);
            handle.Free();
            return data;
        }

        /// <summary>
        /// Reads one message; false when the stream ends.
        /// </summary>
        public static bool Read(Stream stream, out ProtoHead head, out byte[] body)
        {
            byte[] headBytes = new byte[HeadSize];
            body = null;
            head = default(ProtoHead);
            if (!ReadFull(stream, headBytes))
                return false;
            GCHandle handle = GCHandle.Alloc(headBytes, GCHandleType.Pinned);
            head = Marshal.PtrToStructure<ProtoHead>(handle.AddrOfPinnedObject());
            handle.Free();
            // A PackageLen below HeadSize gives a negative length and throws; Receive treats that
            // as a lost connection.
            body = new byte[(ushort)head.PackageLen - HeadSize];
            return ReadFull(stream, body);
        }

        private static bool ReadFull(Stream stream, byte[] buffer)
        {
            int offset = 0;
            while (offset < buffer.Length)
            {
                int count = stream.Read(buffer, offset, buffer.Length - offset);
                // Read returns 0 at end of stream, which ends the message loop.
                if (count <= 0)
                    return false;
                offset += count;
            }
            return true;
        }
    }
}
