/*
 * Serves as the base for popup windows. Awake marks the window as a popup and places a
 * click-catching mask beneath it, stretched over the UI root, so that clicking outside the content
 * closes it through OnMaskClick. The title helpers fill a title label from a localisation key or
 * from plain text, at the default title path or at a path the caller gives.
 */
using UnityEngine;

public abstract class UIPopup : UIBase
{
    public const string LabelPopUpTitle = "PopUpFrame/PopUpTop/LabelPopUpTitle";

    protected override void Awake()
    {
        // The type is set before base.Awake runs, so it is already in place for anything
        // base.Awake reads.
        mUIType = UIType.Popup;
        base.Awake();

        //弹出遮罩
        var resObj = Singleton<ResourceMgr>.Instance.Load<Object>(UIFramePath.UIMask, LoadType.Resources) as GameObject;
        // Without the mask prefab the popup still opens, but it cannot be closed by clicking
        // outside it.
        if (null == resObj) return;
        var maskObj = Instantiate(resObj) as GameObject;
        ComUtil.AttachIdentity(transform, maskObj.transform);
        var maskWidget = maskObj.GetComponent<UIWidget>();
        // The mask is anchored to the UI root and reaches 2 units past each edge, so it covers the
        // whole root whatever the popup's own size. Depth -1 keeps it under the popup's content.
        maskWidget.SetAnchor(Singleton<UIMgr>.Instance.uiRoot.transform);
        maskWidget.leftAnchor.Set(0.0f, -2);
        maskWidget.rightAnchor.Set(1.0f, 2);
        maskWidget.bottomAnchor.Set(0.0f, -2);
        maskWidget.topAnchor.Set(1.0f, 2);
        maskWidget.depth = -1;
        UITransEvent.Get(maskObj).onClick = OnMaskClick;
    }

    protected virtual void OnMaskClick()
    {
        Singleton<UIMgr>.Instance.PopUI(this, UIMgr.Layer.UI);
    }
    
    protected virtual void SetPopUpTitle(string key)
    {
        Trans[LabelPopUpTitle].text = LocalizationMgr.GetLanguage(key);
    }

    protected virtual void SetPopUpTitleText(string text)
    {
        // Unlike the two-argument SetPopUpTitleText, this overload passes the text through
        // UIUtil.XLAT.
        Trans[LabelPopUpTitle].text = UIUtil.XLAT(text);
    }

    protected virtual void SetPopUpTitle(string title, string key)
    {
        if (string.IsNullOrEmpty(title))
        {
            Debuger.LogError("UIBase Title Path Is Null");
            return;
        }
        Trans[title].text = LocalizationMgr.GetLanguage(key);
    }
    
    protected virtual void SetPopUpTitleText(string title, string text)
    {
        if (string.IsNullOrEmpty(title))
        {
            Debuger.LogError("UIBase Title Path Is Null");
            return;
        }
        Trans[title].text = text;
    }
}
