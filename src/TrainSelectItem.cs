/*
 * One soldier entry in the training list. Clicking it sends BUILD_TRAIN_SELECT with its SoldierVO
 * to the mediator, which answers with a global CenterItem event. Every item listens for that event
 * and shows its select marker only when the event's vo is its own object. The listener is added in
 * OnInit and removed in OnDestroy.
 */
using UnityEngine;

public class TrainSelectItem : UIBase
{
    private const string BackSprite = "BackSprite";
    private const string IconSprite = "BackSprite/IconSprite";
    private const string SelectSprite = "BackSprite/SelectSprite";
    private const string NameLabel = "BackSprite/NameLabel";
    private const string LevelLabel = "BackSprite/LevelLabel";
    private const string LockSprite = "LockSprite";

    public SoldierVO VO { get; set; }

    protected override void OnInit()
    {
        Trans.Init(IconSprite, BackSprite, LockSprite, SelectSprite, NameLabel, LevelLabel);
        Trans[BackSprite].onClick = OnItemClick;

        Singleton<GlobalEventMgr>.Instance.AddListener<SoldierVO>("CenterItem", OnItemSelect);
    }

    private void OnItemClick()
    {
        AppFacade.Instance.SendNotification("BUILD_TRAIN_SELECT", VO);
    }

    private void OnItemSelect(SoldierVO vo)
    {
        // Compares references, so a different SoldierVO with equal data stays unselected.
        Trans[SelectSprite].activeSelf = (VO == vo) ? true : false;
    }

    public void InitView(SoldierVO vo, bool isSelect)
    {
        VO = vo;

        Trans[IconSprite].spriteName = vo.BaseData.Icon;
        Trans[LevelLabel].text = vo.BaseData.Level.ToString();
        Trans[NameLabel].label.text = UIUtil.XLAT(vo.BaseData.Name);
        Trans[SelectSprite].activeSelf = isSelect;
        Trans[LockSprite].gameObject.SetActive(vo.BaseData.IsLock);
    }

    protected override void OnDestroy()
    {
        Singleton<GlobalEventMgr>.Instance.RemoveListener<SoldierVO>("CenterItem", OnItemSelect);
        base.OnDestroy();
    }
}
