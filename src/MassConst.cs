/*
 * Shared sprite names. MassComItem uses the strips and arrows to mark a state title as attack or
 * defend.
 */
using UnityEngine;

public class MassConst
{
    public static string GreenStrip     = "TY_GreenDitiao";
    public static string RedStrip       = "TY_Ditiaokuang";

    /// <summary>
    /// ArrowToR goes with the attack state and ArrowToL with the defend state.
    /// </summary>
    public static string ArrowToR       = "TY_JinGongL";
    public static string ArrowToL       = "TY_JinGongR";

    public static string DefaultAvatar  = "JJ_MoRen";
    public static string NoSprite       = "None";
    public static string AddSprite      = "TY_TianJia";

    public static string DefenseSprite  = "item_defense";
    public static string AttackSprite   = "item_attack";
}
