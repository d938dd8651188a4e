/*
 * One time option in the set-time popup. Init stores the minutes, labels them and makes a click
 * broadcast ClickSetTimeItem. Every enabled item listens to that same event and shows its
 * highlight only when the broadcast value equals its own, so the option clicked last stays marked.
 */
using UnityEngine;
using SoltaTo;

public class MassSetTimeItem : MonoBehaviour
{
    // 集合时间
    public int ElapseTime
    {
        get;
        set;
    }

    // 集合时间(分钟)
    private const string time_lbl = "lbl";
    // 选中
    private const string selected_rect_spr = "beSelectedSpr";

    private UITransContainer Trans;

    /// <summary>
    /// 初始化ElapseTime的时间
    /// </summary>
    public void Init( int time)
    {
        // Trans is created here, so Init must run before SetAsDefault is called or a broadcast
        // reaches this item.
        Trans = new UITransContainer(transform);

        ElapseTime = time;
        Trans[time_lbl].text = time + " " + UIUtil.XLAT("Minutes");

        InitEvent();
    }

    private void InitEvent()
    {
        Trans.Root.onClick = () =>
        {
            GlobalEventMgr.Instance.Broadcast<int>("ClickSetTimeItem", ElapseTime);
        };
    }

    private void OnEnable()
    {
        // 注册selected事件
        GlobalEventMgr.Instance.AddListener<int>( "ClickSetTimeItem", OnClickEvent);
    }

    private void OnDisable()
    {
        GlobalEventMgr.Instance.RemoveListener<int>( "ClickSetTimeItem", OnClickEvent);
    }

    public void SetAsDefault()
    {
        Trans[selected_rect_spr].activeSelf = true;
    }

    private void OnClickEvent( int elapseTime)
    {
        // Items holding equal times would both light up.
        if (elapseTime == ElapseTime)
        {
            Trans[selected_rect_spr].activeSelf = true;
        }
        else
        {
            Trans[selected_rect_spr].activeSelf = false;
        }
    }
}
