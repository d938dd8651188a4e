/*
 * Holds the march-wide timing and position constants and the single static BaseMarchActData that
 * ArmyFormationData.ActData returns.
 */
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB;
using DG.Tweening;
using SoltaTo.Entity;

namespace SoltaTo.Map
{
    public class MarchConfig
    {
        public const float ActionTime = 3f;
        public const float ActPositionRatio = 0.45f;

        public MarchConfig() { }

        /// <summary>
        /// A static field, so a change to this object is seen by every formation that reads it.
        /// </summary>
        public static BaseMarchActData BaseMarchActData = new BaseMarchActData();
    }
}
