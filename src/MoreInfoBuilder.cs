/*
 * Holds the content for the shared "more info" window, which the caller fills before sending the
 * show notification. It carries a title, a child title, a description, ordered table rows, the
 * building position ID used by the back button, and a close callback.
 */
using UnityEngine;
using System.Collections.Generic;

public class MoreInfoBuilder {

    public delegate void CallbackFunc();

    /// <summary>
    /// MoreInfoMediator.OnCloseClick calls this without a null check on every close, so it must be
    /// set.
    /// </summary>
    public CallbackFunc m_closeCallbackFunc;
    public CallbackFunc CloseCallbackFunc
    {
        get
        {
            return m_closeCallbackFunc;
        }
        set
        {
            m_closeCallbackFunc= value;
        }
    }
    string m_strTitle = "title";
    string m_strDesc = "desc";
    string m_strChildTitle = "childtitle";
    /// <summary>
    /// Row order is display order. MoreInfoWindow styles row 0 as the header and draws the bottom
    /// border only on the last row.
    /// </summary>
    List<MoreInfoItem> m_listItem = new List<MoreInfoItem>();
    public List<MoreInfoItem> ListMoreInfoItem {
        get
        {
            return m_listItem;
        }
    }
    public string StrTitle
    {
        get
        {
            return m_strTitle;
        }
        set
        {
            m_strTitle=value;
        }
    }

    public string StrChildTitle
    {
        get
        {
            return m_strChildTitle;
        }
        set
        {
            m_strChildTitle = value;
        }
    }

    public string StrDesc
    {
        get
        {
            return m_strDesc;
        }
        set
        {
            m_strDesc=value;
        }
    }

    /// <summary>
    /// Used by MoreInfoMediator.OnBackClick to look up the building entity.
    /// </summary>
    public int positionID { get; set; }

    public void Add(MoreInfoItem item)
    {
        m_listItem.Add(item);
    }
}
