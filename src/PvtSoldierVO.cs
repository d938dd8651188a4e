/*
 * PvtSoldierVO holds the private-army snapshot that PvtSoldierMgr builds from the server response;
 * PvtItemVO carries one troop id and its pick into UpdateSelAmt.
 */
using System.Collections.Generic;

/// <summary>
/// 私人军队设置VO
/// </summary>
public class PvtSoldierVO
{
    public PSState State
    {
        get;
        set;
    }

    public SoltaTo.PB.Proto.Proportion Prop
    {
        get;
        set;
    }

    public int MaxGrade
    {
        get;
        set;
    }

    public List<SoltaTo.PB.Proto.SoldierInfo> SoldierLst
    {
        get;
        set;
    }
}

public class PvtItemVO
{
    public int ID
    {
        get;
        set;
    }

    public int SelAmt
    { 
        get;
        set;
    }
}
