/*
 * Keeps a marker window pinned above a map tile. Every LateUpdate it converts ArrowTile to a UI
 * position, lifts it by offsetHeight and sets its scale from GameCameraMgr.SizeToUIScale.
 */
using UnityEngine;

public class FoundHereArrowWindow : UIBase {

    public FoundHereArrowWindow() { }

    public Vector2 ArrowTile { get; set; }

    Vector3 uiPos;

    float offsetHeight = 0.18f;

    protected override void OnInit() {
    }

    void LateUpdate() {
        uiPos = SoltaTo.Map.CoordinateTransformationUtil.TilePosToUIPos(ArrowTile);

        // Raises the marker 0.18 units above the tile's converted point.
        uiPos.y += offsetHeight;

        transform.position = uiPos;
        transform.localScale = Singleton<GameCameraMgr>.Instance.SizeToUIScale();
    }

    private Vector3 GetTotalLocalScale(Transform trans) {
        Vector3 ret = trans.localScale;
        while (trans.parent != null) {
            trans = trans.parent;
            ret = new Vector3(ret.x * trans.localScale.x, ret.y * trans.localScale.y, ret.z * trans.localScale.z);
        }
        return ret;
    }

    public override void OnPreClose() {
        base.OnPreClose();
        Broadcast(PreClose);
    }
}
