/*
 * Base class for full-screen panels. Awake marks the panel as Full before the base setup and, when
 * useMask is set, places a mask behind it. The back button pops this panel from the UI layer, the
 * close button plays a click and requests the main window, and SetTitleName writes a translated
 * key into a named label.
 */
using UnityEngine;
using System;

/// <summary>
/// 带全屏遮罩的界面基类
/// </summary>
public abstract class UIFullScreen : UIBase
{
    public bool useMask = true;

    // 目前UIFullScreen只用于界面切换,增为protected保持只能由子类访问
    protected override void Awake()
    {
        // This is set before base.Awake, so subclass OnInit already sees the Full type.
        mUIType = UIType.Full;
        base.Awake();

        if (useMask)
        {
            UnityEngine.Object obj = Singleton<ResourceMgr>.Instance.Load<UnityEngine.Object>(UIFramePath.UIMask,LoadType.Resources);
            // If the mask prefab fails to load, the panel continues without a mask.
            if (obj == null)
                return;

            GameObject mask = UnityEngine.Object.Instantiate(obj) as GameObject;
            
            ComUtil.AttachIdentity(transform, mask.transform);
            UIWidget widget = mask.GetComponent<UIWidget>();
            widget.updateAnchors = UIRect.AnchorUpdate.OnStart;
            widget.SetAnchor(transform);
            // The 724 by 1280+4 size is a starting value; the anchors below stretch the mask 2
            // pixels past each edge of the panel, and depth -1 places it under widgets with higher
            // depth.
            widget.width = 720 +4;
            widget.height = 1280+4;
            widget.leftAnchor.Set(0f, -2f);
            widget.rightAnchor.Set(1f, 2f);
            widget.bottomAnchor.Set(0f, -2f);
            widget.topAnchor.Set(1f, 2f);
            widget.depth = -1;
        }
    }

    /// <summary>
    /// 返回按键响应
    /// </summary>
    public virtual void OnBackBtnClick()
    {
        Singleton<UIMgr>.Instance.PopUI(this, UIMgr.Layer.UI);
    }

    public virtual void OnCloseBtnClick()
    {
        SingletonMB<AudioManager>.Instance.PlaySound(GameSoundEnum.CITY_CLICK);
        AppFacade.Instance.SendNotification("ShowMainWindow");
    }

	/// <summary>
	/// 设置标题
	/// </summary>
	/// <param name="title">标题名称</param>
	/// <param name="key">标题lanid</param>
	protected virtual void SetTitleName(string title, string key)
	{
		// Logs and returns when the name is empty or the node found under it has no label.
		if (string.IsNullOrEmpty(title) || Trans[title].label == null)
		{
			Debuger.LogError("UIBase Title UILabel Is Null");
			return;
		}
		Trans[title].text = key.XLAT();
	}
}
