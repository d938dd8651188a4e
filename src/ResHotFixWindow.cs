/*
 * Runs the startup resource update and data load behind a full-screen progress screen. Process
 * starts a coroutine that downloads a small text file, whose content becomes the base URL for
 * ResListMgr. That manager reports progress and completion through the callbacks created in
 * OnInit. On success, tables load with the asset bundle model switched on, then the model switches
 * back to embedded and the time, audio and render-texture services start. Map data loads next,
 * after which a show_login_in_window notification hands over to login. A failure at each stage
 * shows a message box and stops the chain.
 */
using UnityEngine;
using System.Collections;
using SoltaTo.PB.Table;

public class ResHotFixWindow : UIFullScreen
{
    const string LogLabel = "LogLabel";
    const string LoadingBar = "LoadingBar";
    const byte MSG_BOX_OK = 2;
    const byte MSG_BOX_OK_CANCEL = 46;
    Callback<float> cbUpdateProgress;
    Callback<bool> cbAllCompleted;
    System.Action<float> cbUpdateLoadTableProgress;
    System.Action<bool> cbLoadMapCompleted;

    /// <summary>
    /// Share of the bar given to table loading: a table progress of 1 shows 70%, and the bar
    /// reaches 100% only when map data loads.
    /// </summary>
    float loadTableProgressWeight = 0.7f;
    
    //静态配置---
    string HostUrl = "http://assets.example/AssetBundles/Android/ResHotFixServer.txt";
    //---

    string headUrl = string.Empty;

    protected override void OnInit()
    {
        Trans.Init(LogLabel, LoadingBar);
        // Process passes these delegates on, so they must be set before it runs.
        cbUpdateProgress = new Callback<float>(UpdateProgress);
        cbAllCompleted = new Callback<bool>(OnAllCompleted);
        cbUpdateLoadTableProgress = new System.Action<float>(this.OnUpdateLoadTalbeProgress);
        cbLoadMapCompleted = new System.Action<bool>(this.OnLoadMapCompleted);
    }

	public void Process()
	{
        this.StartCoroutine(GetResHotFixServerUrl());
	}
	void StartResHotFix()
	{
		Trans[LogLabel].text = UIUtil.XLAT("UpdatingResources");
        SingletonMB<ResListMgr>.Instance.Init(headUrl, cbUpdateProgress, cbAllCompleted, Trans[LogLabel].label);
		SingletonMB<ResListMgr>.Instance.Process();
	}

    void SetTileMsg(string title)
    {        
        Trans[LogLabel].text = title;
    }
	void UpdateProgress(float progress)
	{
        // Writes only while the bar value is at most 1; the label shows a whole percentage, so 0.5
        // reads 50%.
        if (Trans[LoadingBar].progressBarValue <= 1f)
        {
            Trans[LoadingBar].progressBarValue = progress;
            UILabel label = Trans[LoadingBar].label;
            if (null != label)
            {
                label.text = progress.ToString("00%");
            }
        }
	}
    void OnAllCompleted(bool allSucceed)
    {
        // A failed update stops here with no message and no table load.
        if (!allSucceed)
        {
            return;
        }
        UpdateProgress(1.0f);
        LoadTable();
    }
    void LoadTable()
    {
        // Resets the bar so table loading starts from 0 after the update reached 100%.
        UpdateProgress(0.0f);        

        SetTileMsg(UIUtil.XLAT("LoadingData"));
        AssetsModelMgr.SetAssetBundleModel();
        TableDataMgr.Instance.Load((isLoad) =>
        {
            //取消公共资源分包
            AssetsModelMgr.SetEmbededModel();

            if (isLoad)
            {
                TimeDataMgr.Instance.Init();

                SingletonMB<AudioManager>.Instance.Init();
				RenderTextureCamera.Init ();
                SetTileMsg(UIUtil.XLAT("LoadingData"));
                MapTileDataJsonLoader.Instance.LoadMapData(this.cbLoadMapCompleted);
            }
            else 
            {
                UIMgr.Instance.MsgBox("System Load Config Error,Please Try Again", MSG_BOX_OK_CANCEL);
            }
        }, this.cbUpdateLoadTableProgress);        
    }

    void OnUpdateLoadTalbeProgress(float progress)
    {
        float currPro = this.loadTableProgressWeight * progress;
        UpdateProgress(currPro);
    }

    public void OnLoadMapCompleted(bool success)
    {
        if (success)
        {
            UpdateProgress(1.0f);
            SetTileMsg(UIUtil.XLAT("CompletedLoadingData"));
            AppFacade.Instance.SendNotification("show_login_in_window");
        }
        else
        {
            string failMsg = UIUtil.XLAT("FailedToLoadMapData");
            SetTileMsg(failMsg);                    
            UIMgr.Instance.MsgBox(failMsg, MSG_BOX_OK_CANCEL);
            Debuger.LogError(failMsg);
        }
    }

    IEnumerator GetResHotFixServerUrl()
    {
		// The URL is lowercased before the request.
		HostUrl = HostUrl.ToLower ();
        WWW www = new WWW(HostUrl);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            // The downloaded text is used unchanged as the base URL handed to ResListMgr.
            headUrl = www.text;
            if (string.IsNullOrEmpty(headUrl))
            {
                string msg = string.Format("GetResHotFixServerUrl:'{0}' Content is empty!", HostUrl);
                UIMgr.Instance.MsgBox(msg, MSG_BOX_OK);
                Debuger.LogError(msg);
                // Yielding 1 waits one more frame and then ends the coroutine, so no update
                // starts.
                yield return 1;
            }
            else
            {
                StartResHotFix();
            }
        }
        else
        {
            string msg = string.Format("GetResHotFixServerUrl - {0} www download error:{1}!", HostUrl, www.error);
            UIMgr.Instance.MsgBox(msg, MSG_BOX_OK);
            Debuger.LogError(msg);
            // Same as the empty-content case: the coroutine ends without starting the update.
            yield return 1;
        }
    }
}
