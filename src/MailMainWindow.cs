/*
 * Runs the main mail screen: one clickable entry per child of cateParent, title and tab labels,
 * close, back and write buttons, and an unread badge per category. Each category's number is its
 * child position plus one. A click sends "OpenMailEntry" with that number. Unread counts are
 * seeded from MailDataCenter group data in OnShow and then follow its onUnreadChange event while
 * the window is enabled.
 */
using System.Collections.Generic;
using UnityEngine;

public class MailMainWindow : UIFullScreen
{
    private const string closeBtn = "Top/CloseButton";
    private const string backBtn = "Top/BackButton";
    private const string titleSpr = "Top/NameLabel";
    private const string cateParent_s = "cateParent";

    private const string btb_message = "btb_message";
    private const string btb_report = "btb_report";

    private const string writeBtn = "writeBtn";
    private Transform cateParent;
    /// <summary>
    /// Holds one category entry: its icon and localized name taken from MailConfig by category
    /// number, the child transform and its unread label.
    /// </summary>
    private class CategoryObj
    {
        public string Icon { get; set; }

        private string localName;

        public string DisplayName
        {
            get
            {
                return UIUtil.XLAT(localName);
            }
        }

        public Transform entity;
        public UILabel unreadLbl;

        /// <summary>
        /// index is the 1-based category number, used for both the icon and the name lookup.
        /// </summary>
        public CategoryObj(int index)
        {
            Icon = MailConfig.GetCategoryInonConfig(index);
            localName = MailConfig.GetCategoryNameConfig(index);
        }

        /// <summary>
        /// A count of zero or less hides the label. The text is set in either case.
        /// </summary>
        public void SetUnread(int v)
        {
            unreadLbl.gameObject.SetActive(v > 0);
            unreadLbl.text = UIUtil.IntToMax99String(v);
        }
    }

    /// <summary>
    /// Keys run from 1 to the child count of cateParent, in child order.
    /// </summary>
    Dictionary<int, CategoryObj> cateMap = new Dictionary<int, CategoryObj>();

    protected override void OnInit()
    {
        Trans.Init(new string[] { cateParent_s, closeBtn, backBtn , titleSpr, writeBtn});

        cateParent = Trans[cateParent_s].transform;

        InitCategory();
        InitEvent();
    }

    private void Start()
    {
        SetTitleName(titleSpr, "Mail");

        var btbAd = Trans[btb_message].GetComponent<BTBAdapter>();
        btbAd.SetTitle(UIUtil.XLAT("Message", true, true));

        btbAd = Trans[btb_report].GetComponent<BTBAdapter>();
        btbAd.SetTitle(UIUtil.XLAT("Report", true, true));
    }

    /// <summary>
    /// The handler is added on enable and removed on disable as a pair, so only an enabled window
    /// reacts and each enable adds exactly one subscription.
    /// </summary>
    protected override void OnEnable()
    {
        Singleton<MailDataCenter>.Instance.onUnreadChange += RefreshCateUnreadNum;
    }
    protected override void OnDisable()
    {
        Singleton<MailDataCenter>.Instance.onUnreadChange -= RefreshCateUnreadNum;
    }

    private void InitEvent()
    {
        Trans[closeBtn].onClick = base.OnCloseBtnClick;
        Trans[backBtn].onClick = base.OnBackBtnClick;
        Trans[writeBtn].onClick = () => { AppFacade.Instance.SendNotification(NotifyConst.ShowMailWriteWindow); };
    }

    /// <summary>
    /// Child i becomes category i + 1. With three children, categories 1, 2 and 3 are built and
    /// clicks send 1, 2 and 3. Each child needs unreadLab, icon and name children, and every badge
    /// starts at 0.
    /// </summary>
    void InitCategory()
    {
        cateMap.Clear();

        for (int i = 0; i < cateParent.childCount; i++)
        {
            CategoryObj o = new CategoryObj(i + 1);
            cateMap.Add(i + 1, o);

            var cate = cateParent.GetChild(i);
            o.entity = cate;
            o.unreadLbl = cate.Find("unreadLab").GetComponent<UILabel>();
            o.SetUnread(0);

            cate.Find("icon").GetComponent<UISprite>().spriteName = o.Icon;
            cate.Find("name").GetComponent<UILabel>().text = o.DisplayName;

            UITransEvent.Get(cate.gameObject).AddClickEx(OnCateClick, i + 1);
        }
    }

    void OnCateClick(GameObject go, int para)
    {
        AppFacade.Instance.SendNotification("OpenMailEntry", para);
    }

    /// <summary>
    /// category must be a key built by InitCategory. Any other value makes the dictionary indexer
    /// throw KeyNotFoundException.
    /// </summary>
    public void RefreshCateUnreadNum(int category, int num)
    {
        cateMap[category].SetUnread(num);
    }

    /// <summary>
    /// Sets each category's badge from the current group data whenever the window is shown.
    /// </summary>
    protected override void OnShow()
    {
        var data = Singleton<MailDataCenter>.Instance.GetGroupDataAll();

        foreach (var item in data)
        {
            RefreshCateUnreadNum(item.Key, item.Value.UnreadNum);
        }
    }
}
