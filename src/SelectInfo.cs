/*
 * Reads a guide step's optional selection pair. With a Select entry, its Key becomes SelectType
 * and its Value SelectID; otherwise IsSelect is false and both stay 0.
 */
using UnityEngine;
using SoltaTo.PB.Table;

public class SelectInfo
{
    public SelectInfo(NewbieGuideSubPB data)
    {
        if (data == null || data.Select == null)
        {
            IsSelect = false;
        }
        else
        {
            IsSelect = true;
            SelectType = data.Select.Key;
            SelectID = data.Select.Value;
        }
    }

    public bool IsSelect
    {
        get;
        set;
    }

    public int SelectType
    {
        get;
        set;
    }

    public int SelectID
    {
        get;
        set;
    }
}
