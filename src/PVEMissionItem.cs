/*
 * Draws one stage node on the PVE map. InitItem takes a stage record, loads the soldier texture
 * that matches the stage's Mode as the node icon, reads the earned star count from
 * PVEStageDataMgr, and then sets the arrow, the star colours and a "group-index" label.
 * UpdateCurStageArrow runs before UpdateStarState because the zero-star case reads the arrow's
 * active state to decide whether the icon looks unlocked. IsNewOpen is set during InitItem and
 * used up by ShowEffect when the "ShowNewStageUnlockEffect" global event fires. The listener for
 * that event is registered while the item is enabled and removed when it is disabled.
 */
using UnityEngine;
using SoltaTo.PB.Table;

internal class PVEMissionItem : UIBase
{
    private const string star1 = "Item/Star/star1";
    private const string star2 = "Item/Star/star2";
    private const string star3 = "Item/Star/star3";
    private const string levelNameLabel = "Item/LevelName/TextLevelName";
    private const string item = "Item";
    private const string icon = "Item/Stage/Icon";
    private const string locked = "Item/Stage/Lock";
    private const string arrow = "Item/Arrow";

    /// <summary>
    /// Parent object that UpdateModeState searches for a child named by the stage's Mode string, to
    /// reach that child's Animator.
    /// </summary>
    private GameObject monster;
    /// <summary>
    /// The stage ID, compared with PVEStageDataMgr.newestStageID to decide the arrow and the unlock
    /// effect.
    /// </summary>
    public int ID { get; set; }
    private PveStagePB stageData;
    /// <summary>
    /// True only for the newest stage when it was initialised with isNewOpen. ShowEffect clears it
    /// after playing once.
    /// </summary>
    private bool IsNewOpen;

    protected override void OnInit()
    {
        Trans.Init(new string[] {
            star1,
            star2,
            star3,
            levelNameLabel,
        });
    }

    public void InitItem(PveStagePB data, bool isNewOpen)
    {
        ID = data.ID;
        stageData = data;

        // isNewOpen is forced to false for every stage except the newest one, so only the newest
        // stage can later play the unlock effect.
        if (ID != SingletonMB<PVEStageDataMgr>.Instance.newestStageID)
        {
            isNewOpen = false;
        }

        // Mode is a numeric soldier ID stored as a string, and int.Parse throws if it is not a
        // number. If no soldier row is found, the method returns before the arrow, stars and label
        // are set, so they keep their earlier state.
        SoldierPB soldierData = TableDataMgr.GetTable<SoldierTable>().GetData(int.Parse(data.Mode));
        if (soldierData == null)
        {
            Debuger.LogError("soldierData is null");
            return;
        }

        // 设置显示的兵种
        SpriteRenderer spriteRenderer = Trans[icon].GetComponent<SpriteRenderer>();
        var texture = Singleton<ResourceMgr>.Instance.Load<Texture2D>("Textures/Soldier/" + soldierData.Icon, LoadType.Resources);
        // The new sprite reuses the old sprite's textureRect with a centred pivot, so the loaded
        // texture is cut to the same region as the prefab's sprite.
        Sprite sprite = Sprite.Create(texture, spriteRenderer.sprite.textureRect, new Vector2(0.5f, 0.5f));
        spriteRenderer.sprite = sprite;

        int star = SingletonMB<PVEStageDataMgr>.Instance.GetMissionStarData(data.ID);

        //设置箭头状态
        UpdateCurStageArrow(isNewOpen);

        //设置当前的星级
        UpdateStarState(star);

        int stageCount = SingletonMB<PVEStageDataMgr>.Instance.GetSectionStageNum(data.Group); ;
        // The index inside the group comes from the ID. With stageCount 10 and ID 23: 23/10.01 is
        // about 2.3, truncated to 2, and 23-20 = 3, giving "G-3". With ID 20: 20/10.01 is about
        // 1.998, truncated to 1, so the label reads "G-10" rather than "G-0". The +0.01 is what
        // gives the last stage of each block the full count.
        Trans[levelNameLabel].GetComponent<TextMesh>().text = data.Group.ToString() + "-" + (data.ID - stageCount * (int)(data.ID / (stageCount + 0.01)));
    }

    /// <summary>
    /// Zero stars freezes the stage model's Animator at speed 0. Any other star count plays it at
    /// normal speed.
    /// </summary>
    public void UpdateModeState(int star)
    {
        if (star == 0)
        {
            Animator animator = ComUtil.GetSafeComponent<Animator>(monster.transform.Find(stageData.Mode).gameObject);
            animator.speed = 0;
        }else
        {
            Animator animator = ComUtil.GetSafeComponent<Animator>(monster.transform.Find(stageData.Mode).gameObject);
            animator.speed = 1;
        }
    }

    /// <summary>
    /// The arrow is shown only on the newest stage. The flag for the unlock effect is stored here
    /// as well.
    /// </summary>
    private void UpdateCurStageArrow(bool isNewOpen)
    {
        if (ID == SingletonMB<PVEStageDataMgr>.Instance.newestStageID)
        {
            Trans[arrow].activeSelf = true;
        }
        else
        {
            Trans[arrow].activeSelf = false;
        }
        IsNewOpen = isNewOpen;
    }

    /// <summary>
    /// Star values 0 to 3 each set the lock, the icon tint and the three star tints. Values outside
    /// that range match no case and leave the previous colours in place.
    /// </summary>
    public void UpdateStarState(int star)
    {
        switch (star)
        {
            case 0:
                Trans[locked].activeSelf = true;
                Trans[icon].GetComponent<SpriteRenderer>().color = Color.grey;
                Trans[star1].GetComponent<SpriteRenderer>().color = Color.grey;
                Trans[star2].GetComponent<SpriteRenderer>().color = Color.grey;
                Trans[star3].GetComponent<SpriteRenderer>().color = Color.grey;
                //新开关卡去掉
                if (Trans[arrow].activeSelf)
                {
                    Trans[locked].activeSelf = false;
                    Trans[icon].GetComponent<SpriteRenderer>().color = Color.white;
                }
                break;
            case 1:
                Trans[locked].activeSelf = false;
                Trans[icon].GetComponent<SpriteRenderer>().color = Color.white;
                Trans[star1].GetComponent<SpriteRenderer>().color = Color.white;
                Trans[star2].GetComponent<SpriteRenderer>().color = Color.grey;
                Trans[star3].GetComponent<SpriteRenderer>().color = Color.grey;
                break;
            case 2:
                Trans[locked].activeSelf = false;
                Trans[icon].GetComponent<SpriteRenderer>().color = Color.white;
                Trans[star1].GetComponent<SpriteRenderer>().color = Color.white;
                Trans[star2].GetComponent<SpriteRenderer>().color = Color.white;
                Trans[star3].GetComponent<SpriteRenderer>().color = Color.grey;
                break;
            case 3:
                Trans[locked].activeSelf = false;
                Trans[icon].GetComponent<SpriteRenderer>().color = Color.white;
                Trans[star1].GetComponent<SpriteRenderer>().color = Color.white;
                Trans[star2].GetComponent<SpriteRenderer>().color = Color.white;
                Trans[star3].GetComponent<SpriteRenderer>().color = Color.white;
                break;
        }
    }

    /// <summary>
    /// Registration is paired with removal in OnDisable, so a disabled item never receives the
    /// global event.
    /// </summary>
    protected override void OnEnable()
    {
        RegGlobalEvent();
    }

    protected override void OnDisable()
    {
        RemoveGlobalEvent();
    }

    private void RegGlobalEvent()
    {
        Singleton<GlobalEventMgr>.Instance.AddListener("ShowNewStageUnlockEffect", ShowEffect);
    }

    private void RemoveGlobalEvent()
    {
        Singleton<GlobalEventMgr>.Instance.RemoveListener("ShowNewStageUnlockEffect", ShowEffect);
    }

    /// <summary>
    /// The effect is spawned under this item, 0.5 units above it. The flag is cleared afterwards,
    /// so repeated events add it only once.
    /// </summary>
    private void ShowEffect()
    {
        if (IsNewOpen)
        {
            SingletonMB<EffectMgr>.Instance.AddEffect("Prefabs/Effect/Scene/City/EF_newstagelockeffect", transform, new Vector3(0f, 0.5f, 0f));
            IsNewOpen = false;
        }
    }
}
