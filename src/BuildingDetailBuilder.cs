using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What DetailMediator hands the common building detail window: texts, the attribute lines, the
/// operation its button stands for and the callbacks of its buttons.
/// </summary>
public class BuildingDetailBuilder
{
    public delegate void CallbackFunc();

    public CallbackFunc BackCallbackFunc { get; set; }
    public CallbackFunc MoreInfoCallbackFunc { get; set; }
    public CallbackFunc RemoveCallbackFunc { get; set; }

    public Vector3 Position { get; set; }
    public string StrTitle { get; set; }
    public string TitleKey { get; set; }
    public string StrLevel { get; set; }
    public string StrDesc { get; set; }
    public BuildOperationType detailType;

    List<string> m_listItem = new List<string>();
    public List<string> ListItem
    {
        get
        {
            return m_listItem;
        }
    }

    public void Add(string item)
    {
        m_listItem.Add(item);
    }
}
