/*
 * Shared constant tables: combat and movement defaults, NGUI colors, attribute key names and
 * resource sprite names. The static readonly fields are set once, when each class is first used.
 * ResSpriteNameConst's const strings are instead compiled into every caller.
 */
using UnityEngine;

public static class DefaultConstantsValue
{
    public static readonly int maxHp = 100;
    /// <summary>
    /// missRate, critRate, luckyRate and suckBloodRate have no initializer, so each is 0.
    /// </summary>
    public static readonly int missRate;
    public static readonly int critRate;
    public static readonly int luckyRate;
    public static readonly int suckBloodRate;
    public static readonly float moveSpeed = 3;
    public static readonly float rotateSpeed = 15;
    /// <summary>
    /// Computed once at type initialization, about 1.41421.
    /// </summary>
    public static readonly float sqr2 = Mathf.Sqrt(2);
    public static readonly float tenThousand = 10000;
    public static readonly int taskBorder = 100;

    
}

public static class ConstColor
{
    /// <summary>
    /// HexToColor reads values as 0xRRGGBBAA, so the trailing FF in every entry here means full
    /// opacity.
    /// </summary>
    public static readonly Color BlackGreen = NGUIMath.HexToColor(0x10430FFF);
    public static readonly Color BlackRed = NGUIMath.HexToColor(0x780F0AFF);
    public static readonly Color Golden = NGUIMath.HexToColor(0xFFDD83FF);

    public static readonly Color LightYellow = NGUIMath.HexToColor(0xF5F0B7FF);
    public static readonly Color BuleBtnLblContour = NGUIMath.HexToColor(0x163544FF);
    public static readonly Color RedBtnLblContour = NGUIMath.HexToColor(0x5B0E0EFF);
    public static readonly Color LightGreen = NGUIMath.HexToColor(0x30D78BFF);
    public static readonly Color LightRed = NGUIMath.HexToColor(0xD25555FF);
    public static readonly Color Green = NGUIMath.HexToColor(0xD25555FF);
    public static readonly Color LightGray = NGUIMath.HexToColor(0xB5B5B5FF);
}

public static class AttrNameConst
{
    /// <summary>
    /// Each key string equals its field name, so a lookup through the constant and one through the
    /// literal match.
    /// </summary>
    public static readonly string ProducePopulationVol = "ProducePopulationVol";
    public static readonly string FoodSpeed = "FoodSpeed";
    public static readonly string WoodSpeed = "WoodSpeed";
    public static readonly string StoneSpeed = "StoneSpeed";
    public static readonly string IronSpeed = "IronSpeed";
    public static readonly string GoldSpeed = "GoldSpeed";
    public static readonly string TrainExpendDown = "TrainExpendDown";
    public static readonly string CureExpendDown = "CureExpendDown";
}

public class ResSpriteNameConst
{
    /// <summary>
    /// These are const, so their values are inlined into callers, and changing one needs
    /// recompiling the code that uses it.
    /// </summary>
    public const string Food = "item_food";
    public const string Wood = "item_wood";
    public const string Iron = "item_iron";
    public const string Silver = "item_silver";
}
