/*
 * Level-up popup for the player. UpdateView reads the HeroExpTable rows for the new level and the
 * level before it. It shows the power gain, the skill points, the player portrait and up to six
 * reward slots. Closing the popup with the get button or the mask pops it. If the shown level is
 * still below the user's current level, it asks for the next level. This way, several level-ups
 * are shown one at a time.
 */
using SoltaTo.PB.Table;
using UnityEngine;


public class UpgradePromptWindow : UIPopup
{
    // Prefab paths 
    private const string icon = "bgTexture/container/iconTexture";
    private const string magLbl = "bgTexture/container/dkSpr/magLbl";
    private const string powerLbl = "bgTexture/container/powerSpr/powerLbl";
    private const string powerAddLbl = "bgTexture/container/powerSpr/powerLbl/powerAddLbl";
    private const string skillPointLbl = "bgTexture/container/skillPointSpr/skillPointLbl";
    private const string skillPointAddLbl = "bgTexture/container/skillPointSpr/skillPointLbl/skillPointAddLbl";
    private const string getBtnLbl = "bgTexture/getBtn/getLbl";
    private const string getBtn = "bgTexture/getBtn";
    private const string awardsLbl = "bgTexture/awards/fenGeSpr/awardsLbl";
    private const string grid = "bgTexture/awards/grid";
    private const string Item = "bgTexture/awards/grid/Item";
    private const string Item1 = "bgTexture/awards/grid/Item1";
    private const string Item5 = "bgTexture/awards/grid/Item5";
    private const string Item2 = "bgTexture/awards/grid/Item2";
    private const string Item4 = "bgTexture/awards/grid/Item4";
    private const string Item3 = "bgTexture/awards/grid/Item3";
    #region Internal datas
    /// <summary>
    /// The level shown now. On close it is compared with the user's level to decide whether to
    /// chain to the next one.
    /// </summary>
    private int showlevel;
    #endregion
    /// <summary>
    /// The row for the level before the shown one. Its Reward list provides the skill points at
    /// entry 0 and the reward items after it.
    /// </summary>
    private HeroExpPB prevLevelRow;
    // Delegates
    public const string confirmBtn = "confirmBtn";
    public const string onNextBtn = "onNextBtn";
    private HeroExpPB levelRow;

    /// <summary>
    /// Reward slot paths in display order, Item then Item1 to Item5. Index i shows reward entry i +
    /// 1.
    /// </summary>
    private string[] items = new string[6];

    public UpgradePromptWindow() { }

    protected override void OnInit()
    {
        Trans.Init(new string[]
        {
            icon,
            magLbl,
            powerLbl,
            Item,
            getBtnLbl,
            Item1,
            awardsLbl,
            grid,
            getBtn,
            Item5,
            Item2,
            Item4,
            Item3,
            powerAddLbl,
            skillPointLbl,
            skillPointAddLbl
        });
        InitEvent();
        items[0] = Item;
        items[1] = Item1;
        items[2] = Item2;
        items[3] = Item3;
        items[4] = Item4;
        items[5] = Item5;
    }

    /// <summary>
    /// Sets the fixed label texts and the get button handler once, because they do not change
    /// between levels.
    /// </summary>
    private void Start()
    {
        Trans[awardsLbl].text = UIUtil.XLAT("Reward");
        Trans[getBtnLbl].text = UIUtil.XLAT("Confirm");
        Trans[powerLbl].text = UIUtil.XLAT("Power");
        Trans[skillPointLbl].text = UIUtil.XLAT("SkillPoint");
        Trans[getBtn].onClick = OnGetBtn;
    }

    private void OnGetBtn()
    {
        OnMaskClick();
    }


    private void InitEvent()
    {
        Broadcast(onNextBtn);
    }


    public override void OnPreClose()
    {
        Broadcast(PreClose);
    }

    public void UpdateView(int level)
    {
        showlevel = level;
        Trans[magLbl].text = level.ToString();
        // Both rows are needed: the power gain is the difference between them, and the rewards
        // come from the previous row.
        prevLevelRow = TableDataMgr.GetTable<HeroExpTable>().GetDataById(showlevel - 1);
        levelRow = TableDataMgr.GetTable<HeroExpTable>().GetDataById(level);
        // If either row is missing, the labels keep their earlier values and the reward slots are
        // not updated.
        if (prevLevelRow == null || levelRow == null) return;
        // For example, 100 on the previous row and 120 on this level shows "+20".
        int p = levelRow.AddAttribute.Value - prevLevelRow.AddAttribute.Value;
        Trans[powerAddLbl].text = "+" + p;
        // Needs at least one reward entry; entry 0 is shown as skill points, not as a slot item.
        Trans[skillPointAddLbl].text = "+" + prevLevelRow.Reward.Kv[0].Value;
        PlayerImagePB img = TableDataMgr.GetTable<PlayerImageTable>().GetData(Singleton<UserDataMgr>.Instance.IconID);
        if (img != null)
        {
            var iconTexture = Singleton<ResourceMgr>.Instance
                .Load<Texture>("Textures/PlayerAllImage/" + img.Resouce, LoadType.Resources);
            Trans[icon].texture.mainTexture = iconTexture;
        }
        UpdateAwards();
    }

    #region 更新View
    private void UpdateAwards()
    {
        // i runs from 1 to 6, so entry 0 is skipped. For example, with 3 entries, slots Item and
        // Item1 show entries 1 and 2, and Item2 to Item5 are hidden.
        for (int i = 1; i < 7; i++)
        {
            if(i<prevLevelRow.Reward.Kv.Count)
            {
                Trans[items[i-1]].activeSelf = true;
                Trans[items[i-1]].transform.GetComponent<OnLineAwardItem>().UpdateView(prevLevelRow.Reward.Kv[i]);
            }else
            {
                Trans[items[i - 1]].activeSelf = false;
            }
        }
    }
    #endregion

    protected override void OnMaskClick()
    {
        Singleton<UIMgr>.Instance.PopUI(this, UIMgr.Layer.UI);
        // For example, with showlevel 5 and user level 7, this asks for level 6. Closing that one
        // asks for 7, and level 7 ends the chain.
        if (showlevel < Singleton<UserDataMgr>.Instance.Level)
        {
            AppFacade.Instance.SendNotification<int>("player_yograde_mag_popup", showlevel + 1);
        }
        
    }

}
