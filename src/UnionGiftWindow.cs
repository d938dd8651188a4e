/*
 * Full-screen window with two tabs, union gifts and personal gifts, each a pooled list of item
 * prefabs in its own scroll view. InitUnionGiftWindow and InitPersonalGiftWindow rebuild their
 * grid from UnionGiftDataCenter and set the tab toggles. isShowUnionGift records which tab was
 * built last. The tab and record buttons broadcast showUnionGift, showPersonalGift or
 * showRewardRecord rather than switching content themselves. Closing returns both grids' items to
 * the pool before PreClose is broadcast.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

internal class UnionGiftWindow : UIFullScreen
{
    private const string unionGiftScrollview = "Toggle/UnionGiftContainer/ScrollView";
    private const string unionGiftGrid = "Toggle/UnionGiftContainer/ScrollView/UnionGiftGrid";

    private const string personalGiftScrollview = "Toggle/PersonalGiftContainer/ScrollView";
    private const string personalGiftGrid = "Toggle/PersonalGiftContainer/ScrollView/PersonalGiftGrid";

    private const string anonymityToggle = "Toggle/PersonalGiftContainer/anonymityToggle";
    private const string anonymityLabel = "Toggle/PersonalGiftContainer/anonymityToggle/Label";

    private const string closeBtn = "Top/CloseButton";
    private const string backButton = "Top/BackButton";

    private const string personalGiftBtn = "Toggle/PersonalGiftBtn";
    private const string personalGiftButtonLabel = "Toggle/PersonalGiftBtn/Label";
    private const string unionGiftBtn = "Toggle/UnionGiftBtn";
    private const string unionGiftButtonLabel = "Toggle/UnionGiftBtn/Label";

    private const string rewardRecordBtn = "Toggle/UnionGiftContainer/rewardRecordBtn";
    private const string rewardRecordLabel = "Toggle/UnionGiftContainer/rewardRecordBtn/Label";

    private const string unionGiftContainer = "Toggle/UnionGiftContainer";
    private const string personalGiftContainer = "Toggle/PersonalGiftContainer";

    private const string nameLabel = "Top/NameLabel";

    /// <summary>
    /// Event names this window broadcasts when a tab button or the record button is pressed.
    /// </summary>
    public const string showPersonalGift = "showPersonalGift";
    public const string showUnionGift = "showUnionGift";
    public const string showRewardRecord = "showRewardRecord";

    /// <summary>
    /// True after the union tab was built and false after the personal tab; the tab click handlers
    /// use it to ignore clicks on the tab already shown.
    /// </summary>
    private bool isShowUnionGift = false;
    private List<int> personalGiftList = new List<int>();
    public UnionGiftWindow() { }

    protected override void OnInit()
    {
        Trans.Init(unionGiftScrollview, unionGiftGrid, personalGiftScrollview, personalGiftGrid, anonymityToggle,
            closeBtn, personalGiftBtn, unionGiftBtn);
        InitEvent();
        InitWindow();
    }

    private void InitEvent()
    {
        Trans[closeBtn].onClick = OnCloseBtnClick;
        Trans[backButton].onClick = OnBackBtnClick;
        Trans[personalGiftBtn].onClick = OnPersonalGiftButtonClick;
        Trans[unionGiftBtn].onClick = OnUnionGiftButtonClick;
        Trans[rewardRecordBtn].onClick = () =>
        {
            Broadcast(showRewardRecord);
        };
        UIUtil.SetToggleLabelGraySwitch(Trans[personalGiftBtn]);
        UIUtil.SetToggleLabelGraySwitch(Trans[unionGiftBtn]);
    }

    private void InitWindow()
    {
        Trans[nameLabel].text = UIUtil.XLAT("GiftName5", true, false);
        Trans[unionGiftButtonLabel].text = UIUtil.XLAT("GiftName5", true, false);
        Trans[personalGiftButtonLabel].text = UIUtil.XLAT("PersonalGift", true, false);
        Trans[anonymityLabel].text = UIUtil.XLAT("AnonymousSending", false, false);
        Trans[rewardRecordLabel].text = UIUtil.XLAT("Record", true, false);
    }

    public void InitUnionGiftWindow()
    {
        // Existing items go back to the pool first, so calling this again rebuilds the list
        // instead of appending to it.
        UIUtil.ReleaseUIObj(Trans[unionGiftGrid].transform, false);
        isShowUnionGift = true;
        Trans[unionGiftContainer].gameObject.SetActive(true);
        Trans[personalGiftBtn].toggle.value = false;
        Trans[unionGiftBtn].toggle.value = true;
        int dataCount = Singleton<UnionGiftDataCenter>.Instance.GetDataCount();
        List<int> receivedGiftLst = new List<int>();
        // Two passes set the order. Unclaimed gifts are attached in data order first, and the
        // indices of received ones are collected to be attached after them.
        for (int i = 0; i < dataCount; i++)
        {
            UnionGiftItemData data = Singleton<UnionGiftDataCenter>.Instance.GetItemDataByIndex(i);
            // A gift whose received count has reached the table's Num is marked received. For
            // example, Num 5 with 5 receivers sets received_state to true, which sends the gift to
            // the second pass.
            if (data.unionGiftItem.received_player_num >= data.unionGiftPB.Num)
            {
                data.unionGiftItem.received_state = true;
            }
            if (data.unionGiftItem.received_state == false)
            {
                var itemObj = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Panel/Union/UnionGift/UnionGiftItem", ResourceMgr.PoolType.ui, LoadType.Resources);
                ComUtil.AttachIdentity(Trans[unionGiftGrid].transform, itemObj.transform);
                itemObj.GetComponent<UIDragScrollView>().scrollView = Trans[unionGiftScrollview].scrollView;
                itemObj.GetComponent<UnionGiftItems>().InitItem(data);
            }
            else
            {
                receivedGiftLst.Add(i);
            }
        }

        // The second pass attaches the gifts collected above, so received or full gifts appear
        // below the unclaimed ones.
        for (int i = 0; i < receivedGiftLst.Count; i++)
        {
            UnionGiftItemData data = Singleton<UnionGiftDataCenter>.Instance.GetItemDataByIndex(receivedGiftLst[i]);
            if (data.unionGiftItem.received_state)
            {
                var itemObj = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Panel/Union/UnionGift/UnionGiftItem", ResourceMgr.PoolType.ui, LoadType.Resources);
                ComUtil.AttachIdentity(Trans[unionGiftGrid].transform, itemObj.transform);
                itemObj.GetComponent<UIDragScrollView>().scrollView = Trans[unionGiftScrollview].scrollView;
                itemObj.GetComponent<UnionGiftItems>().InitItem(data);
            }
        }

        // Reposition lays out the newly attached children, and ResetPosition returns the scroll
        // view to its start.
        Trans[unionGiftGrid].grid.Reposition();
        Trans[unionGiftScrollview].scrollView.ResetPosition();
    }

    public void InitPersonalGiftWindow()
    {
        UIUtil.ReleaseUIObj(Trans[personalGiftGrid].transform, false);
        isShowUnionGift = false;
        Trans[personalGiftContainer].gameObject.SetActive(true);
        Trans[personalGiftBtn].toggle.value = true;
        Trans[unionGiftBtn].toggle.value = false;

        // The personal list becomes the data center's list of gift ids, and each id is looked up
        // in UnionGiftTable for the item's display data.
        personalGiftList.Clear();
        personalGiftList = Singleton<UnionGiftDataCenter>.Instance.GetPersonalGiftData();
        for (int i = 0; i < personalGiftList.Count; i++)
        {
            var itemObj = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Panel/Union/UnionGift/PersonalGiftItem", ResourceMgr.PoolType.ui, LoadType.Resources);
            ComUtil.AttachIdentity(Trans[personalGiftGrid].transform, itemObj.transform);
            itemObj.GetComponent<UIDragScrollView>().scrollView = Trans[personalGiftScrollview].scrollView;
            SoltaTo.PB.Table.UnionGiftPB personalGiftTable = SoltaTo.PB.Table.TableDataMgr.GetTable<SoltaTo.PB.Table.UnionGiftTable>().GetData(personalGiftList[i]);
            // An id missing from the table ends the method here, so later ids and the grid layout
            // calls below are not run.
            if (personalGiftTable == null)
            {
                return;
            }
            itemObj.GetComponent<PersonalGiftItem>().InitItem(personalGiftTable);
        }
        Trans[personalGiftGrid].grid.Reposition();
        Trans[personalGiftScrollview].scrollView.ResetPosition();
    }

    /// <summary>
    /// Broadcasts only when switching away from the personal tab; clicking the tab already shown
    /// does nothing.
    /// </summary>
    private void OnUnionGiftButtonClick()
    {
        if (isShowUnionGift == false)
        {
            Broadcast(showUnionGift);
        }
    }

    /// <summary>
    /// Mirrors the union tab handler: it broadcasts only while the union tab is the one currently
    /// built.
    /// </summary>
    private void OnPersonalGiftButtonClick()
    {
        if (isShowUnionGift == true)
        {
            Broadcast(showPersonalGift);
        }
    }

    public override void OnPreClose()
    {
        // Items from both grids go back to the pool before PreClose is broadcast, whichever tab
        // was shown.
        ReleaseToPool();
        Broadcast(PreClose);
    }

    public void ReleaseToPool()
    {
        UIUtil.ReleaseUIObj(Trans[unionGiftGrid].transform, false);
        UIUtil.ReleaseUIObj(Trans[personalGiftGrid].transform, false);
    }
}
