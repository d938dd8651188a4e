/// <summary>
/// Contacts picker window whose list is filled by LoopTool from the contact count in
/// ContactsMediator's data holder, refreshed on every show. Its buttons act by broadcasting named
/// events: allSelect carries the toggled state, switchTab carries 1 or 2 for the two tabs, and both
/// the ensure and close buttons broadcast ensureBtn and then pop the window.
/// </summary>
public class ContactsWindow : UIBase
{
    public const string closeBtn = "Top/closeButton";
    public const string titleLabel = "Top/NameLabel";
    public const string leftTab = "Toggle/leftTab";
    public const string rightTab = "Toggle/rightTab";
    public const string scrollView = "scrollViewBg/scrollView";
    public const string allSelect = "CtrlNode/grid/allSelect";
    public const string ensureBtn = "CtrlNode/grid/ensureBtn";
    public const string switchTab = "switchTab";

    /// <summary>
    /// Flipped on each all-select click; the first click broadcasts true, the next false.
    /// </summary>
    bool AllSelectState = false;

    LoopTool loopTool;

    public ContactsWindow()
    {
    }

    LoopDataHolder<ContactsVO> dataHolder
    {
        get { return ContactsMediator.Instance.Ldh; }
    }

    protected override void OnInit()
    {
        Trans.Init(closeBtn, titleLabel, leftTab, rightTab, scrollView, allSelect, ensureBtn);
        loopTool = transform.Find("scrollViewBg/scrollView/loopTool").GetComponent<LoopTool>();

        InitEvent();
    }

    private void InitEvent()
    {
        var t = Trans;

        t[closeBtn].onClick = () => { OnEnsureBtnClick(); };
        t[allSelect].onClick = () =>
        {
            Broadcast(allSelect, AllSelectState = !AllSelectState);
        };
        t[ensureBtn].onClick = OnEnsureBtnClick;
        t[leftTab].onClick = () => { Broadcast(switchTab, 1); };
        t[rightTab].onClick = () => { Broadcast(switchTab, 2); };

        UIUtil.SetToggleLabelGraySwitch(t[leftTab]);
        UIUtil.SetToggleLabelGraySwitch(t[rightTab]);
    }

    void OnEnsureBtnClick()
    {
        Broadcast(ensureBtn);
        Singleton<UIMgr>.Instance.PopUI(this, UIMgr.Layer.UI);
    }

    void Start()
    {
        var t = Trans;
        t[titleLabel].text = "通讯录";
        t[leftTab].text = "好友";
        t[rightTab].text = "联盟";
    }

    protected override void OnShow()
    {
        RefreshView();
    }

    public override void OnPreClose()
    {
        Broadcast(PreClose);
    }

    public void RefreshView()
    {
        // LoopTool gets the count and calls back with each item it lays out and its index, which
        // the item uses to read its contact.
        loopTool.Init(dataHolder.GetData().Count, (item, index) => { item.Init(index); });
    }
}
