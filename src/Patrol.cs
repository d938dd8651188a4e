using UnityEngine;

// patrol 巡逻物 没有透明度的方案。 （巡逻物建造， 行走动画，消失）
internal class Patrol : MoveBase
{
    // 速度值 （移动系数来量化）
    float ratio = 0.005f;

    // 往返循环
    bool bForwardTraverse = true;

    public override float GetRatio()
    {
        return ratio;
    }

    public override void Update()
    {
        // At either end the direction flips, then the index steps one node the new way.
        if (IsArriveDestination())
        {
            if (nextPointCount == nodes.Count - 1)
            {
                bForwardTraverse = false;
            }
            else if (nextPointCount == 0)
            {
                bForwardTraverse = true;
            }


            if (bForwardTraverse)
            {
                curPointCount = nextPointCount++ ; //向后取下一个点，当前浮标点已经归0
            }
            else
            {
                curPointCount = nextPointCount--;
            }

            // There is no zero-length guard here, unlike in MoveBase.Update.
            CalProportion((nodes[nextPointCount] - nodes[curPointCount]).magnitude); //重新计算比例

            ResetTranslateCount(); //重置浮标计数

            ChangeAnimState(); //重定义动画状态
        }

        UpdatePos();
    }
}
