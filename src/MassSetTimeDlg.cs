/*
 * A popup for choosing how long a mass gathers. InitView clones one template item per entry of
 * MassDataMgr.TimeLst and marks the first as selected. Items broadcast ClickSetTimeItem with their
 * minutes, and the dialog stores that value while enabled. The main button sends
 * LauchMassSelectSoldiers with the chosen time in seconds.
 */
using UnityEngine;

public class MassSetTimeDlg : UIPopup
{
    private const string title_lbl = "dialogSpr/titleLbl";
    private const string desc_lbl = "dialogSpr/descLbl";

    private const string grid = "dialogSpr/scrollview/grid";
    private const string scrollview = "dialogSpr/scrollview";
    private const string item_path = "dialogSpr/scrollview/grid/item";

    private const string btn = "dialogSpr/btn";
    private const string btn_lbl = "dialogSpr/btn/lbl";

    // current Elapse Time
    private int mCurElapseTime = MassDataMgr.Instance.TimeLst[0];

    protected override void OnInit()
    {
        Trans.Init(); 
        InitEvent();
    }

    private void Start()
    {
        InitDefaultView();
    }

    private void InitDefaultView()
    {
        Trans[title_lbl].text = UIUtil.XLAT("ChooseTime");
        Trans[desc_lbl].text = UIUtil.XLAT("ChooseTimeDesc");
        Trans[btn_lbl].text = UIUtil.XLAT("Mass");
    }

    protected override void OnEnable()
    {
        AddEvent();
    }

    protected override void OnDisable()
    {
        RemoveEvent();
    }

    private void AddEvent()
    {
        GlobalEventMgr.Instance.AddListener<int>( "ClickSetTimeItem", OnClickItemEvent);
    }

    private void RemoveEvent()
    {
        GlobalEventMgr.Instance.RemoveListener<int>( "ClickSetTimeItem", OnClickItemEvent);
    }

    private void OnClickItemEvent( int ElapseTime)
    {
        mCurElapseTime = ElapseTime;
    }

    private void InitEvent()
    {
        Trans[btn].onClick = () =>
        {
            // The field starts at TimeLst[0], which needs at least one entry when the component is
            // created. That matches the item InitView highlights, so pressing without a click uses
            // the first time. Minutes become seconds, e.g. 15 gives 900.
            AppFacade.Instance.SendNotification( "LauchMassSelectSoldiers", mCurElapseTime * 60);
        };
    }

    /// <summary>
    /// 初始化gird的个数与各个显示内容
    /// </summary>
    public void InitView()
    {
        var tLst = MassDataMgr.Instance.TimeLst;
        var count = tLst.Count;
        for (int i = 0; i < count; i++)
        {
            int ElapseTime = tLst[i];
            // Each clone of the template is activated and attached under the grid before its time
            // is set.
            var go = Transform.Instantiate(Trans[item_path].gameObject);
            go.SetActive(true);
            ComUtil.AttachIdentity(Trans[grid].transform, go.transform);
            // 赋值ElapseTime
            MassSetTimeItem item = go.GetComponent<MassSetTimeItem>();
            item.Init( ElapseTime);
            // 默认选中第一个
            if (i == 0)
            {
                item.SetAsDefault();
            }
        }

        // Layout and scroll reset run once, after every item is attached.
        Reposition();
    }

    private void Reposition()
    {
        Trans[grid].grid.Reposition();
        Trans[scrollview].scrollView.ResetPosition();
    }
}
