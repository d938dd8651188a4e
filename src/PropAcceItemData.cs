/*
 * Component storing one accelerate item slot's data: its index, the item's time value, its item id
 * and the player's owned count. When clicked it broadcasts the GameObject's name as
 * "prop_item_click" on the global event manager.
 */
using UnityEngine;

public class PropAcceItemData : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }

    int m_index;
    /// <summary>
    /// 道具所在当前温柱子面板上的位置（1,2,3,4）
    /// </summary>
    public int Index
    {
        get
        {
            return m_index;
        }
        set
        {
            m_index = value;
        }
    }

    int m_timeSpan;
    /// <summary>
    /// 道具时效
    /// </summary>
    public int TimeSpan
    {
        get
        {
            return m_timeSpan;
        }

        set
        {
            m_timeSpan = value;
        }
    }

    int m_itemID;
    /// <summary>
    /// 道具ID
    /// </summary>
    public int ItemID
    {
        get
        {
            return m_itemID;
        }

        set
        {
            m_itemID = value;
        }
    }

    int m_num;
    /// <summary>
    /// 当前玩家所拥有的道具的数量
    /// </summary>
    public int Num
    {
        get
        {
            return m_num;
        }

        set
        {
            m_num = value;
        }
    }

    public void OnClickItem()
    {
        // The GameObject's name is sent rather than ItemID, so listeners identify the slot by
        // object name.
        Singleton<GlobalEventMgr>.Instance.Broadcast<string>("prop_item_click", base.gameObject.name);
    }
}
