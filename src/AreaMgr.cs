/*
 * Singleton registry of Area components keyed by positionID, holding the BuildPosition table rows
 * as well so it can find the active area of an About group. Areas register through AddArea;
 * GetAreaActive filters the table rows by About and checks each row ID against the registry.
 */
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.PB.Table;

public class AreaMgr : Singleton<AreaMgr>
{
    private Dictionary<int, Area> _areaDict = new Dictionary<int, Area>();
    private List<BuildPositionPB> _buildPositionList = new List<BuildPositionPB>(); 

    /// <summary>
    /// Keeps the empty list when the table returns null, so GetAreaActive then finds nothing.
    /// </summary>
    public AreaMgr()
    {
        var list = TableDataMgr.GetTable<BuildPositionTable>().GetAllData();
        if (list != null)
        {
            _buildPositionList = list;    
        }
    }

    /// <summary>
    /// A duplicate positionID is ignored and the first area stays registered.
    /// </summary>
    public void AddArea(int positionID, Area area)
    {
        if (!_areaDict.ContainsKey(positionID))
        {
            _areaDict.Add(positionID, area);
        }
    }

    public void SetAreaActive(int positionID, bool isActive)
    {
        Area area;
        if (_areaDict.TryGetValue(positionID, out area))
        {
            area.gameObject.SetActive(isActive);
        }
    }

    public Area GetArea(int positionID)
    {
        Area area;
        if (!_areaDict.TryGetValue(positionID, out area))
        {
            // Returns null for an unknown ID after a plain log rather than an error log.
            Debuger.Log("Area positionID=" + positionID + " Not Find");
        }

        return area;
    }

    /// <summary>
    /// Returns the first registered area, in table order, whose row has this About value and whose
    /// object is active itself; null when none matches. For example, with rows 1201 and 1202 both
    /// About 12 and only 1202 active, it returns area 1202.
    /// </summary>
    public Area GetAreaActive(int about)
    {
        var buildPositions = _buildPositionList.FindAll((BuildPositionPB buildPosition) =>
        {
            return buildPosition.About == about;
        });

        for (int i = 0; i < buildPositions.Count; i++)
        {
            var area = GetArea(buildPositions[i].ID);
            if (area != null && area.gameObject.activeSelf)
            {
                return area;
            }
        }

        return null;
    }

    public void DestroyAll()
    {
        var enumerator = _areaDict.GetEnumerator();
        while (enumerator.MoveNext())
        {
            if (enumerator.Current.Value != null)
            {
                GameObject.Destroy(enumerator.Current.Value.gameObject);
            }
        }

        _areaDict.Clear();
    }
}
