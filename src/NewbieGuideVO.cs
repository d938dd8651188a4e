/*
 * Holds one guide node and the step it is on. The constructor copies the node's ids and turns its
 * step ids into table rows. MoveNext walks those rows in order, while NewbieGuideDataMgr fills the
 * screen fields (target, dialog, tips, camera) for each step.
 */
using UnityEngine;
using SoltaTo.PB.Table;
using System.Collections.Generic;
using System;

public class NewbieGuideVO
{
    /// <summary>
    /// Index into _guideSubList of the step held in SubData.
    /// </summary>
    private int _index = 0;
    private List<NewbieGuideSubPB> _guideSubList = new List<NewbieGuideSubPB>();

    public NewbieGuideVO(NewbieGuidePB data)
    {
        GuideID = data.ID;
        GroupID = data.Group;
        Type = (TriggerType)data.Type;
        GuideSceneType = (SceneType)data.Scene;
        for (int i = 0; i < data.Item.Count; i++)
        {
            NewbieGuideSubPB pb = TableDataMgr.GetTable<NewbieGuideSubTable>().GetData(data.Item[i]);
            if (pb != null)
            {
                // A step row already in the list is not added again.
                if (!_guideSubList.Contains(pb))
                {
                    // Only the first id sets SubData. If that id has no row, SubData and
                    // LastSubData stay null even though later steps are listed.
                    if (i == 0)
                    {
                        LastSubData = pb;
                        SubData = pb;
                    }
                    _guideSubList.Add(pb);
                }
            }
        }
    }

    public int GuideID
    {
        get;
        set;
    }

    public int GroupID
    {
        get;
        set;
    }

    public TriggerType Type
    {
        get;
        set;
    }

    public NewbieGuideSubPB LastSubData
    {
        get;
        set;
    }

    public NewbieGuideSubPB SubData
    {
        get;
        set;
    }

    public SceneType GuideSceneType
    {
        get;
        set;
    }

    public GameObject TargetObj
    {
        get;
        set;
    }

    public DialogInfo DialogData
    {
        get;
        set;
    }

    public TipsInfo TipsData
    {
        get;
        set;
    }

    public SelectInfo SelectData
    {
        get;
        set;
    }

    public Vector3 TargetPos
    {
        get;
        set;
    }

    public Vector3 TargetSize
    {
        get;
        set;
    }
    
    public Vector3 MoveCameraPos
    {
        get;
        set;
    }

    public bool IsMoveCamera
    {
        get;
        set;
    }

    public bool IsSubEnd
    {
        get;
        set;
    }


    public void MoveNext()
    {
        _index++;
        if (_index < _guideSubList.Count)
        {
            if (_index > 0)
            {
                LastSubData = _guideSubList[_index - 1];
            }
            SubData = _guideSubList[_index];
        }
        else
        {
            // Past the end, the index is clamped to the last step. With 3 steps, two calls reach
            // index 2, and the third sets index 2 again with IsSubEnd true, so SubData keeps the
            // last step.
            _index = _guideSubList.Count - 1;
            IsSubEnd = true;
        }
    }
}
