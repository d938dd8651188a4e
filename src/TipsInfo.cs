/*
 * Reads a guide step's tip text and screen position. A null step or an empty tip gives IsShow
 * false, with Text null and Position left at zero.
 */
using UnityEngine;
using SoltaTo.PB.Table;

public class TipsInfo
{
    public TipsInfo(NewbieGuideSubPB data)
    {
        if (data == null || string.IsNullOrEmpty(data.Tips))
        {
            IsShow = false;
        }
        else
        {
            IsShow = true;
            Text = data.Tips;
            Position = new Vector2(data.Position.X, data.Position.Y);
        }
    }

    public bool IsShow
    {
        get;
        set;
    }

    public string Text
    {
        get;
        set;
    }

    public Vector2 Position
    {
        get;
        set;
    }
}
