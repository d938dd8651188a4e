/*
 * Plain data holder for an item-based speed-up: remaining seconds, a TimeInfo progress value, a
 * PropAccelerateType and a callback taking an item id and count. It only stores values and
 * computes nothing.
 */
using SoltaTo.PB.Proto;
using System;

public class PropAccelerateBuilder
{
    /// <summary>
    /// Signature of the use-item callback: the item id and the number of items to use.
    /// </summary>
    public delegate void HandleFunc(int itemID, int num);

    private int m_remainingTime;
    /// <summary>
    /// 剩余时间
    /// </summary>
    public TimeInfo progress
    {
        // Stored separately from RemainingTime; setting either one does not update the other.
        get;
        set;
    }

    /// <summary>
    /// Public field that also backs UsePropFunc, so both hold the same delegate.
    /// </summary>
    public HandleFunc m_usePropFunc;
    /// <summary>
    /// 使用道具回调函数
    /// </summary>
    public HandleFunc UsePropFunc
    {
        get
        {
            return m_usePropFunc;
        }

        set
        {
            m_usePropFunc = value;
        }
    }
    /// <summary>
    /// 剩余时间
    /// </summary>
    public int RemainingTime
    {
        get
        {
            return m_remainingTime;
        }

        set
        {
            m_remainingTime = value;
        }
    }

    private PropAccelerateType m_type;
    public PropAccelerateType Type
    {
        get
        {
            return m_type;
        }

        set
        {
            m_type = value;
        }
    }
}
