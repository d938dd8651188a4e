/*
 * Shows an arrow pointing toward the player's castle whenever the castle is off screen, recomputed
 * every LateUpdate. The distance label uses the rounded tile distance from the view centre to the
 * castle. The arrow's rotation is adjusted so the label text stays readable, and clicks are
 * broadcast under SpriteCompass for the mediator.
 */
using UnityEngine;

namespace SoltaTo.Map.UI
{
    public class CompassWindow : UIBase
    {
        public const string SpriteCompass = "SpriteCompass";
        public const string LabelDistance = "SpriteCompass/LabelDistance";
        // Use this for initialization
        protected override void OnInit()
        {
            Trans.Init(new string[] { SpriteCompass, LabelDistance });
            Trans[SpriteCompass].onClick = OnClickCompass;
            // Hidden until the first update finds the castle off screen.
            Trans[SpriteCompass].activeSelf = false;
        }

        public void UpdateLabelDistance(float km)
        {
            // Mathf.RoundToInt rounds to the nearest integer, so a distance of 12.6 tiles shows as
            // 13 km.
            Trans[LabelDistance].text = string.Format("{0} km", Mathf.RoundToInt(km));
        }

        public void UpdateDistanceToSelfCastle()
        {
            // Without a main camera there is no view centre, so the arrow keeps its previous
            // state.
            if(null == Camera.main)
            {
                return;
            }
            Vector3 viewPortCenterWorldPos = Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 0.5f));
            Vector2 viewPortCenterTilePos = CoordinateTransformationUtil.WorldPointToTiledPosition(viewPortCenterWorldPos);
			if (!Singleton<TileGridDataMgr>.Instance.IsSelfCastleVisiable())
            {
				Trans[SpriteCompass].activeSelf = true;
				float dis = Vector2.Distance(viewPortCenterTilePos, Singleton<TileGridDataMgr>.Instance.SelfCastlePos);
                UpdateLabelDistance(dis);
                Vector3 viewPortCenterUIPos = CoordinateTransformationUtil.WorldPosToUIPos(viewPortCenterWorldPos);
                Vector3 selfCastleTiledUIPos = CoordinateTransformationUtil.TilePosToUIPos(Singleton<TileGridDataMgr>.Instance.SelfCastlePos);
				//角度计算
				Vector3 dir = selfCastleTiledUIPos - this.transform.position;
				// The direction uses the window's position from before this frame's move, and the
				// arrow's right axis is set opposite to it.
				Trans[SpriteCompass].transform.right = -dir;
				// When the castle lies almost straight to the right, the rotation is reset to a
				// plain 180 degrees about z.
				if(dir.x > 0 && Mathf.Abs(dir.y) - 0.01f < 0)
				{
					Trans[SpriteCompass].transform.rotation = Quaternion.Euler(0, 0, 180);
				}
                //文字反转
                Transform textTrans = Trans[LabelDistance].transform;
                Transform spriteCompassTrans = Trans[SpriteCompass].transform;
                
                // Between 90 and 270 degrees the label gets an extra local 180 degree turn so it
                // reads upright; for example, an arrow at 200 degrees leaves the text at 20
                // degrees.
                if (spriteCompassTrans.rotation.eulerAngles.z <= 90 || spriteCompassTrans.rotation.eulerAngles.z >= 270)
                {
                    if (textTrans.localRotation != Quaternion.identity)
                    {
                        textTrans.localRotation = Quaternion.identity;
                    }
                }
                else if (spriteCompassTrans.rotation.eulerAngles.z > 90 && spriteCompassTrans.rotation.eulerAngles.z < 270)
                {
                    if (textTrans.localRotation == Quaternion.identity)
                    {
                        textTrans.localRotation = Quaternion.AngleAxis(180, Vector3.forward);
                    }
                }

                // A rotation that came out turned about y is replaced by one about z only, for
                // both the arrow and its label.
                if (spriteCompassTrans.eulerAngles.y == 180)
                {
                    textTrans.rotation = Quaternion.Euler(0, 0, -180);
                    spriteCompassTrans.rotation = Quaternion.Euler(0, 0, -180);
                }
                if (textTrans.eulerAngles.y == 180)
                {
                    textTrans.rotation = Quaternion.identity;
                }

				//指针显示
                Vector2 CrossSectionPoint = Vector2.zero;
                // The window is moved to the point the helper writes back only when it reports an
                // intersection.
                if (MathUtiExtensions.MainCameraRectIntersection(CrossSectionPoint, viewPortCenterUIPos, selfCastleTiledUIPos, ref CrossSectionPoint))
				{
                    this.transform.position = CrossSectionPoint;
				}
            }
            else
            {
                Trans[SpriteCompass].activeSelf = false;
            }
        }

        public void UpdateCompassPosAndRot(Quaternion rot)
        {
            Trans[SpriteCompass].transform.rotation = rot;
        }

        void LateUpdate()
        {
            UpdateDistanceToSelfCastle();
        }

        void OnClickCompass()
        {
            Broadcast(SpriteCompass);
        }

        public void CloseWindow()
        {
            Singleton<UIMgr>.Instance.PopUI(this, UIMgr.Layer.UI);
        }
    }
}
