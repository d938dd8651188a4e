// Stand-in for the game server: answers each XxxReq with XxxResp (or XxxRsp) filled from <folder>/XxxResp.json, no game rules.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using SoltaTo.Net;
using SoltaTo.PB.Proto;

namespace GameServerStandIn
{
    /// <summary>
    /// Listens on 127.0.0.1, reads the client's frames (ProtoHead + protobuf body) and answers each
    /// request with the response of the matching name, filled from the JSON file named after the
    /// response in its folder (no file: an empty response). <folder>/pushes.json lists, per request
    /// name, the pushes sent after its response: {"LoginReq": ["KickOutPush"]}, each filled from
    /// <folder>/XxxPush.json the same way.
    /// </summary>
    public class Server
    {
        private static readonly JsonSerializerOptions JsonOptions = new JsonSerializerOptions()
        {
            PreferredObjectCreationHandling = JsonObjectCreationHandling.Populate,
            ReadCommentHandling = JsonCommentHandling.Skip,
            AllowTrailingCommas = true,
            Converters = { new JsonStringEnumConverter() },
        };

        private readonly Dictionary<int, Type> _messages = new Dictionary<int, Type>();
        private readonly Dictionary<string, Type> _byName = new Dictionary<string, Type>();
        private readonly string _folder;
        private readonly TcpListener _listener;

        public int Port { get { return ((IPEndPoint)_listener.LocalEndpoint).Port; } }

        public Server(string folder, int port)
        {
            _folder = folder;
            _listener = new TcpListener(IPAddress.Loopback, port);
            foreach (Type type in typeof(CheckRoleNameReq).Assembly.GetTypes())
            {
                if (type.Namespace == "SoltaTo.PB.Proto" && type.GetNestedType("DEF") != null)
                {
                    _byName[type.Name] = type;
                    _messages.TryAdd(NetMgr.GetProtoID(type), type);
                }
            }
        }

        public void Start()
        {
            _listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        TcpClient client = _listener.AcceptTcpClient();
                        new Thread(() => Serve(client)) { IsBackground = true }.Start();
                    }
                }
                catch (SocketException)
                {
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _listener.Stop();
        }

        // Real-money purchases: no payment is ever made here, so they are always answered unpaid
        // (a non-zero error code, and the client's callback is not called).
        private static readonly HashSet<string> Unpaid = new HashSet<string> { "BuyPayGiftReq", "BuyRechargeGoldItemReq", "BuyMonthCardReq" };
        private const short UnpaidErrorCode = 1;

        private void Serve(TcpClient client)
        {
            using (client)
            {
                NetworkStream stream = client.GetStream();
                try
                {
                    ProtoHead head;
                    byte[] body;
                    while (NetMgr.Read(stream, out head, out body))
                    {
                        Type request;
                        if (!_messages.TryGetValue(head.ProtoID, out request))
                        {
                            Console.WriteLine("unknown ProtoID " + head.ProtoID);
                            continue;
                        }
                        string name = request.Name.EndsWith("Req") ? request.Name.Substring(0, request.Name.Length - 3) : request.Name;
                        Type response;
                        if (_byName.TryGetValue(name + "Resp", out response) || _byName.TryGetValue(name + "Rsp", out response))
                        {
                            Console.WriteLine(request.Name + " -> " + response.Name);
                            Send(stream, head, response, Unpaid.Contains(request.Name) ? UnpaidErrorCode : (short)0);
                        }
                        foreach (string push in Pushes(request.Name))
                        {
                            Console.WriteLine("push " + push);
                            Send(stream, head, _byName[push], 0);
                        }
                    }
                }
                catch (Exception e)
                {
                    if (!(e is IOException || e is ObjectDisposedException))
                        Console.WriteLine("closing the connection: " + e.Message);
                }
            }
        }

        private void Send(NetworkStream stream, ProtoHead head, Type type, short errorCode)
        {
            head.ErrorCode = errorCode;
            head.ServerTime = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            byte[] data = NetMgr.Pack(head, Load(type.Name, type));
            stream.Write(data, 0, data.Length);
        }

        private object Load(string name, Type type)
        {
            string path = _folder == null ? null : Path.Combine(_folder, name + ".json");
            if (path == null || !File.Exists(path))
                return Activator.CreateInstance(type);
            return JsonSerializer.Deserialize(File.ReadAllText(path), type, JsonOptions);
        }

        private List<string> Pushes(string request)
        {
            Dictionary<string, List<string>> pushes = (Dictionary<string, List<string>>)Load("pushes", typeof(Dictionary<string, List<string>>));
            List<string> list;
            return pushes.TryGetValue(request, out list) ? list : new List<string>();
        }

        public static void Main(string[] args)
        {
            string folder = args.Length > 0 ? args[0] : null;
            int port = args.Length > 1 ? int.Parse(args[1]) : 20014;
            Server server = new Server(folder, port);
            server.Start();
            Console.WriteLine("game server stand-in on 127.0.0.1:" + server.Port + ", answers from " + (folder ?? "(none)"));
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
