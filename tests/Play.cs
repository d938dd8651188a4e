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
    // process-wide and runs on timers; its answers still on their way run, then it ends, so that a
    // test with a socket of its own keeps it.
    public static void NoReconnect()
    {
        for (int i = 0; i < 20; i++)
        {
            ThreadHelper.Instance.Update();
            System.Threading.Thread.Sleep(5);
        }
        Singleton<NetController>.Instance.CloseReconnect(true);
        EngineLoop.Reset();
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
