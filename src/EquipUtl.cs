/*
 * Maps equip quality, level and part type to display values: colors, color-tagged format strings,
 * level text and icon sprite names. Quality values 1 to 7 index two parallel tables, and any value
 * outside that range logs an error and falls back to a default. Icon names are built per part from
 * a level. GetForgeItemIconByType rounds the level up to a multiple of five, searches the atlas
 * downward in steps of five, and falls back to a default sprite if nothing is found.
 */
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.PB.Proto;

public class EquipUtl : Singleton<EquipUtl>
{
    /// <summary>
    /// Entry n-1 is the color for quality n, so qualities 1 to 7 are valid. QualityColorStr holds
    /// the same RGB values as hex tags, in the same order.
    /// </summary>
    private static Color[] QualityColor = {
	                                      new Color(113.0f/255, 113.0f/255, 113.0f/255),
                                          new Color(1, 1, 1),
                                          new Color(48.0f/255, 215.0f/255, 139.0f/255),
                                          new Color(79.0f/255, 141.0f/255, 193.0f/255),
	                                      new Color(149.0f/255, 79.0f/255, 193.0f/255),
                                          new Color(251.0f/255, 168.0f/255, 70.0f/255),
                                          new Color(245.0f/255, 240.0f/255, 183.0f/255),
	                                      };

    /// <summary>
    /// Each entry is a format string that wraps {0} in a color tag closed by [-].
    /// </summary>
    private static string[] QualityColorStr = {
                                             "[717171]{0}[-]",
                                             "[ffffff]{0}[-]",                
                                             "[30d78b]{0}[-]",  
                                             "[4f8dc1]{0}[-]", 
                                             "[954fc1]{0}[-]", 
                                             "[fba846]{0}[-]", 
                                             "[f5f0b7]{0}[-]" 
                                         };
    /// <summary>
    /// 总装备栏的列数
    /// </summary>
    public readonly int ColNum = 5;
    public Color red = new Color(210 / 255.0f, 85 / 255.0f, 85 / 255.0f);
    public Color grayClr = new Color(181 / 255.0f, 181 / 255.0f, 181 / 255.0f);
    public Color goldClr = new Color(245 / 255.0f, 240 / 255.0f, 183 / 255.0f);
    public Color greenClr = new Color(48 / 255.0f, 215 / 255.0f, 139 / 255.0f);

    /// <summary>
    /// 根据品质获得对应的颜色
    /// </summary>
    /// <param name="quality">品质值</param>
    /// <returns></returns>
    public Color GetQualityColor(int quality)
    {
        // Quality 0 or 8 logs an error and returns Color.red; quality 3 returns the third entry.
        if (quality < 1 || quality > QualityColor.Length)
        {
            Debuger.LogError(string.Format("GetQualityColor - Quality color:{0} not defined!",quality.ToString()));
            return Color.red;
        }
        return QualityColor[quality - 1];
    }

    /// <summary>
    /// 根据品质获得带颜色的字符串
    /// </summary>
    /// <param name="quality">品质值</param>
    /// <returns></returns>
    public string GetQualityColorString(int quality)
    {
        // Bounds are checked against QualityColor, whose length matches QualityColorStr. An
        // out-of-range quality falls back to the first tag instead of red.
        if (quality < 1 || quality > QualityColor.Length)
        {
            Debuger.LogError(string.Format("GetQualityColorString - Quality:{0} not defined!",quality.ToString()));
            return QualityColorStr[0];
        }
        return QualityColorStr[quality - 1];
    }

    public string GetQualitySpriteName(int quality)
    {
        return DataUtil.GetPropQualityName(quality, false);
    }

    /// <summary>
    /// 获得装备等级的字符串
    /// </summary>
    /// <param name="lvl"></param>
    /// <returns></returns>
    public string GetLevelString(int lvl)
    {
        // For level 5 this gives "(X:5)", where X is the text UIUtil.XLAT returns for "Lv".
        return string.Format("({0}:{1})", UIUtil.XLAT("Lv"), lvl);
    }

    private string FormatIconName(EquipPartID type, int level)
    {
        // Rounds the level up to the next multiple of five using integer division. Level 7 gives
        // (6/5)*5+5 = 10, and levels 5 and 1 both give 5. Because C# division truncates toward
        // zero, level 0 also gives 5.
        var newIdx = ((level - 1) / 5) * 5 + 5;
        return GetEquipIcon(type, newIdx);
    }
    
    /// <summary>
    /// 根据装备类型和等级获得图标名称
    /// </summary>
    /// <param name="type"></param>
    /// <param name="level"></param>
    /// <returns></returns>
    public string GetEquipIcon(EquipPartID type, int level)
    {
        string icon = string.Empty;
        switch (type)
        {
            case EquipPartID.KaiJia:
                icon = string.Format("ZB_KJLv{0}", level);
                break;
            case EquipPartID.TouKui:
                icon = string.Format("ZB_TKLv{0}", level);
                break;
            case EquipPartID.ShouTao:
                icon = string.Format("ZB_STLv{0}", level);
                break;
            case EquipPartID.WuQi:
                icon = string.Format("ZB_WQLv{0}", level);
                break;
            case EquipPartID.XiangLian:
                icon = string.Format("ZB_XLLv{0}", level);
                break;
            case EquipPartID.XieZi:
                icon = string.Format("ZB_XZLv{0}", level);
                break;
            default:
                icon = "item_default";
                break;
        }
        // At level 0 the two characters starting at index 5 are removed, so "ZB_KJLv0" becomes
        // "ZB_KJ0".
        if (0 == level && icon.Length > 6)
        {
            icon = icon.Remove(5, 2);
        }
        return icon;
    }

    /// <summary>
    /// 根据装备类型和等级获得图标名称
    /// </summary>
    /// <param name="type"></param>
    /// <param name="level"></param>
    /// <returns></returns>
    public string GetForgeItemIconByType(EquipPartID type, int level, UITransform iconTran)
    {
        string icon = FormatIconName(type, level);
        //判断不存在则使用默认icon
        UISpriteData sprite = null;
        // Each pass tries the current name and, on a miss, steps down one bucket. Level 12 tries
        // Lv15, then Lv10, then Lv5, and returns "item_default" if none of them is in the atlas. A
        // level below 1 skips the loop and returns the default without checking the atlas.
        for (int i = level; i >= 1; i -= 5) 
        {
            sprite = iconTran.sprite.atlas.GetSprite(icon);
            if (null != sprite)
            {
                return icon;
            }

            icon = FormatIconName(type, i - 5);
        }

        if (null == sprite)
        {
            return "item_default";
        }

        return string.Empty;
    }
}
