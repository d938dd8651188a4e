/*
 * Popup showing one lion skill's current level bonus, the next level's bonus and the items needed
 * to reach it. Refresh fills the view from LionSkillData and sets canUpgrade. The upgrade button
 * forwards to the mediator's UpgradeClick when that flag is true and toasts "Error3602" when it is
 * false. Reset always forwards ResetClick. While the popup is enabled, each item change in
 * ServerDataMgr reruns Refresh with the stored data, so the counts and the flag follow the
 * inventory.
 */
using System.Collections.Generic;
using System.Text;
using SoltaTo.PB.Table;

public class LionSkillUpgradePopup : UIPopup
{
    private const string skillName = "popBg/skillName";
    private const string skillIcon = "popBg/skillIcon";
    private const string level = "popBg/level";
    private const string curAttr = "popBg/curAttr";
    private const string upgradeBtn = "popBg/upgradeBtn";
    private const string resetBtn = "popBg/resetBtn";
    private const string needAtk = "popBg/needAtk";
    private const string needDef = "popBg/needDef";
    private const string nextAttr = "popBg/nextAttr";
    private const string arrow = "popBg/arrow";
    private LionSkillData data;

    /// <summary>
    /// Recomputed only on the below-max path of Refresh. At max level the upgrade button is hidden,
    /// so the flag is not consulted.
    /// </summary>
    private bool canUpgrade = true;

    protected override void OnInit()
    {
        Trans.Init(skillName, skillIcon, level, curAttr, upgradeBtn, needAtk, needDef,nextAttr,arrow,resetBtn);
        InitEvent();
        // The upgrade button stays hidden until Refresh shows it for a skill below max level.
        Trans[upgradeBtn].activeSelf = false;
    }

    private void Start()
    {
        Trans[upgradeBtn].text = UIUtil.XLAT("Upgrade", true, true);
        Trans[resetBtn].text = UIUtil.XLAT("Reset", true, true);
    }

    private void InitEvent()
    {
        Trans[upgradeBtn].onClick = () =>
        {
            if (canUpgrade)
            {
                BaseMediator<LionSkillUpgradeMediator, LionSkillUpgradePopup>.Instance.UpgradeClick();
            }else
            {
                Singleton<UIMgr>.Instance.Toast("Error3602");
            }
        };
        Trans[resetBtn].onClick = () =>
        {
            BaseMediator<LionSkillUpgradeMediator, LionSkillUpgradePopup>.Instance.ResetClick();
        };
    }
    public override void OnPreClose()
    {
        Broadcast(PreClose);
    }

    protected override void OnEnable()
    {
        // Paired with the unsubscribe in OnDisable, so the handler is attached only while the
        // popup is enabled.
        Singleton<ServerDataMgr>.Instance.OnItemChanged += OnItemChange;
    }

    private void OnItemChange(int arg1, int arg2, int arg3)
    {
        // Before the first Refresh the stored data is null, and Refresh returns at once.
        Refresh(data);
    }

    protected override void OnDisable()
    {
        Singleton<ServerDataMgr>.Instance.OnItemChanged -= OnItemChange;
    }
        
    internal void Refresh(LionSkillData data)
    {
        if (data == null)
        {
            return;
        }
        this.data = data;
        UITransContainer container = Trans;
        LionSkillTypePB config = data.GetConfigLionSkillType();
        if (config == null)
        {
            return;
        }
        container[skillIcon].spriteName = config.Icon;
        container[skillName].text = UIUtil.XLAT(config.Name);
        container[level].text = data.GetLvString();
        LionSkillLvPB cfglvData = data.GetConfigLionSkillLv();
        if (cfglvData == null)
        {
            return;
        }
        // Only the first attribute of the level config is displayed.
        AddAttributeField attr2 = cfglvData.AddAttribute.Attributes[0];
        container[curAttr].text = string.Format("{0}:{1}", UIUtil.XLAT(attr2.Name), UIUtil.GetAttrString(attr2.Name, attr2.Value));
        //是否满级
        bool isMax = data.CurLevel == data.MaxLv;
        container[nextAttr].activeSelf = !isMax;
        container[arrow].activeSelf = !isMax;
        container[needAtk].activeSelf = !isMax;
        if (!isMax)
        {
            LionSkillLvPB nextConfig = data.GetNextConfigLionSkillLv();
            // Returning here skips the last line of the method, so the upgrade button keeps
            // whatever visibility it had before.
            if (nextConfig == null)
            {
                return;
            }
            attr2 = nextConfig.AddAttribute.Attributes[0];
            container[nextAttr].text = string.Format("{0}:{1}", UIUtil.XLAT(attr2.Name), UIUtil.GetAttrString(attr2.Name, attr2.Value));
            List<ItemField> list = nextConfig.LvUpNeed.Items;
            StringBuilder sb = new StringBuilder();
            // Reset before the loop and ANDed per item, so one short item turns it false. For
            // example, having 3 of 5 shows "3/5" in red and blocks the upgrade.
            canUpgrade = true;
            for (int i = 0; i < list.Count; i++)
            {
                int id = list[i].ItemID;
                int itemNeedCount = list[i].Count;
                // The table count goes through LionDataCenter's conversion before it is compared
                // or shown, so the displayed need can differ from the table value.
                itemNeedCount = Singleton<LionDataCenter>.Instance.ConvertRealCostValueWhenUpgradeSkill(itemNeedCount);
                // The owned count is looked up by casting the item id to ItemBaseType.
                int itemHasCount = Singleton<ServerDataMgr>.Instance.GetItemInfoBaseNum((ItemBaseType)id);
                string countStr = string.Format("{0}/{1}", itemHasCount, itemNeedCount);
                canUpgrade &= itemHasCount >= itemNeedCount;
                if (itemHasCount >= itemNeedCount)
                {
                    countStr = UIUtil.GetColorBBCodeString(countStr, "[00ff0f]");
                }
                else
                {
                    countStr = UIUtil.GetColorBBCodeString(countStr, "[d25555FF]");
                }
                ItemBase item = new ItemBase(id, ItemType.propItem);
                string itemStr = item.displayName + " " + countStr;
                sb.AppendLine(itemStr);
            }
            container[needAtk].text = sb.ToString();
            UIUtil.SetBtnGray(Trans[upgradeBtn], !canUpgrade);
        }else
        {
            UIUtil.SetBtnGray(Trans[upgradeBtn], true);
        }
        // The upgrade button is shown only below max level.
        container[upgradeBtn].activeSelf = !isMax;
    }
}
