/*
 * Holds the tuning values for march formations: line width, step spacing, head and tail step
 * delays, offsets used while moving and in action, unit scales for each phase, unit speed and
 * step-count thresholds. BaseMarchActData supplies the default set, which MarchConfig exposes as
 * one shared static instance.
 */
using UnityEngine;
using DG.Tweening;

namespace SoltaTo.Map
{
    public class MarchActData
    {
        public MarchActData() { }
        /// <summary>
        /// 编队阵型的总宽度
        /// </summary>
        public float FormationLineWidth { get; set; }
        /// <summary>
        /// 编队阵型的步数
        /// </summary>
        public float FormationLineStep { get; set; }
        /// <summary>
        /// 编队阵型的头部产生步数延时
        /// </summary>
        public float FormationHeadStep { get; set; }
        /// <summary>
        /// 编队阵型的尾部产生步数延时
        /// </summary>
        public float FormationTailStep { get; set; }
        /// <summary>
        /// 行军编队偏移数值
        /// </summary>
        public Vector2[] FormationMove { get; set; }
        /// <summary>
        /// 集结编队偏移数值
        /// </summary>
        public Vector3[] FormationAction { get; set; }
        /// <summary>
        /// 行军编队单位放大比例
        /// </summary>
        public float UnitScaleMove { get; set; }
        /// <summary>
        /// 集结编队单位放大比例
        /// </summary>
        public float UnitScaleAction { get; set; }
        /// <summary>
        /// 单位移动速度
        /// </summary>
        public float UnitSpeed { get; set; }
        /// <summary>
        /// 多少个目标点附近编队处理
        /// </summary>
        public int[] UnitStepCount { get; set; }
    }

    public class BaseMarchActData : MarchActData
    {
        public BaseMarchActData()
        {
            FormationLineWidth = 0.45f;
            FormationLineStep = 0.26f;
            FormationHeadStep = 0f;
            FormationTailStep = 0.15f;

            FormationMove = new Vector2[]{
                new Vector2(1f,4f),
                new Vector2(2f,5f),
                new Vector2(3f,6f)};
            // Four offsets: ±0.6 along x, 0.48 along +y and 0.33 along -y, all with z at 0.
            FormationAction = new Vector3[]{
                new Vector3(0.6f,0f,0f),
                new Vector3(0f,0.48f,0f),
                new Vector3(-0.6f,0f,0f),
                new Vector3(0f,-0.33f,0f)}; ;
            // Scale in the moving phase; the action phase below uses the smaller 0.09.
            UnitScaleMove = 0.12155f;
            UnitScaleAction = 0.09f;
            // Two ascending thresholds. UnitSpeed is never assigned here, so it keeps the float
            // default of 0.
            UnitStepCount = new int[]{10000,50000};
        }
    }
}
