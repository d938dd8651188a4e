/*
 * Fills one enemy soldier row in the scouting list with its name, icon and level. When isShow is
 * true, the count label shows the given number in white. Otherwise it shows a red question mark,
 * so the enemy count stays hidden.
 */
using SoltaTo.PB.Table;
using UnityEngine;

internal class PVESpySoldierItem : UIBase
{
    private const string nameLabel = "NameLabel";
    private const string icon = "Icon";
    private const string levelLabel = "LevelLabel";
    private const string numLabel = "NumLabel";
    
    protected override void OnInit()
    {
        Trans.Init(new string[] {
            nameLabel,
            icon,
            levelLabel,
        });
    }
    public void InitItem(SoldierPB data, string monsterNum,bool isShow)
    {
        Trans[nameLabel].text = UIUtil.XLAT(data.Name);
        Trans[icon].spriteName = data.Icon;
        Trans[levelLabel].text = data.Lv.ToString();

        if(isShow)
        {
            Trans[numLabel].text = monsterNum;
            Trans[numLabel].color = Color.white;
        }
        else
        {
            Trans[numLabel].text = "?";
            Trans[numLabel].color = Color.red;
        }
        
    }
}
