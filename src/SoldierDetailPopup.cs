/*
 * Popup that displays one soldier's stats, description, skills and owned count. OnInit registers
 * every child path listed in the constants with Trans and binds the dismiss button. InitView then
 * fills all texts from a SoldierVO, rebuilds the skill items from the UI pool and calls UpdateOwn,
 * which can also be called alone to refresh the count. On close it broadcasts PreClose before
 * returning the pooled skill items, and the dismiss button sends the ID stored by the latest
 * InitView.
 */
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.ObjectPool;


public class SoldierDetailPopup : UIPopup {
    /// <summary>
    /// Child paths under the popup; each must be listed in the Trans.Init call to be reachable
    /// through Trans[...].
    /// </summary>
    private const string TitleLabel = "Title";
    private const string LevelLabel = "Info/Level";
    private const string Picture = "Info/Picture";
    private const string PowerLabel = "Info/Power/Label";
    private const string AttackText = "Info/Attribute/Attack";
    private const string AttackLabel = "Info/Attribute/Attack/Value";
    private const string DefenseText = "Info/Attribute/Defense";
    private const string DefenseLabel = "Info/Attribute/Defense/Value";
    private const string HealthText = "Info/Attribute/Health";
    private const string HealthLabel = "Info/Attribute/Health/Value";
    private const string SpeedText = "Info/Attribute/Speed";
    private const string SpeedLabel = "Info/Attribute/Speed/Value";
    private const string LoadText = "Info/Attribute/Load";
    private const string LoadLabel = "Info/Attribute/Load/Value";
    private const string RangeText = "Info/Attribute/Range";
    private const string RangeLabel = "Info/Attribute/Range/Value";
    private const string UpKeepText = "Info/Attribute/UpKeep";
    private const string UpKeepLabel = "Info/Attribute/UpKeep/Value";
    private const string OwnLabel = "Info/Own";
    private const string DismissBtn = "Info/Own/DismissBtn";
    private const string DescTitleLabel = "Desc/Title";
    private const string DescLabel = "Desc/Label";
    private const string SkillTitleLabel = "Skill/Title";
    private const string SkillGrid = "Skill/Grid";
    /// <summary>
    /// Template handed to the UI pool's InitPool for each skill entry in InitSkill.
    /// </summary>
    private const string SkillItem = "Skill/Grid/Item";

    private int _soldierID;
    /// <summary>
    /// Pooled skill item objects currently attached to the grid; they go back to the pool on each
    /// InitSkill and on close.
    /// </summary>
    private List<GameObject> _skillList = new List<GameObject>();

    protected override void OnInit() {
        Trans.Init(TitleLabel, LevelLabel, Picture, PowerLabel, AttackText, AttackLabel, DefenseText, DefenseLabel,
            HealthText, HealthLabel, SpeedText, SpeedLabel, LoadText, LoadLabel, RangeText, RangeLabel, UpKeepText,
            UpKeepLabel, OwnLabel, DismissBtn, DescTitleLabel, DescLabel, SkillTitleLabel, SkillGrid, SkillItem);

        Trans[DismissBtn].onClick = OnDismissBtnClick;
    }

    public override void OnPreClose() {
        // Broadcasting first lets the mediator's PreClose listener unsubscribe and drop its View
        // reference before the skill items are returned.
        Broadcast(PreClose);
        SingletonMB<PoolMgr>.Instance.ReleasePool(_skillList, PoolType.UI);
        _skillList.Clear();
    }

    /// <summary>
    /// 点击解散按钮
    /// </summary>
    private void OnDismissBtnClick() {
        // Passes the config ID set by InitView; before any InitView it is still 0.
        AppFacade.Instance.SendNotification(NotificationEnum.SHOW_SOLDIER_DISMISS, _soldierID);
    }

    /// <summary>
    /// 初始化视图
    /// </summary>
    /// <param name="soldierVO"></param>
    public void InitView(SoldierVO soldierVO) {
        _soldierID = soldierVO.BaseData.ConfigID;
        Trans[TitleLabel].text = UIUtil.XLAT(soldierVO.BaseData.Name, true, false);
        Trans[LevelLabel].text = soldierVO.BaseData.Level.ToString();
        Trans[Picture].texture.mainTexture =
            Singleton<ResourceMgr>.Instance.Load<Texture>("Prefabs/UI/Soldier/" + soldierVO.BaseData.Picture, LoadType.Resources);
        Trans[PowerLabel].text = soldierVO.BaseData.Power.ToString();
        Trans[AttackText].text = string.Format("{0}:", UIUtil.XLAT("Attack", false, false));
        Trans[AttackLabel].text = soldierVO.Attribute.Attack.ToString();
        Trans[DefenseText].text = string.Format("{0}:", UIUtil.XLAT("Defense", false, false));
        Trans[DefenseLabel].text = soldierVO.Attribute.Defense.ToString();
        Trans[HealthText].text = string.Format("{0}:", UIUtil.XLAT("Health", false, false));
        Trans[HealthLabel].text = soldierVO.Attribute.Health.ToString();
        Trans[SpeedText].text = string.Format("{0}:", UIUtil.XLAT("Speed", false, false));
        Trans[SpeedLabel].text = soldierVO.Attribute.Speed.ToString();
        Trans[LoadText].text = string.Format("{0}:", UIUtil.XLAT("Load", false, false));
        Trans[LoadLabel].text = soldierVO.Attribute.Load.ToString();
        Trans[RangeText].text = string.Format("{0}:", UIUtil.XLAT("AttackRange", false, false));
        Trans[RangeLabel].text = soldierVO.Attribute.Range.ToString();
        Trans[UpKeepText].text = string.Format("{0}:", UIUtil.XLAT("UpKeep", false, false));
        // Upkeep gets an hourly suffix, so a value of 12 displays as 12/h.
        Trans[UpKeepLabel].text = string.Format("{0}/h", soldierVO.Attribute.UpKeep.ToString());

        // The description pair supplies both texts: its Key is translated as the title, its Value
        // as the body.
        Trans[DescTitleLabel].text = UIUtil.XLAT(soldierVO.BaseData.SoldierDesc.Key, true, false);
        Trans[DescLabel].text = UIUtil.XLAT(soldierVO.BaseData.SoldierDesc.Value, false, false);
        Trans[SkillTitleLabel].text = UIUtil.XLAT("Skill", true, false);
        InitSkill(soldierVO.SkillList);
        UpdateOwn(soldierVO.OwnNum);
    }

    /// <summary>
    /// 初始化技能
    /// </summary>
    /// <param name="list"></param>
    private void InitSkill(List<SoldierSkill> list) {
        // Releasing the previous items first keeps repeated InitView calls from stacking skill
        // entries in the grid.
        for (int i = 0; i < _skillList.Count; i++) {
            SingletonMB<PoolMgr>.Instance.ReleasePool(_skillList[i], PoolType.UI);
        }
        _skillList.Clear();

        for (int i = 0; i < list.Count; i++) {
            GameObject go = SingletonMB<PoolMgr>.Instance.InitPool(Trans[SkillItem].gameObject, PoolType.UI);
            // Attaches the clone under the grid; Reposition after the loop lays out all added
            // items at once.
            ComUtil.AttachIdentity(Trans[SkillGrid].transform, go.transform);
            SoldierSkillItem skillItem = ComUtil.GetSafeComponent<SoldierSkillItem>(go);
            skillItem.InitView(list[i]);
            _skillList.Add(go);
        }
        Trans[SkillGrid].grid.Reposition();
    }

    /// <summary>
    /// 拥有数量
    /// </summary>
    /// <param name="num"></param>
    public void UpdateOwn(int num) {
        Trans[OwnLabel].text = string.Format("{0}:{1}", UIUtil.XLAT("Own", false, false), DataUtil.NumberFormat(num));
        // The dismiss button is shown only when at least one soldier is owned, e.g. hidden for 0,
        // shown for 3.
        Trans[DismissBtn].activeSelf = num > 0;
        // Places the button at an x equal to the Own label's width, read after the new text is
        // set, so it follows the end of the count text.
        Trans[DismissBtn].transform.localPosition = new Vector3(Trans[OwnLabel].label.width, 2, 0);
    }
}
