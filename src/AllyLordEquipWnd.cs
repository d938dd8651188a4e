/*
 * Fills an equipment detail popup from plain values. OnInit registers six child paths with Trans,
 * and UpdateInfo then writes the name, level text, quality frame, icon sprite, description and
 * number label through those paths, so OnInit must run before any update. Quality sets two things
 * through EquipUtl: the frame sprite and the color of the name label.
 */
using UnityEngine;
public class AllyLordEquipWnd : UIPopup
{
    private const string equipName = "ItemUpper/EquipName";
    private const string equiplvl = "ItemUpper/EquipLvl";
    private const string equipQuality = "ItemUpper/EquipIcon/QualityBg";
    private const string equipIcon = "ItemUpper/EquipIcon";
    private const string LabelDesc = "ItemLower/content/LabelDesc";
    private const string LabelNumbers = "ItemLower/content/LabelNumbers";
    protected override void OnInit()
    {
        Trans.Init(new string[] { equipName,equiplvl,equipQuality,equipIcon,LabelDesc,LabelNumbers });
    }
    /// <summary>
    /// icon is used as a sprite name on the icon widget. number is shown exactly as given, with no
    /// formatting.
    /// </summary>
    public void UpdateInfo(string Name,int lvl,int  quality, string icon,string desc,string number)
    {
        Trans[equipName].label.text = Name;
        Trans[equipName].color = Singleton<EquipUtl>.Instance.GetQualityColor(quality);

        Trans[equiplvl].label.text = Singleton<EquipUtl>.Instance.GetLevelString(lvl);
        Trans[equipQuality].sprite.spriteName = Singleton<EquipUtl>.Instance.GetQualitySpriteName(quality);
        Trans[equipIcon].sprite.spriteName = icon;
        SetEquipingQuality(quality);
        Trans[LabelDesc].label.text = desc;
        Trans[LabelNumbers].label.text = number;
    }
    private void SetEquipingQuality( int  quality)
    {
        Color color = Singleton<EquipUtl>.Instance.GetQualityColor(quality);
        Trans[equipQuality].sprite.spriteName = Singleton<EquipUtl>.Instance.GetQualitySpriteName(quality);
        Trans[equipName].color = color;
    }
}
