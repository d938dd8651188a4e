/*
 * A popup for picking a lord portrait from a horizontal scroller. InitItem, run from OnInit, turns
 * icon-change mode on, builds one item per PlayerImageTable row, and reads the change item's shop
 * row to choose between a gold price and an owned count on the confirm button. Centering an item
 * or pressing an arrow updates curIndex, the highlight and the large preview. Update rescales
 * items by their distance from the view center, and confirming stores curIndex before asking the
 * mediator to act.
 */
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.PB.Table;
using System;
class LordChangeIconWindow : UIPopup
{
    private const string nameLabel = "LabelTitle";

    private const string curHeadIcon = "CurHeadIcon";

    private const string scrollView = "ScrollBG/ScrollView";
    private const string grid = "ScrollBG/ScrollView/Grid";
    private const string leftBtn = "LeftButton";
    private const string rightBtn = "RightButton";
    private const string confirmButton = "ConfirmButton";
    private const string confirmButtonLabel = "ConfirmButton/ConfirmButtonLabel";
    private const string cancelButton = "CancelButton";
    private const string cancelButtonLabel = "CancelButton/CancelButtonLabel";
    private const string goldSpr = "ConfirmButton/GoldSpr";
    private const string goldLbl = "ConfirmButton/GoldSpr/GoldLbl";
    private const string propSpr = "ConfirmButton/PropIcon";
    private const string propNumLabel = "ConfirmButton/PropIcon/PropNum";
    public const string OnConfirm="OnConfirm";

    /// <summary>
    /// Item type and subtype passed to GetDataByTypeAndSub to find the change item; only the first
    /// matching row is used.
    /// </summary>
    private int type = 3;
    private int subType = 4001;

    private SpringPanel _springPanel;
    private UICenterOnChild _centerOnChild;
    /// <summary>
    /// Scroll target that OnLeft and OnRight shift by itemOffset. It is resynced from the spring
    /// panel's target whenever an item is centered, so arrow steps start from where a drag came to
    /// rest.
    /// </summary>
    private Vector3 curPos;

    private UIWrapContent _wraper;

    private bool useUpdate = true;
    const float minScale = 0.2f;
    const float maxScale = 0.6f;

    const float itemOffset = 180f;

    /// <summary>
    /// isEnough and needItemID are both set once in InitItem from the shop row and read later by
    /// the confirm dialog.
    /// </summary>
    bool isEnough;
    int needItemID;

    int headIconNum;

    /// <summary>
    /// The selected portrait, 1-based. It is taken from the image row ID when an item is centered
    /// and wrapped within 1..headIconNum by the arrow buttons.
    /// </summary>
    private int curIndex;
    ItemPB itemPBData;



    protected override void OnInit()
    {
        Trans.Init(new string[] { curHeadIcon, leftBtn, scrollView, grid, rightBtn, confirmButton, confirmButtonLabel, cancelButton, cancelButtonLabel, goldSpr, goldLbl });
        _springPanel = ComUtil.GetSafeComponent<SpringPanel>(Trans[scrollView].gameObject);
        _centerOnChild = ComUtil.GetSafeComponent<UICenterOnChild>(Trans[grid].gameObject);
        _wraper = ComUtil.GetSafeComponent<UIWrapContent>(Trans[grid].gameObject);
        InitEvent();
        InitItem();

        Trans[confirmButton].onClick = () => { OnOkBtnClick(); };
    }

    /// <summary>
    /// UICenterOnChild callback. It clears every highlight, highlights the centered item, then
    /// finds the image row by that item's sprite name to load the preview texture and set curIndex.
    /// A missing name or row logs an error and keeps the old preview and index.
    /// </summary>
    void OnDragFinished(GameObject go)
    {
        curPos = _springPanel.target;
        for (int i = 0; i < Trans[grid].transform.childCount; i++) {
            Transform tf = Trans[grid].transform.GetChild(i);
            UpdateHighLightSprState(tf, false);
        }
        UpdateHighLightSprState(go.transform, true);

        string iconName = go.GetComponent<UISprite>().spriteName;
        if (iconName == null) {
            Debuger.LogError("iconName is null");
            return;
        }
        PlayerImagePB imagePB = TableDataMgr.GetTable<PlayerImageTable>().GetDataByImageName(iconName);
        if (imagePB == null) {
            Debuger.LogError("imagePB is null");
            return;
        }
        Texture tex = Singleton<ResourceMgr>.Instance.Load<Texture>("Textures/PlayerAllImage/"+imagePB.Resouce, LoadType.Resources);
        Trans[curHeadIcon].texture.mainTexture = tex;
        curIndex = imagePB.ID;
    }

    /// <summary>
    /// Expects each item to have a child named "HightLight". Without it, an error is logged and
    /// nothing changes.
    /// </summary>
    private void UpdateHighLightSprState(Transform tf, bool isShow)
    {
        Transform highLightSpr = tf.Find("HightLight");
        if (highLightSpr == null) {
            Debuger.LogError("highLight spr is null");
            return;
        }
        highLightSpr.gameObject.SetActive(isShow);
    }

    private void InitEvent()
    {
        Trans[scrollView].scrollView.onStoppedMoving = OnStopMove;
        _centerOnChild.onCenter = OnDragFinished;
        _wraper.onInitializeItem = OnUpdateItem;
        Trans[cancelButton].onClick = () => { Singleton<UIMgr>.Instance.PopUI(this); };

        Trans[leftBtn].onClick = OnLeft;
        Trans[rightBtn].onClick = OnRight;
    }

    private void OnStopMove()
    {
    }
    /// <summary>
    /// Maps the panel's world corners into grid space and takes the midpoint of corners 0 and 2 as
    /// the view center. Each item's scale then falls linearly from maxScale by 0.0016 per unit of
    /// horizontal distance: 0 units gives 0.6, 180 gives 0.312, and 250 gives 0.2. Changes under
    /// 0.001 skip the transform write.
    /// </summary>
    void Update()
    {
        if (!useUpdate)
        {
            return;
        }
        Vector3[] corners = Trans[scrollView].panel.worldCorners;
        for (int i = 0; i < 4; i++) {
            Vector3 vec3 = corners[i];
            vec3 = Trans[grid].transform.InverseTransformPoint(vec3);
            corners[i] = vec3;
        }
        Vector3 center = Vector3.Lerp(corners[0], corners[2], 0.5f);
        for (int i = 0; i < Trans[grid].transform.childCount; i++) {
            Transform tf = Trans[grid].transform.GetChild(i);
            float dis = tf.transform.localPosition.x - center.x;
            dis = Mathf.Abs(dis);
            float scale = -0.0016f * dis + maxScale;
            float tfScale = tf.transform.localScale.x;
            if (Mathf.Abs(tfScale - scale) < 0.001f) {
                continue;
            }
            tf.transform.localScale = Vector3.one*scale;
        }
    }
    /// <summary>
    /// UIWrapContent callback that names the sprite from realIndex wrapped into 0..headIconNum-1.
    /// The C# remainder keeps the sign, so the loop lifts negatives: realIndex -1 with 10 icons
    /// gives 9 and the sprite lingzhu10.
    /// </summary>
    private void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        UISprite uiSprite = go.GetComponent<UISprite>();
        if (uiSprite == null) {
            Debuger.LogError("sprite is null");
            return;
        }
        int index = realIndex % headIconNum;
        while (index < 0) {
            index += headIconNum;
        }
        uiSprite.spriteName = "lingzhu" + (index + 1).ToString("00");
    }

    /// <summary>
    /// Builds the path from curIndex with two digits, so 7 gives
    /// Textures/PlayerAllImage/JS_LingZhu07.
    /// </summary>
    private string GetHeroTexPath(int index)
    {
        return string.Format("Textures/PlayerAllImage/JS_LingZhu{0}", curIndex.ToString("00"));
    }

    private void UpdateHeroTex()
    {
        string path = GetHeroTexPath(curIndex);
        Texture tex = Singleton<ResourceMgr>.Instance.Load<Texture>(path, LoadType.Resources);
        if (null == tex) {
            Debuger.LogError("UpdateHeroTex ResourceMgr.Instance.LoadAsync<Texture> " + path + " texture is null!");
            return;
        }
        Trans[curHeadIcon].texture.mainTexture = tex;
    }

    /// <summary>
    /// Moves the spring target right by one item and steps curIndex back, wrapping 1 to
    /// headIconNum. The highlight and preview update before SpringPanel.Begin animates the scroll
    /// at strength 8.
    /// </summary>
    void OnLeft()
    {
        curPos.x += itemOffset;
        curIndex -= 1;
        curIndex = curIndex == 0 ? headIconNum : curIndex;
        UpdateHighLightState(curIndex);
        UpdateHeroTex();
        SpringPanel.Begin(Trans[scrollView].gameObject, curPos, 8);
    }

    void OnRight()
    {
        curPos.x -= itemOffset;
        curIndex += 1;
        curIndex = curIndex == headIconNum + 1 ? 1 : curIndex;
        UpdateHighLightState(curIndex);
        UpdateHeroTex();
        SpringPanel.Begin(Trans[scrollView].gameObject, curPos, 8);
    }
    /// <summary>
    /// Treats index as 1-based and highlights the grid child at index - 1, so it depends on the
    /// children being in table order. Out-of-range indices leave every highlight cleared and log an
    /// error.
    /// </summary>
    void UpdateHighLightState(int index)
    {
        for (int i = 0; i < Trans[grid].transform.childCount; i++) {
            Transform tf = Trans[grid].transform.GetChild(i);
            UpdateHighLightSprState(tf, false);
        }
        if (index < 1 || index > Trans[grid].transform.childCount) {

            Debuger.LogError("index is above the childcount");
            return;
        }
        Transform realTransform = Trans[grid].transform.GetChild(index - 1);
        UpdateHighLightSprState(realTransform, true);
    }
    /// <summary>
    /// Turns off the icon-change mode set in InitItem, then broadcasts PreClose, which the mediator
    /// uses to release its reference.
    /// </summary>
    public override void OnPreClose()
    {
        Singleton<LordDataCenter>.Instance.UpdateChangeIconState(false);
        Broadcast(PreClose);
    }
    
    protected override  void OnMaskClick()
    {
       
    }

    /// <summary>
    /// The chosen icon ID is stored before asking. With no owned item the prompt quotes the gold
    /// price and sends the request only if the held currency of the shop row covered the shop
    /// cost when the window opened; otherwise the owned item is used.
    /// </summary>
    void OnOkBtnClick()
    {
        Singleton<LordDataCenter>.Instance.UpdateLordIconID(curIndex);
        if (Singleton<ServerDataMgr>.Instance.GetItemInfoNum(itemPBData.ID) == 0)
        {
            // Lord_Txt01 is filled with the gold label text, which InitItem set to the shop price
            // of the item.
            string dic = string.Format(UIUtil.XLAT("Lord_Txt01"), Trans[goldLbl].text);
            Singleton<UIMgr>.Instance.MsgBox(dic, MB.NO_CANCEL_COMMON).OnConfirm(() =>
            {
                if (isEnough)
                {

                    AppFacade.Instance.SendNotification(NotifyConst.click_change_icon_btn);
                }
                else
                {
                    // Which shortage message appears depends on whether the shop row's currency is
                    // gold.
                    if (needItemID == (int)ItemBaseType.Gold)
                    {
                        Singleton<UIMgr>.Instance.MsgBox(LocalizationMgr.GetLanguage("AltarText10"), MB.COMMON);
                    }
                    else
                    {
                        Singleton<UIMgr>.Instance.MsgBox(LocalizationMgr.GetLanguage("Error8001"), MB.COMMON);
                    }
                }
            });
        }
        else
        {
            string dic = string.Format(UIUtil.XLAT("Lord_Txt03"));
            Singleton<UIMgr>.Instance.MsgBox(dic, MB.NO_CANCEL_COMMON).OnConfirm(() =>
            {
                // With the item owned, confirming sends the change request only while
                // isLordChangeIcon is set. Otherwise the show notification is sent, which the
                // mediator ignores while it still holds a window.
                if (Singleton<LordDataCenter>.Instance.isLordChangeIcon)
                {
                    AppFacade.Instance.SendNotification(NotifyConst.click_change_icon_btn);
                }
                else
                {
                    AppFacade.Instance.SendNotification(NotifyConst.show_change_icon_win);
                }
            });
        }
    }

    void InitItem()
    {
        // Set before any early return below, so icon-change mode is on even when the table lookups
        // fail.
        Singleton<LordDataCenter>.Instance.UpdateChangeIconState(true);
        List<PlayerImagePB> imageDataList= TableDataMgr.GetTable<PlayerImageTable>().GetAllData();
        if (imageDataList == null)
            return;
        headIconNum = imageDataList.Count;

        for (int i = 0; i < headIconNum; i++)
        {
            GameObject go = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Panel/LordDetail/LordHeadIconItem",ResourceMgr.PoolType.ui,LoadType.Resources);
            ComUtil.AttachIdentity(Trans[grid].transform, go.transform);
            go.GetComponent<UISprite>().spriteName = imageDataList[i].Icon;
            // Items start at minScale, and Update resizes them from the next frame.
            go.transform.localScale = Vector3.one * minScale;
        }
        Trans[grid].grid.Reposition();
        Trans[nameLabel].text = UIUtil.XLAT("Lord_Txt02", true);
        Trans[cancelButtonLabel].text = UIUtil.GetBoldBBCodeString("CANCEL");
        Trans[confirmButtonLabel].gameObject.SetActive(true);
        Trans[confirmButtonLabel].text = UIUtil.GetBoldBBCodeString("CONFIRM");
        // An empty list logs an error and skips the shop and price setup that follows.
        List<ItemPB> itemDataList = TableDataMgr.GetTable<ItemTable>().GetDataByTypeAndSub(type, subType);
        if (itemDataList.Count <= 0)
        {
            Debuger.LogError("itemDataList is null");
            return;
        }
        itemPBData = itemDataList[0];

        ShopPB shopData = TableDataMgr.GetTable<ShopTable>().GetData(itemDataList[0].ShopID);
        if (shopData == null)
        {
            Debuger.LogError("shopData is null");
            return;
        }
        // Sufficiency of the currency the shop row names is checked once at open; later changes
        // are not seen until the window is rebuilt.
        isEnough = shopData.NeedItem.Count <= Singleton<ServerDataMgr>.Instance.GetItemInfoNum(shopData.NeedItem.ItemID);
        needItemID = shopData.NeedItem.ItemID;
    

        // With none of the item owned, the button shows the gold price from the shop table;
        // otherwise it shows the owned count.
        if (Singleton<ServerDataMgr>.Instance.GetItemInfoNum(itemPBData.ID) == 0)
        {
            Trans[propSpr].activeSelf = false;
            Trans[goldSpr].activeSelf = true;
            Trans[goldLbl].text = TableDataMgr.GetTable<ShopTable>().GetMoneyByPropID(itemPBData.ID).ToString();
        }
        else
        {
            Trans[goldSpr].activeSelf = false;
            Trans[propSpr].activeSelf = true;
            Trans[propNumLabel].text = Singleton<ServerDataMgr>.Instance.GetItemInfoNum(itemPBData.ID).ToString();
        }
    }
}
