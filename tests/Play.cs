using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using PureMVC.Interfaces;
using Xunit;
using PureMVC.Patterns.Mediator;
using SoltaTo.Net;
using UnityEngine;

// What the tests share: a server message handed to the handlers that the proxies gave NetMgr (as a
// reply or push is dispatched on the main thread), the notifications a mediator would hear, and the
// windows that the mediators open under the UI Root.
static class Play
{
    const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;

    public static void Deliver(object msg)
    {
        Assert.NotNull(AppFacade.Instance);
        NetMgr net = Singleton<NetMgr>.Instance;
        var listeners = (IDictionary)typeof(NetMgr).GetField("_listeners", Hidden).GetValue(net);
        object listener = listeners[(int)NetMgr.GetProtoID(msg.GetType())];
        Assert.NotNull(listener);
        typeof(NetMgr).GetMethod("Dispatch", Hidden).Invoke(net, new object[] { new ProtoHead(), listener, msg });
    }

    static Dictionary<System.Type, SoltaTo.PB.Table.ITable> Tables
    {
        get { return (Dictionary<System.Type, SoltaTo.PB.Table.ITable>)typeof(SoltaTo.PB.Table.TableDataMgr).GetField("datas", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null); }
    }

    // A table as TableDataMgr holds it once loaded at the start; the test fills it with LoadTable.
    public static T UseTable<T>() where T : class, SoltaTo.PB.Table.ITable, new()
    {
        var table = new T();
        Tables[typeof(T)] = table;
        return table;
    }

    public static void DropTable<T>()
    {
        Tables.Remove(typeof(T));
    }

    // Tests that send game requests with no game socket start NetController's reconnect, which is
    // process-wide and runs on timers (its failed attempts close every socket). Sockets, reconnect and
    // heartbeat end; the answers and closes still queued run; a reconnect that those start ends too.
    public static void NoReconnect()
    {
        Singleton<NetController>.Instance.CloseAllSocket();
        for (int i = 0; i < 20; i++)
        {
            ThreadHelper.Instance.Update();
            System.Threading.Thread.Sleep(5);
        }
        Singleton<NetController>.Instance.CloseReconnect(true);
        EngineLoop.Reset();
    }

    // Frames, with the server's answers handed to the main thread, until the condition holds.
    public static void Until(System.Func<bool> done)
    {
        var watch = System.Diagnostics.Stopwatch.StartNew();
        while (!done() && watch.ElapsedMilliseconds < 15000)
        {
            ThreadHelper.Instance.Update();
            EngineLoop.RunFrame();
            System.Threading.Thread.Sleep(2);
        }
    }

    // The game server stand-in on a free loopback port, answering from the given files (name, JSON).
    public static GameServerStandIn.Server Server(params (string name, string json)[] files)
    {
        string folder = System.IO.Directory.CreateTempSubdirectory().FullName;
        foreach (var (name, json) in files) System.IO.File.WriteAllText(System.IO.Path.Combine(folder, name + ".json"), json);
        var server = new GameServerStandIn.Server(folder, 0);
        server.Start();
        return server;
    }

    // The server stand-in with the game socket connected to it on a fresh engine.
    public static GameServerStandIn.Server Serve(params (string name, string json)[] files)
    {
        var server = Server(files);
        NoReconnect();
        bool? connected = null;
        Singleton<NetController>.Instance.InitSocket(ConnectType.Game, System.Net.IPAddress.Loopback.ToString(), server.Port, ok => connected = ok);
        Until(() => connected != null);
        Assert.True(connected);
        return server;
    }

    // Records the notifications sent under the given names, with their first argument.
    public class Heard : Mediator
    {
        readonly string[] names;
        public readonly List<string> Got = new List<string>();
        public object Body;
        public Heard(params string[] names) : base("Play.Heard") { this.names = names; }
        public override IList<string> ListNotificationInterests() { return names; }
        public override void HandleNotification(INotification n)
        {
            Got.Add(n.Name);
            if (n.Name == names[0]) n.Receive<object>(b => Body = b);
        }
    }

    public static Heard Listen(params string[] names)
    {
        var heard = new Heard(names);
        AppFacade.Instance.RegisterMediator(heard);
        return heard;
    }

    public static void Forget(Heard heard)
    {
        AppFacade.Instance.RemoveMediator(heard.MediatorName);
    }

    // The windows open under the UI Root, by name.
    public static List<string> Windows()
    {
        GameObject root = GameObject.Find("UI Root");
        var names = new List<string>();
        if (root != null)
            foreach (UIBase window in root.GetComponentsInChildren<UIBase>())
                names.Add(window.name);
        return names;
    }

    public static T Window<T>() where T : UIBase
    {
        GameObject root = GameObject.Find("UI Root");
        return root == null ? null : root.GetComponentInChildren<T>();
    }

    // The text of the label at path under a window or row.
    public static string Text(Component window, string path)
    {
        return window.transform.Find(path).GetComponent<UILabel>().text;
    }

    // A press on the child at path, as NGUI's camera sends it. UITransEvent takes no click in the
    // first half second of the clock, as a player could not press that soon; a run can start sooner.
    public static void Click(Component window, string path)
    {
        while (Time.realtimeSinceStartup < 0.6f) System.Threading.Thread.Sleep(20);
        Transform target = path == "" ? window.transform : window.transform.Find(path);
        Assert.NotNull(target);
        UICamera.Notify(target.gameObject, "OnClick", null);
        EngineLoop.RunFrame();
    }
}
