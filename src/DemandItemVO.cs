/*
 * Requirement data for one DemandItem row, built by chaining the Set methods; each one stores one
 * value and returns the same instance.
 */
using UnityEngine;

public class DemandItemVO
{
    public DemandItemVO() { }

	/// <summary>
	/// Icon, ItemSubType, Function, Type, progress and DeType have private setters, so outside code
	/// can change them only through the Set methods.
	/// </summary>
	public string Icon { get; private set; }

    public string Demand { get; set; }

    public int OwnNum { get; set; }

    public int NeedNum { get; set; }

    /// <summary>
    /// DemandItem reads this flag to choose the met or unmet display and to decide whether the
    /// action button shows.
    /// </summary>
    public bool IsEnough { get; set; }

    public int ItemSubType { get; private set; }

    public UpgradeFunction Function { get; private set; }

    public BuildType Type { get; private set; }

    public SoltaTo.PB.Proto.Progress progress { get; private set; }

    public DemandType DeType { get; private set; }

    /// <summary>
    /// Returning this lets calls chain, e.g. new
    /// DemandItemVO().SetIcon(icon).SetNeedNum(5).SetIsEnough(false).
    /// </summary>
    public DemandItemVO SetProgress(SoltaTo.PB.Proto.Progress pro)
    {
        progress = pro;
        return this;
    }

    public DemandItemVO SetIcon(string icon)
    {
        Icon = icon;
        return this;
    }

    public DemandItemVO SetDemand(string demand)
    {
        Demand = demand;
        return this;
    }

    public DemandItemVO SetOwnNum(int ownNum)
    {
        OwnNum = ownNum;
        return this;
    }

    public DemandItemVO SetNeedNum(int needNum)
    {
        NeedNum = needNum;
        return this;
    }

    public DemandItemVO SetIsEnough(bool isEnough)
    {
        IsEnough = isEnough;
        return this;
    }

    public DemandItemVO SetFunction(UpgradeFunction function)
    {
        Function = function;
        return this;
    }

    public DemandItemVO SetItemSubType(int itemSubType)
    {
        this.ItemSubType = itemSubType;
        return this;
    }

    public DemandItemVO SetBuildType(BuildType type)
    {
        Type = type;
        return this;
    }

    public DemandItemVO SetDemandType(DemandType type)
    {
        DeType = type;
        return this;
    }
}
