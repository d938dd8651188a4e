/*
 * Shows one chat message as a pooled row of a loop list. Awake caches the child widgets and wires
 * the head, bubble and translate clicks. The LoopItem InitView(int) fetches the ChatVO at index-1
 * of the current chat queue and passes it to InitView(ChatVO), which fills the avatar, name, time
 * and content. ReDraw then lays the row out, mirrored to the right side when the sender is the
 * local user. Bubble clicks send a notification chosen by message type. Translation state is kept
 * on the ChatVO itself, and ChatMediator is told after each switch.
 */
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class ChatItem : LoopItem, IPoolRelease
{
    public static string PrefabPath = "Prefabs/UI/Chat/chatItem";

    /// <summary>
    /// headOffsetY is the vertical step between the head/name line and the bubble top. headOffsetX
    /// is the inset from the item edge to the head centre.
    /// </summary>
    static int headOffsetY = 30;
    static int headOffsetX = 61;

    #region UI组件

    BoxCollider diBox;
    UIDragScrollView iconDsc, diDsc;
    UITexture head;
    UISprite headSpr;
    UILabel pName, time;
    UISprite di;

    Transform contentRoot;

    ChatMergeTools merge;
    UIPanel panel;
    UISprite translateBtn;
    #endregion

    #region Data
    protected ChatVO chatData;
    protected bool bSelf;
    protected int itemWidth;
    protected int itemHeight;
    protected string pNnameColor;

    protected string unionColor;
    protected string timeColor;
    /// <summary>
    /// IsUp is set by EnsureTipsShowPos and sent with tipsShowPos to the voice popup.
    /// </summary>
    bool IsUp;
    private Vector3 tipsShowPos = Vector3.zero;
    /// <summary>
    /// ShowingContent is the text as displayed. It is also the source text sent for translation.
    /// </summary>
    private string ShowingContent = string.Empty;
    #endregion

    /// <summary>
    /// mailVo is only built for spy-report messages, and OnDiClick reads it.
    /// </summary>
    MailBase mailVo;

    protected override void Awake()
    {
        base.Awake();

        head = transform.Find("head").GetComponent<UITexture>();
        headSpr = transform.Find("headSpr").GetComponent<UISprite>();

        pName = transform.Find("name").GetComponent<UILabel>();
        time = transform.Find("time").GetComponent<UILabel>();
        di = transform.Find("di").GetComponent<UISprite>();
        translateBtn = transform.Find("translateBtn").GetComponent<UISprite>();

        diDsc = di.GetComponent<UIDragScrollView>();
        diBox = di.GetComponent<BoxCollider>();

        iconDsc = headSpr.GetComponent<UIDragScrollView>();
        panel = transform.GetComponentInParent<UIPanel>();

        contentRoot = transform.Find("contentRoot");
        // merge renders the message content under contentRoot. ReDraw reads its measured height
        // and width to size and place the bubble.
        merge = new ChatMergeTools(460, 40, contentRoot, ChatMergeShowType.ChatMain);
        // itemWidth is read once. ReDraw uses it to put the head at the item's left or right edge.
        itemWidth = this.wrapWidget.width;

        UITransEvent.Get(di.gameObject).onClick = OnDiClick;
        UITransEvent.Get(translateBtn.gameObject).onClick = OnTranslateBtnClick;
        UITransEvent.Get(headSpr.gameObject).onClick = OnHeadClick;
    }

    private void OnHeadClick()
    {
        // Clicking your own avatar does nothing.
        if (bSelf)
        {
            return;
        }
        AppFacade.Instance.SendNotification("show_other_lord_detail_win", chatData.packData.pid);
    }

    void OnDiClick()
    {
        // A click that arrives before any message is bound is ignored. Message types with no case
        // here also do nothing.
        if (null == chatData)
        {
            return;
        }
        switch (chatData.packData.type)
        {
            case 101: //语音
                // The popup anchor must be computed before the notification, because tipsShowPos
                // and IsUp are sent with it.
                EnsureTipsShowPos();
                AppFacade.Instance.SendNotification("OpenChatFuncBtnsWindow", chatData, tipsShowPos, IsUp);
                break;
            case 110: //移动城
                int x = 0;
                int y = 0;
                // The coordinates are parsed out of the message text. The notification then moves
                // the map there with a simulated tile click.
                ChatMgr.Instance.GetPosNum(chatData.packData.message, out x, out y);
                CurrentCoordinateVO coordinate = new CurrentCoordinateVO
                {
                    X = x,
                    Y = y,
                    IsSimulateClickTile = true
                };
                AppFacade.Instance.SendNotification("TransmitCoordinate", coordinate);
                break;
            case ChatType.MSG_SPY_REPORT: //战报
                // mailVo was decoded in InitView when this message was bound.
                AppFacade.Instance.SendNotification("ShowFightDetailWindow", mailVo);
                break;
        }
    }

    void OnTranslateBtnClick()
    {
        // Once a translation has been fetched, later clicks only toggle between original and
        // translated text without a new request.
        if (chatData.translatedInit)
        {
            chatData.showTranslate = !chatData.showTranslate;
            ChatMediator.Instance.OnTranslateSwitch();
        }
        else
        {
            // The ChatVO is copied to a local so the async result lands on the clicked message,
            // even if this pooled item is rebound to another message before the reply arrives.
            ChatVO vo = chatData;
            ChatMgr.Instance.TransAsync(ShowingContent, (string result) =>
            {
                vo.translatedContent = result;
                vo.showTranslate = !vo.showTranslate;
                vo.translatedInit = true;
                ChatMediator.Instance.OnTranslateSwitch();
            });
        }
    }

    public void InitView(ChatVO vo)
    {
        wrapDragsc.ReFind();
        diDsc.ReFind();
        iconDsc.ReFind();
        chatData = vo;
        ChatPack data = chatData.packData;
        int userid = UserDataMgr.Instance.UserID;
        // bSelf controls the mirrored layout, the ignored head click and whether the translate
        // button is shown.
        bSelf = (userid == chatData.packData.pid);
        int icon = data.icon;
        PlayerImagePB image = TableDataMgr.GetTable<PlayerImageTable>().GetData(icon);
        if (null == image)
        {
            // This fallback sprite is used when the icon id has no row in PlayerImageTable.
            headSpr.spriteName = "lingzhu02";
        }
        else
        {
            headSpr.spriteName = image.Icon;
        }
        string name = data.name;
        if (!string.IsNullOrEmpty(data.u_s_name))
        {
            // The union short name is prefixed, e.g. u_s_name "ABC" and name "Bob" give
            // "[ABC]Bob".
            name = string.Format("[{0}]{1}", data.u_s_name, name);
        }
        pName.text = name;

        time.text = DataUtil.GetTimeConvert1(data.time);
        // The translate button is shown for other players' messages, then hidden again below for
        // spy reports and type 110.
        translateBtn.gameObject.SetActive(!bSelf);
        if (chatData.packData.type == ChatType.MSG_SPY_REPORT) //战报
        {
            // For a spy report the message body is a Base64 Mail. It is wrapped in a MailBase with
            // its flags cleared for the fight detail window.
            Mail mail = ChatMgr.Base64ToMail(data.message);
            mailVo = new MailBase();
            mailVo.mail = mail;
            mailVo.IsCollection = 0;
            mailVo.IsShare = 0;
            mailVo.IsDelete = false;
            translateBtn.gameObject.SetActive(false);
        }
        else if (chatData.packData.type == 110)
        {
            translateBtn.gameObject.SetActive(false);
        }
        // The content must be set on merge before ReDraw, because ReDraw reads merge's height and
        // width.
        ShowingContent = ChatMgr.Instance.GetRealShowText(vo);
        merge.SetContent(ShowingContent);
        ReDraw();
    }

    protected virtual void ReDraw()
    {
        // The bubble is 500 wide. Its height is the content height plus 20, with a floor of 88.
        // For example, content 40 gives 60, raised to 88; content 100 gives 120.
        di.width = 500;
        di.height = merge.GetMergeHeight() + 20;
        if (di.height < 88)
        {
            di.height = 88;
        }

        // pos is local to the item's centre and is walked step by step from head to bubble, name,
        // time and content. Each step depends on the adjustments before it. With a bubble height
        // of 88, the head top sits at y=(88+30)/2=59 and the bubble top at 29.
        Vector3 pos = Vector3.zero;

        // icon init
        pos.y = (di.height + headOffsetY) * 0.5f;

        head.pivot = UIWidget.Pivot.Top;
        headSpr.pivot = UIWidget.Pivot.Top;

        if (bSelf)
        {
            // Own messages put the head 61 in from the right edge, others 61 in from the left. For
            // example, an item width of 640 gives x=259 or -259.
            pos.x += itemWidth * 0.5f;
            pos.x -= headOffsetX;
        }
        else
        {
            pos.x -= itemWidth * 0.5f;
            pos.x += headOffsetX;
        }
        head.transform.localPosition = pos;
        headSpr.transform.localPosition = pos;
        // di init
        pos.y -= headOffsetY;

        if (bSelf)
        {
            di.spriteName = "TY_LiaoTianDikuang01";
            di.pivot = UIWidget.Pivot.TopRight;
            pos.x -= head.width * 0.5f;
            pos.x -= 10;
            // The own bubble uses a mirrored sprite via negative x scale. pos.x is shifted by the
            // bubble width to place it and then restored, so later steps again start just beside
            // the head.
            di.transform.localScale = new Vector3(-1f, 1f, 1f);
            pos.x -= di.width;
            di.transform.localPosition = pos;
            pos.x += di.width;
        }
        else
        {
            di.spriteName = "TY_LiaoTianDikuang";
            di.pivot = UIWidget.Pivot.TopLeft;
            pos.x += head.width * 0.5f;
            pos.x += 10;
            di.transform.localScale = Vector3.one;
            di.transform.localPosition = pos;
        }

        // The collider is resized after the bubble size changes so clicks cover the whole new
        // bubble.
        NGUITools.UpdateWidgetCollider(di.gameObject);
        if (!bSelf)
        {
            Vector3 tPos = pos;
            // The translate button sits 545 right of the bubble's left edge, past the 500-wide
            // bubble, and 45 down.
            tPos.x += 545;
            tPos.y -= 45;
            translateBtn.transform.localPosition = tPos;
        }

        //name&& time init

        pos.y += headOffsetY;
        // pos.y is back on the head line. The name goes 15 in from the head, and the time goes 485
        // further toward the far side, pivoted outward.
        if (bSelf)
        {

            pName.pivot = UIWidget.Pivot.TopRight;
            pos.x -= 15;
        }
        else
        {

            pName.pivot = UIWidget.Pivot.TopLeft;
            pos.x += 15;
        }
        pName.transform.localPosition = pos;

        if (bSelf)
        {
            time.pivot = UIWidget.Pivot.TopLeft;
            pos.x -= 485;
            time.transform.localPosition = pos;
            pos.x += 485;
        }
        else
        {
            time.pivot = UIWidget.Pivot.TopRight;
            pos.x += 485;
            time.transform.localPosition = pos;
            pos.x -= 485;
        }

        pos.y -= headOffsetY;

        // Content starts 20 below the bubble top. For own messages its left edge is pulled back by
        // the merged width, so it ends 10 short of the head side.
        pos.y -= 20;
        if (bSelf)
        {
            pos.x -= 10;
            pos.x -= merge.GetMergeWidth();
        }
        else
        {
            pos.x += 10;
        }
        contentRoot.localPosition = pos;


    }

    private void EnsureTipsShowPos()
    {
        float itemY = panel.transform.localPosition.y;
        IsUp = true;
        // IsUp turns false when the item's y plus the panel's y is above zero. The anchor then
        // drops by the bubble height instead of staying at the bubble top.
        if (itemY + transform.localPosition.y > 0)
        {
            IsUp = false;
        }

        Vector3 temp = Vector3.zero;

        if (bSelf)
        {
            temp.x -= di.width;
            temp.x += 80f;
        }
        else
        {
            temp.x += 80f;
        }

        temp.y -= IsUp ? 0 : di.height;
        // The offset is local to the bubble, so TransformPoint applies the bubble's transform,
        // including the mirrored scale of own messages, to get a world position.
        tipsShowPos = di.transform.TransformPoint(temp);
    }

    public void ReleaseToPool()
    {
        // The row is returned to the UI pool rather than destroyed, which is why InitView rebinds
        // every field.
        ResourceMgr.Instance.ReleaseObj(gameObject, ResourceMgr.PoolType.ui);
    }

    #region LoopItem

    protected override void InitView(int index)
    {
        ChatQueue cq = ChatDataCenter.Instance.GetCurChatQueue();
        // Loop indices are one-based here. A missing message logs an error and leaves whatever the
        // row last showed.
        ChatVO vo = cq.GetItem(index - 1);
        if (null == vo)
        {
            Debuger.LogError("!!!");
            return;
        }
        InitView(vo);
    }
    #endregion
}
