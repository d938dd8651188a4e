/*
 * Shows a single resource row with an icon and a number in short format.
 */
using UnityEngine;

public class ResAssistItem : LoopItem
{
    private const string Num = "Num";
    private const string Icon = "Icon";

    protected override void OnInit()
    {
        base.OnInit();
        Trans.Init(new string[] { Num, Icon });
    }

    public void InitInfo(string icon, int num)
    {
        // UpdateNum is also public, so the count can change without resetting the icon.
        Trans[Icon].spriteName = icon;
        UpdateNum(num);
    }

    public void UpdateNum(int num)
    {
        Trans[Num].text = DataUtil.NumberFormatShort(num);
    }
}
