/*
 * Full-screen window that shows the union's announcement text and a LoopTool list of union
 * notices. OnInit binds close and back and finds the LoopTool. It then hides the text background
 * until UpdateView fills the text from the union info. Refresh rebuilds the list with a given row
 * count.
 */
using UnityEngine;
using SoltaTo.PB.Proto;

public class UnionAnnouncementWnd : UIFullScreen
{
    private LoopTool announcementTool;

    private const string msgLbl = "bgTex/announcementSpr/announceItem/msgLbl";
    private const string bgSpr = "bgTex/announcementSpr/announceItem/bgSpr";
    private const string announcementScrollView = "bgTex/announcementSpr/scrollView";

    private const string closeBtn = "bgTex/Top/CloseButton";
    private const string BackButton = "bgTex/Top/BackButton";
    private const string NameLabel = "bgTex/Top/NameLabel";

    protected override void OnInit()
    {
        Trans.Init(closeBtn, BackButton, announcementScrollView,msgLbl, NameLabel);
        SetTitleName(NameLabel, "Announcement");
        Trans[closeBtn].onClick = OnCloseBtnClick;
        Trans[BackButton].onClick = OnBackBtnClick;
        
        announcementTool = transform.Find("bgTex/announcementSpr/scrollView/loopTool").GetComponent<LoopTool>();
        // Hidden here and shown again by UpdateView once the text is in place.
        Trans[bgSpr].activeSelf = false;
        UpdateView(Singleton<UnionDataMgr>.Instance.BasicData.info);
    }

    public override void OnPreClose()
    {
        base.OnPreClose();
        Broadcast(PreClose);
    }

    void Start()
    {
        // Switching the scroll view off and on again makes Unity run its disable and enable
        // handling once more, after culling while dragging is turned off.
        Trans[announcementScrollView].panel.cullWhileDragging = false;
        Trans[announcementScrollView].activeSelf = false;
        Trans[announcementScrollView].activeSelf = true;
    }

    /// <summary>
    /// Count is the number of rows LoopTool builds; each row is an UnionAnnouncementItem-style item
    /// reading its own data.
    /// </summary>
    public void Refresh(int count)
    {
        announcementTool.Init(count);
    }

    void UpdateView(UnionInfo unionInfo)
    {
        Trans[msgLbl].text = unionInfo.announce;
        Trans[bgSpr].activeSelf = true;
    }
}
