/*
 * A recycled row in the mail list shows one mail, looked up by Index in a data holder owned by the
 * mail entry mediator. The row shows sender or main text, subtext, time, an unread dot, an
 * attachment icon and a selection toggle. The static inSelectMode flag is shared by every row. It
 * is applied through ShowSelect both when a row is enabled and when it is redrawn. Selection and
 * clicks are written back through the data holder and the mediator, so the state lives in the data
 * and not in the reused row.
 */
using System;
using UnityEngine;
using LitJson;

public class MailLoopItem : LoopItem
{
    public const string SelectBox = "selectBox";
    public const string Time = "time";
    public const string attachIcon = "attachIcon";
    public const string view = "view";

    public const string Icon = "view/frame/type_icon";
    public const string PlayerIcon = "view/frame/PlayerIcon";
    public const string IconTexture = "view/frame/iconTexture";
    public const string MainTxt = "view/MainTxt";
    public const string SubTxt = "view/SubTxt";
    public const string Dot = "view/frame/dot";
    private bool _showSelect = false;

    /// <summary>
    /// These are the view's local positions without and with select mode. Turning select mode on
    /// moves the row content 73 units right on x, next to the now visible select box.
    /// </summary>
    Vector3 unmodePos = Vector3.zero;
    Vector3 modePos = new Vector3(73f, 0, 0);

    public bool BeSelected { get; set; }

    /// <summary>
    /// The setter shows or hides the select box and moves the view node in the same step, so the
    /// two always agree.
    /// </summary>
    public bool ShowSelect
    {
        get { return _showSelect; }
        set
        {
            _showSelect = value;
            Trans[SelectBox].gameObject.SetActive(value);

            Trans[view].transform.localPosition = value ? modePos : unmodePos;
        }
    }

    /// <summary>
    /// Every row reads the same holder from the mediator singleton, so a row keeps no data list of
    /// its own.
    /// </summary>
    public LoopDataHolder<MailBase> LDH
    {
        get { return BaseMediator<MailEntryMediator, MailEntryWindow>.Instance.Ldh; }
    }

    /// <summary>
    /// A recycled row that becomes active again picks up the current shared select mode.
    /// </summary>
    protected override void OnEnable()
    {
        ShowSelect = inSelectMode;
    }

    protected override void OnInit()
    {
        base.OnInit();
        Trans.Init(new string[] { SelectBox, Icon, IconTexture, MainTxt, SubTxt, Time, Dot, attachIcon, view, PlayerIcon });
        InitEvent();
    }

    private void InitEvent()
    {
        UITransEvent.Get(gameObject).onClick = OnItemClick;

        Trans[SelectBox].onClick = OnSelectBtnClick;
    }

    /// <summary>
    /// The unread dot is hidden at once, before the mediator handles the click for this Index.
    /// </summary>
    private void OnItemClick()
    {
        Trans[Dot].gameObject.SetActive(false);
        BaseMediator<MailEntryMediator, MailEntryWindow>.Instance.OnItemClick(Index);
    }

    /// <summary>
    /// The toggle state is stored in the data holder by Index. Because rows are reused, InitView
    /// later restores the toggle from vo.IsSelected.
    /// </summary>
    private void OnSelectBtnClick()
    {
        bool isSelected = Trans[SelectBox].toggle.value;
        LDH.SetSelected(Index, isSelected);
    }

    public void SetSelectedState(bool select)
    {
        Trans[SelectBox].toggle.value = select;
    }

    /// <summary>
    /// One flag shared by every row. OnEnable and InitView read it.
    /// </summary>
    public static bool inSelectMode = false;

    /// <summary>
    /// The mail is fetched through the Index property, not the index argument.
    /// </summary>
    protected override void InitView(int index)
    {
        wrapDragsc.ReFind();
        ShowSelect = inSelectMode;

        MailBase vo = LDH.GetDataByIndex(Index);

        string content_frontpart = string.Format("[b]{0}[-]", vo.mail.from_user);

        // Player mail shows the sender's hero sprite and a main text of the form
        // "[P][b]sender[-]", where P is the translated "Player Mail". Other mail shows vo.MainText
        // with the type icon.
        bool isplayertype = vo.mail.content.type == (int)MailContentType.PlayerMail;

        Trans[PlayerIcon].activeSelf = isplayertype;
        Trans[Icon].activeSelf = !isplayertype;

        if (isplayertype)
        {
            content_frontpart = string.Format("{0}{1}", "[" + UIUtil.XLAT("Player Mail") + "]", content_frontpart);

            Trans[PlayerIcon].spriteName = MailMgr.GetHeroIcon(vo.mail.from_user_icon);
            Trans[MainTxt].text = content_frontpart;
        }
        else
        {
            Trans[MainTxt].text = vo.MainText;
        }

        // GetRestrictedString writes SubText into the SubTxt label.
        UIUtil.GetRestrictedString(vo.SubText, Trans[SubTxt].label);

        Trans[Time].text = DataUtil.GetTimeConvert1(vo.mail.send_time);

        Trans[SelectBox].toggle.value = vo.IsSelected;
        Trans[SelectBox].gameObject.SetActive(inSelectMode);

        //未读消息
        Trans[Dot].gameObject.SetActive(!vo.GetReaded());
        //附件
        bool hasatt = vo.mail.received == 0 && vo.mail.items.Count != 0;
        // The attachment icon shows only when received is 0 and the mail has at least one item.
        Trans[attachIcon].activeSelf = hasatt;

        // A null icon name falls back to sprite "1".
        Trans[Icon].spriteName = vo.Icon ?? "1";
    }

    private string GetTexturePath(string ori)
    {
        return string.Format("Textures/Mail/{0}", ori);
    }

    /// <summary>
    /// On a failed load, the path (if known) is logged and the root table is repositioned. On
    /// success the loaded Texture2D goes into the IconTexture node's UITexture, if that component
    /// exists.
    /// </summary>
    private void LoadResComplete(AssetResource asset)
    {
        if (asset == null || asset.resObj == null)
        {
            Debuger.LogError("资源加载失败。" + (asset != null ? asset.path : string.Empty));
            Trans.Root.table.Reposition();
            return;
        }

        UITexture texture = Trans[IconTexture].transform.GetComponent<UITexture>();
        if (texture == null) { return; }

        texture.mainTexture = asset.resObj as Texture2D;
    }

    /// <summary>
    /// An editor context-menu action that logs this row's mail serialized to JSON with LitJson.
    /// </summary>
    [ContextMenu("print mail id")]
    public void PrintMailId()
    {
        MailBase vo = LDH.GetDataByIndex(Index);

        Debuger.Log(JsonMapper.ToJson(vo));
    }
}
