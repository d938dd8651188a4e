/*
 * Shows a diamond-shaped world map, places icons on it for the current position, the player's
 * castle, the alliance leader, the alliance castle and alliance members, and turns clicks back
 * into tile coordinates. UpdateCameraPos opens the map window, stores the camera and boundary
 * geometry, subscribes to the camera manager's click event and places the first two icons.
 * UpdatePositionData then adds the alliance icons. CoordinateToWorldMapPosition and the click math
 * both read that stored geometry, so UpdateCameraPos must run first. OnCloseMap unsubscribes,
 * destroys every spawned icon, clears the shared collections and broadcasts the chosen tile.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.Map;

class WorldMapMgr : MonoBehaviour
{
    /// <summary>
    /// Size of this object's BoxCollider, read once in Awake; if the collider is missing it stays a
    /// zero vector, and every width and height derived from it is zero.
    /// </summary>
    private Vector2 WorldMapBoundarySize;
    /// <summary>
    /// Tiles along the x axis: each step in x moves an icon by BoundaryWidth/2400 right and
    /// BoundaryHeight/2400 down.
    /// </summary>
    private int ColumnCount = 1200;//列
    /// <summary>
    /// Tiles along the y axis: each step in y moves an icon by BoundaryWidth/2400 left and
    /// BoundaryHeight/2400 down.
    /// </summary>
    private int RowCount = 1200;//行
    public static WorldMapMgr Instance;
    private float BoundaryWidth;
    private float BoundaryHeight;
    private float CameraX;
    private float CameraY;
    private float CameraZ;
    /// <summary>
    /// World point of tile (0,0), the diamond's top corner, set in UpdateCameraPos as the camera x
    /// and the camera y plus half the boundary height.
    /// </summary>
    private float vertexX;
    private float vertexY;
    /// <summary>
    /// Tile picked by the latest click, or the current position if nothing was clicked; OnCloseMap
    /// sends this pair.
    /// </summary>
    private int tileX;
    private int tileY;
    private int MyCastleX;
    private int MyCastleY;
    private int UnionLeaderX;
    private int UnionLeaderY;
    private int UnionCastleX;
    private int UnionCastleY;
    /// <summary>
    /// Holds the caller's list reference from UpdatePositionData rather than a copy, so clearing it
    /// also empties the list that was passed in.
    /// </summary>
    private List<Position>memberList=new List<Position>();
    private List<GameObject> IconOBJ = new List<GameObject>();
    private int CurPosX;
    private int CurPosY;
    /// <summary>
    /// Maps each spawned icon's transform to its tile, so a click on an icon selects that icon's
    /// exact tile instead of one computed from the click point.
    /// </summary>
    private Dictionary<Transform, Position> worldMapIconDic = new Dictionary<Transform, Position>();

    void Awake()
    {
        Instance = this;
        BoxCollider boxcollider = transform.GetComponent<BoxCollider>();
        if (boxcollider == null)
        {
            Debuger.LogError("boxCollider is null");
            return;
        }
        WorldMapBoundarySize = boxcollider.size;
    }

    void Start()
    {
        // Each transform.Find path must exist, or GetComponent on the null result throws a
        // NullReferenceException and the remaining labels are left unset.
        transform.Find("Resource/Text1/Text").GetComponent<MeshRenderer>().sortingLayerName= "WorldMap";
        transform.Find("Resource/Text1/Text").GetComponent<MeshRenderer>().sortingOrder = 2;
        transform.Find("Resource/Text1/Text").GetComponent<TextMesh>().text= UIUtil.XLAT("ResourceBelt01");
        transform.Find("Resource/Text2/Text").GetComponent<MeshRenderer>().sortingLayerName = "WorldMap";
        transform.Find("Resource/Text2/Text").GetComponent<MeshRenderer>().sortingOrder = 2;
        transform.Find("Resource/Text2/Text").GetComponent<TextMesh>().text = UIUtil.XLAT("ResourceBelt02");
        transform.Find("Resource/Text3/Text").GetComponent<MeshRenderer>().sortingLayerName = "WorldMap";
        transform.Find("Resource/Text3/Text").GetComponent<MeshRenderer>().sortingOrder = 2;
        transform.Find("Resource/Text3/Text").GetComponent<TextMesh>().text = UIUtil.XLAT("ResourceBelt03");
        transform.Find("Resource/Text4/Text").GetComponent<MeshRenderer>().sortingLayerName = "WorldMap";
        transform.Find("Resource/Text4/Text").GetComponent<MeshRenderer>().sortingOrder = 2;
        transform.Find("Resource/Text4/Text").GetComponent<TextMesh>().text = UIUtil.XLAT("ResourceBelt04");
        transform.Find("Resource/Text5/Text").GetComponent<MeshRenderer>().sortingLayerName = "WorldMap";
        transform.Find("Resource/Text5/Text").GetComponent<MeshRenderer>().sortingOrder = 2;
        transform.Find("Resource/Text5/Text").GetComponent<TextMesh>().text = UIUtil.XLAT("ResourceBelt05");
        transform.Find("Resource/Text6/Text").GetComponent<MeshRenderer>().sortingLayerName = "WorldMap";
        transform.Find("Resource/Text6/Text").GetComponent<MeshRenderer>().sortingOrder = 2;
        transform.Find("Resource/Text6/Text").GetComponent<TextMesh>().text = UIUtil.XLAT("ResourceBelt06");
    }

    public void UpdatePositionData(List<Position> list,Position leaderPosition, Position unionCastlePos)
    {
        // Empties the previously held list before the new reference replaces it.
        memberList.Clear();
        memberList = list;
        UnionLeaderX = leaderPosition.x;
        UnionLeaderY = leaderPosition.y;
        UnionCastleX = unionCastlePos.x;
        UnionCastleY = unionCastlePos.y;
        InitIcon();
    }

    private void OnClickEvent(Vector2 position, Transform tf)
    {
        // Tagged icons that are missing from the dictionary leave tileX/tileY at their previous
        // values, which then pass the bounds check and close the map there.
        if (tf.tag.Equals("WorldMapIcon"))
        {
            if (worldMapIconDic.ContainsKey(tf))
            {
                tileX = worldMapIconDic[tf].x;
                tileY = worldMapIconDic[tf].y;
            }
        }
        else
        {
            Vector3 mousePos = GetWorldPosition();//鼠标在地图的世界坐标
            float mousePosLeftY, mousePosLeftX, mousePosRightY, mousePosRightX;
            // Offsets of the click from the diamond's top corner.
            float tempX = mousePos.x - vertexX;
            float tempY = mousePos.y - vertexY;
            // Inverts CoordinateToWorldMapPosition: subtracting the scaled y offset cancels the
            // y-axis contribution and leaves x, and adding it cancels x and leaves y. With W=24
            // and H=12, offset (6,-3) gives mousePosLeftX=(6+6)/2=6 and mousePosRightY=(-3+3)/2=0.
            mousePosLeftY = (tempY - BoundaryHeight * tempX / BoundaryWidth) / 2;
            mousePosLeftX = (tempX - BoundaryWidth * tempY / BoundaryHeight) / 2;

            mousePosRightY = (tempY + BoundaryHeight * tempX / BoundaryWidth) / 2;
            mousePosRightX = (tempX + BoundaryWidth * tempY / BoundaryHeight) / 2;
            // Continuing the example: tileX=2400*6/24=600 and tileY=0. The cast truncates toward
            // zero, so a small negative result such as -0.5 becomes 0 and still counts as inside
            // the map.
            tileX = (int)(ColumnCount * 2 * mousePosLeftX / BoundaryWidth);
            tileY = (int)(-RowCount * 2 * mousePosRightY / BoundaryHeight);
        }
        // With both counts at 1200, a click maps to a tile only if each coordinate is 0..1199;
        // clicks outside the diamond keep the map open.
        if (tileY >= 0 && tileX >= 0 && tileY < ColumnCount && tileX < RowCount)
        {
            OnCloseMap(false);
        }
    }

    private Vector3 GetWorldPosition()
    {
        Vector3 pos = Camera.main.ScreenToViewportPoint(Input.mousePosition);
        return Camera.main.ViewportToWorldPoint(pos);
    }

    public void UpdateCameraPos(Vector3 pos)
    {
        // Subscribes again on every call, while OnCloseMap removes only one subscription, so each
        // call needs exactly one matching close or clicks are handled repeatedly.
        Singleton<GameCameraMgr>.Instance.OnClickEvent += OnClickEvent;
        Singleton<GameCameraMgr>.Instance.OpenWorldMapWindow(pos, WorldMapBoundarySize);
        CameraX = pos.x;
        CameraY = pos.y;
        CameraZ = pos.z;
        BoundaryWidth = WorldMapBoundarySize.x;
        BoundaryHeight = WorldMapBoundarySize.y;
        vertexX = CameraX;
        vertexY = CameraY+BoundaryHeight/2;
        Vector2 castlePos = Singleton<TileGridDataMgr>.Instance.SelfCastlePos;
        Vector2 curPos = Singleton<TileGridDataMgr>.Instance.CurrentCenterPos;
        MyCastleX = (int)castlePos.x;
        MyCastleY = (int)castlePos.y;
        CurPosX = (int)curPos.x;
        CurPosY = (int)curPos.y;

        // Defaults the selection to the current center, so closing without a click keeps the view
        // where it was.
        tileX = CurPosX;
        tileY = CurPosY;
        GameObject gameObject1 = transform.Find("Icon/CurPos").gameObject;
        GameObject curPosIcon = UnityEngine.Object.Instantiate(gameObject1);
        curPosIcon.SetActive(true);
        // The icon is instantiated without a parent, so localPosition is its world position here,
        // and setting the parent afterwards keeps it. The lift is the sprite's pixel height
        // divided by 200, so a 64-pixel sprite rises 0.32 units.
        curPosIcon.transform.localPosition = CoordinateToWorldMapPosition(CurPosX, CurPosY)+new Vector3(0, curPosIcon.GetComponent<SpriteRenderer>().sprite.rect.height/200);
        curPosIcon.transform.parent = transform.Find("Icon");
        IconOBJ.Add(curPosIcon);
        Position pos1 = new Position();
        pos1.x = CurPosX;
        pos1.y = CurPosY;
        worldMapIconDic.Add(curPosIcon.transform, pos1);

        GameObject gameObject2 = transform.Find("Icon/MyCastle").gameObject;
        GameObject myCastleIcon = UnityEngine.Object.Instantiate(gameObject2);
        myCastleIcon.SetActive(true);
        myCastleIcon.transform.localPosition = CoordinateToWorldMapPosition(MyCastleX, MyCastleY) + new Vector3(0, myCastleIcon.GetComponent<SpriteRenderer>().sprite.rect.height / 200);
        myCastleIcon.transform.parent = transform.Find("Icon");
        IconOBJ.Add(myCastleIcon);
        Position pos2 = new Position();
        pos2.x = MyCastleX;
        pos2.y = MyCastleY;
        worldMapIconDic.Add(myCastleIcon.transform, pos2);

        // Centers the scene camera on the current-position icon's world x and y and keeps the
        // camera's own z.
        GameCamera.SceneCamera.transform.localPosition = new Vector3(curPosIcon.transform.position.x, curPosIcon.transform.position.y, GameCamera.SceneCamera.transform.localPosition.z);
    }

    private void InitIcon()
    {
        GameObject gameObject1 = transform.Find("Icon/UnionLeader").gameObject;
        GameObject unionLeaderIcon = UnityEngine.Object.Instantiate(gameObject1);
        unionLeaderIcon.SetActive(true);
        unionLeaderIcon.transform.localPosition = CoordinateToWorldMapPosition(UnionLeaderX, UnionLeaderY) + new Vector3(0, unionLeaderIcon.GetComponent<SpriteRenderer>().sprite.rect.height / 200);
        unionLeaderIcon.transform.parent = transform.Find("Icon");
        IconOBJ.Add(unionLeaderIcon);
        Position pos1 = new Position();
        pos1.x = UnionLeaderX;
        pos1.y = UnionLeaderY;
        worldMapIconDic.Add(unionLeaderIcon.transform, pos1);

        // The alliance castle icon is skipped when either coordinate is -1, while the leader icon
        // is always drawn.
        if (UnionCastleX!=-1&&UnionCastleY!=-1)
        {
            GameObject gameObject2 = transform.Find("Icon/UnionCastle").gameObject;
            GameObject unionCastleIcon = UnityEngine.Object.Instantiate(gameObject2);
            unionCastleIcon.SetActive(true);
            unionCastleIcon.transform.localPosition = CoordinateToWorldMapPosition(UnionCastleX, UnionCastleY) + new Vector3(0, unionCastleIcon.GetComponent<SpriteRenderer>().sprite.rect.height / 200);
            unionCastleIcon.transform.parent = transform.Find("Icon");
            IconOBJ.Add(unionCastleIcon);
            Position pos2 = new Position();
            pos2.x = UnionCastleX;
            pos2.y = UnionCastleY;
            worldMapIconDic.Add(unionCastleIcon.transform, pos2);
        }

        GameObject gameObject3 = transform.Find("Icon/UnionMember").gameObject;
        // Adds one icon per member entry, so an empty list draws none.
        for (int i = 0; i < memberList.Count; i++)
        {
            GameObject memberIcon = UnityEngine.Object.Instantiate(gameObject3);
            memberIcon.SetActive(true);
            memberIcon.transform.localPosition = CoordinateToWorldMapPosition(memberList[i].x, memberList[i].y) + new Vector3(0, memberIcon.GetComponent<SpriteRenderer>().sprite.rect.height / 200);
            memberIcon.transform.parent = transform.Find("Icon");
            IconOBJ.Add(memberIcon);
            Position pos3 = new Position();
            pos3.x = memberList[i].x;
            pos3.y = memberList[i].y;
            worldMapIconDic.Add(memberIcon.transform, pos3);
        }
        // Hides the Resource group whose belt labels Start prepared.
        transform.Find("Resource").gameObject.SetActive(false);
    }

    private Vector3 CoordinateToWorldMapPosition(int x,int y)
    {
        // Tile x runs right and down, and tile y runs left and down. With W=24, H=12 and 1200
        // tiles, (600,0) lands at vertex+(6,-3), (1200,0) at the right corner and (1200,1200) at
        // the bottom corner vertex+(0,-12).
        float lengthX = x * BoundaryWidth / (2 * ColumnCount);
        float lengthY = -x * BoundaryHeight / (2 * ColumnCount);
        float coordinateLengthX = -y * BoundaryWidth / (2 * RowCount);
        float coordinateLengthY = -y * BoundaryHeight / (2 * RowCount);
        float pos = lengthX + coordinateLengthX;
        float pos1 = lengthY + coordinateLengthY;
        // Icons sit 0.5 units beyond the camera's z.
        return new Vector3(pos+vertexX,pos1+vertexY, CameraZ+0.5f);
    }

    public void OnCloseMap(bool isReturnButton)
    {
        // The back button discards any clicked tile and sends the original current position.
        if (isReturnButton)
        {
            tileX = CurPosX;
            tileY = CurPosY;
        }
        // Unsubscribes first, so no click reaches this object after the window closes.
        Singleton<GameCameraMgr>.Instance.OnClickEvent -= OnClickEvent;
        Singleton<GameCameraMgr>.Instance.CloseWorldMapWindow();
        for (int i= 0; i < IconOBJ.Count; i++)
        {
            Destroy(IconOBJ[i]);
        }
        IconOBJ.Clear();
        // This is the list reference received in UpdatePositionData, so the caller's list is
        // emptied too.
        memberList.Clear();
        worldMapIconDic.Clear();
        Singleton<WorldMapDataCenter>.Instance.Destroy();
        CurrentCoordinateVO temp = new CurrentCoordinateVO()
        {
            X=tileX,
            Y=tileY
        };
        // Sends the chosen tile first, then asks for the main window.
        AppFacade.Instance.SendNotification("TransmitCoordinate",temp);
        AppFacade.Instance.SendNotification("ShowMainWindow");
    }
}
