using System;
using SoltaTo.Entity;
using UnityEngine;

namespace SoltaTo.Map
{
    public class FootPrintEntity : Entity<MarchRootVO>
    {
        public GameObject LineObj
        {
            get { return lineObj; }
        }
        protected GameObject lineObj = null;

        public FootPrintEntity(){}

        /// <summary>
        /// lineObj is set only at the very end of a successful build, so this is false after any
        /// early return; a null FootPrintEntity reference throws here instead of giving false.
        /// </summary>
        public static implicit operator bool(FootPrintEntity target)
        {
            return target.lineObj;
        }

        public override bool Create(MarchRootVO vo)
        {
            return Create(vo, false);
        }

        protected override string GetResPath()
        {
            return "GameMaps/Prefabs/MarchFootPrint";
        }

        protected override void InitEntity()
        {
            CreateFootPrintEntity(EntityVO.WorldStartPos, EntityVO.WorldTargetPos, MapDataUtil.GetFootPrintType(EntityVO));
        }

        /// <summary>
        /// 行军线创建
        /// </summary>
        /// <param name="worldStartPos"></param>
        /// <param name="worldEndPos"></param>
        /// <param name="footPrintType"></param>
        /// <returns></returns>
        private void CreateFootPrintEntity(Vector2 worldStartPos, Vector2 worldEndPos, FootPrintType footPrintType = FootPrintType.Self)
        {
            // Footprint types not listed here hit no case, so no line is built and lineObj stays
            // null.
            switch (footPrintType)
            {
                case FootPrintType.Self:
                    // Divides 0–255 components by 255 into the 0–1 range that Unity's Color uses.
                    CreateFootPrintEntity(worldStartPos, worldEndPos, new Color(131f / 255f, 249f / 255f, 17f / 255f));
                    break;
                case FootPrintType.Alliance:
                case FootPrintType.OtherPlayer:
                    CreateFootPrintEntity(worldStartPos, worldEndPos, Color.white);
                    break;
                case FootPrintType.Enemy:
                    CreateFootPrintEntity(worldStartPos, worldEndPos, Color.red);
                    break;
            } 
        }

        /// <summary>
        /// 行军线创建
        /// </summary>
        /// <param name="worldStartPos"></param>
        /// <param name="worldEndPos"></param>
        /// <returns></returns>
        private void CreateFootPrintEntity(Vector2 worldStartPos, Vector2 worldEndPos, Color color)
        {
            // Equal endpoints would give zero length and no direction, so the method logs and
            // returns with lineObj still null.
            if (worldStartPos.Equals(worldEndPos))
            {
                Debuger.LogError("起点终点坐标相同");
                return;
            }
            // The quad is centred halfway between the endpoints at a fixed z of -12, so scaling it
            // along x reaches both ends.
            Vector3 centerTarget = Vector3.Lerp(worldStartPos, worldEndPos, 0.5f);
            Vector2 direction = worldEndPos - worldStartPos;
            Vector3 position = new Vector3(centerTarget.x, centerTarget.y, -12);
            // Atan of the slope only gives angles from -90° to 90°; the next check adds 180° for
            // every leftward direction, since its two clauses together cover any y. For example,
            // (0,0) to (-1,1) gives slope -1, so -45° + 180° = 135°. A vertical line divides by
            // zero and gives ±infinity, which Atan turns into ±90°.
            float rate = (worldEndPos.y - worldStartPos.y) / (worldEndPos.x - worldStartPos.x);
            float angle = Mathf.Atan(rate) * Mathf.Rad2Deg;
            if (direction.x < 0 && direction.y <= 0 || direction.x < 0 && direction.y > 0)
            {
                angle += 180f;
            }

            Quaternion rotation = Quaternion.Euler(0, 0, angle);
            float dis = (worldEndPos - worldStartPos).magnitude;
            // The x scale equals the segment length and the thickness is 0.15, so (0,0) to (3,4)
            // gives a scale of (5, 0.15, 1).
            Vector3 setscale = new Vector3(dis, 0.15f, 1f);
            Vector3 localScale = setscale;
            GameObject obj = EntityObj;

            if (obj == null)
            {
                Debuger.LogError("行军线创建失败");
                return;
            }

            // The object is parented before the world position and rotation are set, so those
            // values stay in world space.
            obj.transform.parent = Singleton<MapEntityMgr>.Instance.MapMarchRoot;
            obj.transform.position = position;
            obj.transform.rotation = rotation;
            obj.transform.localScale = localScale;

            // Renderer.material returns this renderer's own material instance, so the colour
            // change affects only this line.
            Material target = obj.GetComponent<Renderer>().material;
            target.SetColor("_Color", color);
            var move = ComUtil.GetSafeComponent<UVMoveTile>(obj);
            move.SetTiling();
            // For leftward lines this yields 1 and the flip below makes it -1; otherwise it is -1
            // with no flip, so the sign is -1 in every direction.
            move.SpeedU = direction.x < 0 ? 1 : -1;
            if (direction.x < 0 && direction.y <= 0 || direction.x < 0 && direction.y > 0)
            {
                move.SpeedU *= -1;
            }
            // The sign is kept and the size is set to Speed × 1.5, for example speed 2 gives -3;
            // unlike ResetSpeed, this step has no cap.
            move.SpeedU = EntityVO.Speed * lineSpeedRatio * (move.SpeedU / Mathf.Abs(move.SpeedU));
            lineObj = obj;
        }

        public override void UpdateEntity(MarchRootVO vo)
        {
            // The old endpoints are read before base.UpdateEntity replaces EntityVO.
            var oldStart = EntityVO.StartPos;
            var oldTarget = EntityVO.TargetPos;

            base.UpdateEntity(vo);
            // Compares raw StartPos and TargetPos; any other change of endpoints matches neither
            // branch and leaves the line as it is.
            if (oldStart == vo.StartPos && oldTarget == vo.TargetPos)
            {
                ResetSpeed();
            }
            else if (oldStart == vo.TargetPos && oldTarget == vo.StartPos)
            {
                ReverseLine();
                ResetSpeed();
            }
        }

        /// <summary>
        /// 反转行军线
        /// </summary>
        public void ReverseLine()
        {
            if (lineObj)
            {
                var line = ComUtil.GetSafeComponent<UVMoveTile>(lineObj);
                if (line)
                {
                    // Turning the quad 180° reverses the visible scroll direction without
                    // rebuilding the line.
                    lineObj.transform.eulerAngles += new Vector3(0,0,180);
                }
            }
        }

        /// <summary>
        /// 重置速度
        /// </summary>
        public void ResetSpeed()
        {
            if (lineObj)
            {
                var line = ComUtil.GetSafeComponent<UVMoveTile>(lineObj);
                if (line)
                {
                    // Keeps the current sign and sets the size to Speed × 1.5, capped at 3; for
                    // example, speed 4 gives 6, which is capped to 3.
                    float speed = EntityVO.Speed * lineSpeedRatio * (line.SpeedU / Mathf.Abs(line.SpeedU));
                    if (Mathf.Abs(speed) >= maxlineSpeed)
                    {
                        speed = maxlineSpeed * (line.SpeedU / Mathf.Abs(line.SpeedU));
                    }
                    line.SpeedU = speed;
                }
            }
        }

        public void AccelerateLine(float speedupScale)
        {
            if (lineObj)
            {
                var line = ComUtil.GetSafeComponent<UVMoveTile>(lineObj);
                if (line)
                {
                    // Reduces the speed to ±1 and then multiplies it, so the result ignores march
                    // speed and the cap; for example, a scale of 5 gives ±5.
                    line.SpeedU = line.SpeedU / Mathf.Abs(line.SpeedU);
                    line.SpeedU *= speedupScale;
                }
            }
        }
        /// <summary>
        /// The upper limit ResetSpeed applies to the scroll speed.
        /// </summary>
        private const float maxlineSpeed = 3f;
        /// <summary>
        /// The factor from march speed to scroll speed.
        /// </summary>
        private const float lineSpeedRatio = 1.5f;
    }
}
