/*
 * Plays the startup logo. InitView starts a fade on the logo texture, a coroutine waits two
 * seconds, and OutLogo reuses the same tween to fade the logo out over one second. When the
 * fade-out ends, asset-bundle mode hands over to a hot-fix window by notification. Otherwise the
 * config tables load and, on success, time, audio, the render-texture camera and map data are set
 * up before the login window is requested.
 */
using UnityEngine;
using System.Collections;
using SoltaTo.PB.Table;
using System.Collections.Generic;

public class LogoWindow : UIFullScreen
{
    Texture2D _logoTex;
    private const string LogoTexture = "LogoTexture";

    private TweenAlpha _tweenAlpha;

    private UITexture _logoTexture;

    protected override void OnInit()
    {
        Trans.Init(new string[] { LogoTexture });
    }

    public override void InitHelp(string name)
    {
    }

    private void InLogo()
    {
        _tweenAlpha = TweenAlpha.Begin(Trans[LogoTexture].gameObject, 1, 1, 2f);
    }

    public void InitView()
    {
        InLogo();
        StartCoroutine(InitLogo());
    }

    IEnumerator InitLogo()
    {
        yield return new WaitForSeconds(2);
        OutLogo();
    }

    private void InitData()
    {
        Singleton<TableDataMgr>.Instance.Load((bool isLoad) =>
        {
            if (isLoad) {
                Singleton<TimeDataMgr>.Instance.Init();
                SingletonMB<AudioManager>.Instance.Init();
                RenderTextureCamera.Init();
                Singleton<MapTileDataJsonLoader>.Instance.LoadMapData(null);
                AppFacade.Instance.SendNotification("show_login_in_window");
            } else {
                // A failed table load only shows this message box; nothing here retries it.
                Singleton<UIMgr>.Instance.MsgBox("System Load Config Error,Please Try Again", MB.COMMON);
            }
        });
    }

    void OutLogo()
    {
        // The tween kept from InLogo is reconfigured here rather than a new one created.
        // ResetToBeginning must come before PlayForward so the fade restarts from full alpha.
        _tweenAlpha.from = 1f;
        _tweenAlpha.to = 0;
        _tweenAlpha.duration = 1f;
        _tweenAlpha.delay = 0;
        _tweenAlpha.SetOnFinished(() => {
            //热更确认窗口
            if (AssetsModelMgr.IsAssetBundleModel) {
                AppFacade.Instance.SendNotification("OPEN_RES_HOT_FIX_WINDOW");
            }
            else {
                InitData();
            }
        });
        _tweenAlpha.ResetToBeginning();
        _tweenAlpha.PlayForward();
    }
}
