/*
 * Shows the main fighter of a mail: name, icon, power and a clickable position label. DrawPart
 * stores the fighter's position so that a later click on the label can pass it to the map mark
 * manager.
 */
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class MailFightMainActorInfo : FindNoder
{
    const string icon = "icon";
    const string posLabel = "posLabel";
    const string nameLab = "name";
    const string power = "power";

    Position posData;

    protected override void OnInit()
    {
        Trans.Init(icon, posLabel, nameLab, power);
        Trans[posLabel].onClick = (OnPosLabClick);
    }
    void OnPosLabClick()
    {
        // A click does nothing until DrawPart has stored a position.
        if(posData != null)
        {
            Singleton<MapMarkMgr>.Instance.OnPosLabelEVent(posData);
        }
    }

    public void DrawPart(MailFighterInfo role)
    {
        posData = role.pos;
        // An id of 0 takes the monster path. Both the monster table and the world table must hold
        // cfg_id, but only the world row's name, level and icon are shown, as in "[NameLv.5]".
        // Otherwise the name reads "[union]name", or just the name when there is no union.
        if (role.id == 0)
        {
            int id = role.cfg_id;
            MonsterPB monsterCfg = TableDataMgr.GetTable<MonsterTable>().GetData(id);
            WorldPB worldCfg = TableDataMgr.GetTable<WorldTable>().GetData(id);
            if(monsterCfg == null || worldCfg == null)
            {
                Debuger.Log("monster id error:----->" + id);
            }
            else
            {
                string monstreName = LocalizationMgr.GetLanguage(worldCfg.Name);
                Trans[nameLab].text = string.Format("[{0}Lv.{1}]", monstreName, worldCfg.lv);
                Trans[icon].spriteName = worldCfg.Icon;
            }
        }
        else
        {
            if (string.IsNullOrEmpty(role.union_name))
            {
                Trans[nameLab].text = role.name;
            }
            else
            {
                Trans[nameLab].text = string.Format("[{0}]{1}", role.union_name, role.name);
            }
            string iconName = MailMgr.GetHeroIcon(role.icon);
            Trans[icon].spriteName = iconName;
        }

        Trans[power].text = role.power.ToString();
        Trans[posLabel].text = Singleton<MailMgr>.Instance.FormatPosString(role.pos);
    }
}
