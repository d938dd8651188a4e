/*
 * Full-screen window that lists seven sign-in day items in a scroll grid. Each item is built from
 * the pooled SignInItem prefab and filled by its zero-based index. Items are returned to the pool
 * before each rebuild and when the window closes.
 */
using UnityEngine;

public class SignInDayWindow : UIFullScreen
{
    const string closeBtn = "bgSpr/Top/CloseButton";
    const string NameLabel = "bgSpr/Top/NameLabel";
    const string BackButton = "bgSpr/Top/BackButton";

    const string Grid = "bgSpr/ScrollViewBg/ScrollView/Grid";

    const string explainLbl = "bgSpr/explainLbl";

    protected override void OnInit()
    {
        Trans.Init(new string[]{closeBtn, Grid, explainLbl,BackButton,NameLabel});

        InitEvent();
    }

    void Start()
    {
        SetTitleName(NameLabel, "ContinuousSignInGift");
        Trans[explainLbl].text = UIUtil.XLAT("ContinuousSignInReward");
        ItemView();
    }
    void InitEvent()
    {
        Trans[closeBtn].onClick = OnCloseBtnClick;
        Trans[BackButton].onClick = OnBackBtnClick;
    }

    #region ViewInterface
    public override void OnPreClose()
    {
        ReleaseToPool();
    }
    public void ItemView()
    {
        // Clearing first lets ItemView run again without duplicating items.
        ReleaseToPool();
        // Indexes 0..6 map to sign-in table ids 1..7 inside SignInDayItem.
        for (int i = 0; i < 7; i++)
        {
            AddItem(i);
        }
        Trans[Grid].grid.Reposition();
    }
    void AddItem(int index)
    {
        var go = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Panel/GiftBag/SignInItem", ResourceMgr.PoolType.ui, LoadType.Resources);
        ComUtil.AttachIdentity(Trans[Grid].grid.transform, go.transform);
        ComUtil.GetSafeComponent<SignInDayItem>(go).UpdateView(index);
    }
    public void ReleaseToPool()
    {
        UIUtil.ReleaseUIObj(Trans[Grid].transform, false);
    }
    #endregion ViewInterface
}
