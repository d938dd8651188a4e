/*
 * Full-screen activity-center panel. OnInit binds the child paths, wires the close and back
 * buttons and caches the LoopTool. The mediator fills the list through InitItem once the activity
 * list arrives. OnPreClose broadcasts PreClose, and the mediator handles that event to drop its
 * reference.
 */
using UnityEngine;

public class ActivityCenterWindow : UIFullScreen
{
    LoopTool myLoopTool;

    const string scrollView = "bgTex/scrollView";
    const string NameLabel = "bgTex/Top/NameLabel";
    const string CloseButton = "bgTex/Top/CloseButton";
    const string BackButton = "bgTex/Top/BackButton";

    const string loopTool = "bgTex/scrollView/loopTool";

    protected override void OnInit()
    {
        Trans.Init(scrollView, NameLabel, CloseButton, BackButton, loopTool);

        InitEvent();

        myLoopTool = Trans[loopTool].GetComponent<LoopTool>();
    }

    private void Start()
    {
        SetTitleName(NameLabel, "EventCenter");
    }

    private void InitEvent()
    {
        Trans[CloseButton].onClick = OnCloseBtnClick;
        Trans[BackButton].onClick = OnBackBtnClick;
    }

    public override void OnPreClose()
    {
        Broadcast(PreClose);
    }

    public void InitItem(int count)
    {
        myLoopTool.Init(count, null);
    }

}
