/*
 * Persistent bootstrap component. Awake sets up helpers and third-party SDKs, Start applies app
 * settings and shows the logo, Update ticks the buff and chat managers each frame, and quitting
 * shuts the SDKs and sockets down.
 */
using UnityEngine;

public class Main : SingletonMB<Main>
{
    public bool canDebugLog = false;
    public AssetsModel assetModel;

    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
        gameObject.AddComponent<CoroutineUtils>();
        gameObject.AddComponent<TaskMgr>();
        // SDKs are registered before they are initialised.
        Singleton<ThirdSDKMgr>.Instance.RegisterSDKs();
        Singleton<ThirdSDKMgr>.Instance.InitSdks();
    }

    private void Start()
    {
        Application.targetFrameRate = 60;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Debuger.EnableLog = canDebugLog;
        AssetsModelMgr.assetModel = assetModel;
        AppFacade.Instance.SendNotification("ShowLogo");
    }

    void Update ()
    {
        // Each manager receives the seconds elapsed since the last frame.
        Singleton<GlobalBuffMgr>.Instance.OnUpdate(Time.deltaTime);
        EntityBuffMgr.Instance().OnUpdate(Time.deltaTime);
        Singleton<ChatMgr>.Instance.OnUpdate(Time.deltaTime);
    }

    void OnApplicationQuit()
    {
        Debuger.Log("退出游戏");
		Singleton<ThirdSDKMgr>.Instance.DestoryAll();
        Singleton<NetController>.Instance.CloseAllSocket();
    }
}
