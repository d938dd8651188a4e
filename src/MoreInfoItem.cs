/*
 * One table row. The first string is the row label, the rest are cell texts, and BSelected
 * highlights a non-header row in green.
 */
using UnityEngine;
using System.Collections.Generic;

public class MoreInfoItem {
    List<string> m_list = new List<string>();
    bool m_bSelected = false;
    public List<string> ListString
    {
        get
        {
            return m_list;
        }
    }
    public bool BSelected
    {
        get
        {
            return m_bSelected;
        }
        set
        {
            m_bSelected = value;
        }
    }
    public void Add(string str)
    {
        m_list.Add(str);
    }
}
