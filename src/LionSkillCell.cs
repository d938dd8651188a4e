/*
 * One cell in a lion skill list. Refresh stores the skill data and fills the icon, name and level
 * text from the skill-type config, and tints every cached sprite black when the level is 0.
 * Clicking the cell toasts the unlock requirement for a level-0 skill, or sends
 * ShowLionSkillUpgrade with the stored data otherwise. The click handler reads the data that
 * Refresh saved, so Refresh has to run before any click.
 */
using UnityEngine;
using SoltaTo.PB.Table;

public class LionSkillCell : UIBase
{
    public static string PrefabPath = "Prefabs/UI/Panel/Lion/LionSkillCell";
    private const string skillIcon = "skillIcon";
    private const string skillName = "skillName";
    private const string lvStar = "lvStar";
    private const string lvLab = "lvLab";
    public UIDragScrollView dsc;
    private LionSkillData data;
    private UISprite[] graySprites;

    protected override void OnInit()
    {
        Trans.Init(skillIcon, skillName, lvStar, lvLab);
        // Holds the UIDragScrollView on the cell's root, exposed as a public field.
        dsc = Trans.Root.GetComponent<UIDragScrollView>();
        InitEvent();
    }

    private void Start()
    {
    }

    void InitEvent()
    {
        Trans.Root.onClick = () =>
        {
            if (data.CurLevel == 0)
            {
                //未获得技能 弹tips  “幻欧达到{0}级，可开启该技能”
                int UnlockNeedLv = data.GetConfigLionSkillType().UnlockNeedLv;
                string desc = "Lion_SkillUnlock";
                // If the localized text has a {0} placeholder, the unlock level is inserted into
                // it. Otherwise the toast shows the key "Lion_SkillUnlock" itself.
                string formatStr = "Lion_SkillUnlock".XLAT();
                if (formatStr.Contains("{0}"))
                {
                    desc = string.Format(formatStr, UnlockNeedLv);
                }
                Singleton<UIMgr>.Instance.Toast(desc);
            }
            else
            {
                //显示技能升级面板 
                AppFacade.Instance.SendNotification("ShowLionSkillUpgrade", data);
            }
        };
    }

    public override void OnPreClose()
    {
        Broadcast(PreClose);
    }

    internal void Refresh(LionSkillData data)
    {
        this.data = data;
        UITransContainer container = Trans;
        LionSkillTypePB config = data.GetConfigLionSkillType();
        if (config == null)
        {
            return;
        }
        // Falls back to "SZ_jineng01" when the config has no icon.
        container[skillIcon].spriteName = !string.IsNullOrEmpty(config.Icon) ? config.Icon : "SZ_jineng01";
        int lv = data.CurLevel;
        SetElementGray(lv == 0);
        SetLvStar(lv);
        container[skillName].text = UIUtil.XLAT(config.Name);
        container[lvLab].text = data.GetLvString();
    }

    private void SetLvStar(int level)
    {

    }

    public void SetElementGray(bool gray)
    {
        // Sprites are gathered once, on the first call, and that set is reused; sprites added
        // later are never recoloured.
        if (graySprites == null)
        {
            graySprites = transform.GetComponentsInChildren<UISprite>();
        }
        if (gray)
        {
            foreach (UISprite sprite in graySprites)
            {
                // Every cached sprite is set to opaque black for a level-0 skill.
                sprite.color = new Color(0, 0, 0, 1);//灰色
            }
        }else
        {
            foreach (UISprite sprite in graySprites)
            {
                sprite.color = Color.white;
            }
        }
    }
}
