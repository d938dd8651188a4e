/*
 * Shared state for the open super mine: its tile, its building id and whether the local player
 * collects there. The mediator writes it when the window opens, and both the mediator and the
 * window read it.
 */
using UnityEngine;
using SoltaTo.Map;

public class SuperMineMgr : Singleton<SuperMineMgr> {
    private int _curClickBuildID;
    public int CurClickBuildID
    {
        get { return _curClickBuildID; }
        set { _curClickBuildID = value; }
    }

    private bool _isCollect;
    public bool IsCollect
    {
        get { return _isCollect; }
        set { _isCollect = value; }
    }

    private TileData _curTileData;
    public TileData CurTileData
    {
        get { return _curTileData; }
        set { _curTileData = value; }
    }
}
