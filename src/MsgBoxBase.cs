/*
 * Builds a message box on UIBase. MB holds bit flags for box options, and MsgBoxBase reaches its
 * title, message and button nodes by fixed child paths. OnInit sets each button that exists to pop
 * the box from the System layer. OnConfirm and OnCancel replace those handlers with ones that pop
 * the box and then run the caller's callback, and they return the box so calls can be chained. The
 * text setters write straight to the labels. AddBlurObj creates one blurred background behind the
 * box and then reuses it.
 */
using UnityEngine;

public class MB
{
    /// <summary>
    /// Each option is its own bit, so options combine with |. For example, COMMON is
    /// 0x02|0x04|0x08|0x20 = 0x2E, and NO_CANCEL_COMMON drops CANCEL to give 0x2A.
    /// </summary>
    public const byte CONFIRM = 0x02;
    public const byte CANCEL = 0x04;
    public const byte MODAL = 0x08;
    public const byte NONMODAL = 0x10;
    public const byte CLICKOUTCLOSE = 0x20;
    public const byte COMMON = CONFIRM | CANCEL | MODAL | CLICKOUTCLOSE;
    public const byte NO_CANCEL_COMMON = CONFIRM | MODAL | CLICKOUTCLOSE;
}

public class MsgBoxBase : UIBase
{
    private const string LABEL_TITLE = "LabelTitle";
    private const string LABEL_MSG = "LabelMsg";
    private const string BTN_CONFIRM = "BtnConfirm";
    private const string BTN_CANCEL = "BtnCancel";
    private const string LABEL_BTN_CONFIRM = "BtnConfirm/LabelConfirm";
    private const string LABEL_BTN_CANCEL = "BtnCancel/LabelCancel";

    private GameObject blurBgResObj;
    private GameObject blurBgObj;

    #region 生命周期
    protected override void OnInit()
    {
        Trans.Init();
        // The buttons are optional; a handler is wired only when the child node exists.
        if (null != transform.Find(BTN_CONFIRM))
        {
            Trans[BTN_CONFIRM].onClick = () =>
            {
                Singleton<UIMgr>.Instance.PopUI(this, UIMgr.Layer.System);
			};
        }
        if (null != transform.Find(BTN_CANCEL))
        {
            Trans[BTN_CANCEL].onClick = () =>
            {
                Singleton<UIMgr>.Instance.PopUI(this, UIMgr.Layer.System);
			};
        }
    }
	#endregion

	#region 功能
    /// <summary>
    /// 确定按钮回调
    /// </summary>
    public MsgBoxBase OnConfirm(EventDelegate.Callback confirmCallback)
    {
        if (null != transform.Find(BTN_CONFIRM))
        {
            // This handler takes the place of the default one set in OnInit, so it must pop the
            // box itself. The box is popped before the callback runs.
            Trans[BTN_CONFIRM].onClick = () =>
            {
                Singleton<UIMgr>.Instance.PopUI(this, UIMgr.Layer.System);
                confirmCallback();
			};
        }
        return this;
    }

    /// <summary>
    /// 取消按钮回调
    /// </summary>
    public MsgBoxBase OnCancel(EventDelegate.Callback cancelCallback)
    {
        if (null != transform.Find(BTN_CANCEL))
        {
            Trans[BTN_CANCEL].onClick = () =>
            {
                Singleton<UIMgr>.Instance.PopUI(this, UIMgr.Layer.System);
                cancelCallback();
			};
        }
        return this;
    }

    /// <summary>
    /// 设置提示消息
    /// </summary>
    public void SetMsg(string strMsg)
    {
        Trans[LABEL_MSG].text = strMsg;
    }

    /// <summary>
    /// 设置标题
    /// </summary>
    public void SetTitle(string strTitle)
    {
        Trans[LABEL_TITLE].text = strTitle;
    }

    /// <summary>
    /// 设置确定显示文本
    /// </summary>
    public void SetConfirmLabel(string strConfirm)
    {
        // A null or empty label falls back to the key "Confirm" before it goes through
        // UIUtil.XLAT; the Cancel setter below does the same with "Cancel".
        strConfirm = string.IsNullOrEmpty(strConfirm) ? "Confirm" : strConfirm;
        Trans[LABEL_BTN_CONFIRM].text = UIUtil.XLAT(strConfirm);
    }

    /// <summary>
    /// 设置取消显示文本
    /// </summary>
    public void SetCancelLabel(string strCancel)
    {
        strCancel = string.IsNullOrEmpty(strCancel) ? "Cancel" : strCancel;
        Trans[LABEL_BTN_CANCEL].text = UIUtil.XLAT(strCancel);
    }
	#endregion

	#region tools
	/// <summary>
	/// 添加弹出提示框模糊背景
	/// </summary>
	public GameObject AddBlurObj()
    {
        // The blur object is created once and returned on later calls. The loaded prefab is also
        // kept, so rebuilding after the blur object is destroyed does not load it again.
        if(blurBgObj == null)
        {
            if(blurBgResObj == null)
            {
                blurBgResObj = Singleton<ResourceMgr>.Instance.Load<GameObject>(UIFramePath.UIBlur, LoadType.Resources);
            }
            if(blurBgResObj != null)
            {
                blurBgObj = GameObject.Instantiate(blurBgResObj);
                blurBgObj.name = "BlurBg";
                blurBgObj.transform.parent = transform;
                blurBgObj.transform.localScale = new Vector3(1, 1, 1);
                UITexture widget = blurBgObj.GetComponent<UITexture>();
                // The texture is anchored to the box, so it follows the box's size with 2-unit
                // offsets at its edges. Depth -1 draws it beneath widgets of depth 0 or more.
                widget.SetAnchor(transform);
                widget.leftAnchor.Set(0.0f, 2);
                widget.rightAnchor.Set(1.0f, 2);
                widget.bottomAnchor.Set(0.0f, -2);
                widget.topAnchor.Set(1.0f, 2);
                widget.depth = -1;
                return blurBgObj;
            }
            else
            {
                Debuger.LogError("UIMgr MsgBox() No Find UIBlurHQ!");
                // Returns null when the prefab cannot be loaded, so callers have to check the
                // result.
                return null;
            }
        }
        else
        {
            return blurBgObj;
        }
    }
    #endregion
}
