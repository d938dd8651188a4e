/*
 * Picks one of eight facings for a velocity. It drops the z component, takes the dot product with
 * each DirectionDefine vector, and keeps the largest. The walk and stand state names live here as
 * shared static strings; Formation plays StandLeftForward on each soldier it spawns.
 */
using UnityEngine;

/// <summary>
/// Entity Behavior 共用方法
/// <see cref="ai/entity_ai_1.fsm"/>
/// 管理 walkforward, walkback, walkleft, walkright, 方向牵扯逻辑
/// </summary>
public static class AIUtil
{
    public static string Forward = "walkforward";
    public static string Back = "walkback";
    public static string Left = "walkleft";
    public static string Right = "walkright";
    public static string LeftForward = "walkleftforward";
    public static string LeftBack = "walkleftback";
    public static string RightForward = "walkrightforward";
    public static string RightBack = "walkrightback";
    /// <summary>
    /// Formation.Arrange plays this Animator state on every newly spawned soldier model.
    /// </summary>
    public static string StandLeftForward = "standleftforward";
    /// <summary>
    /// 传入方向，得到朝向
    /// </summary>
    /// <param name="velocity">Vector3 velocity</param>
    public static DirectionType GetDirection(Vector3 velocity)
    {
        // Z is discarded, so only in-plane motion affects the choice.
        Vector3 VXY = GetXYComponent(velocity);

        // Forward is the starting candidate. Every later test uses >=, so on a tie the direction
        // checked later wins. For example, a zero velocity gives every dot product 0 and returns
        // rightback.
        float highest = Vector3.Dot(DirectionDefine.forward, VXY);

        float dot = highest;
        DirectionType type = DirectionType.forward;

        dot = Vector3.Dot(DirectionDefine.back, VXY);
        if (dot >= highest)
        {
            highest = dot;
            type = DirectionType.back;
        }

        dot = Vector3.Dot(DirectionDefine.left, VXY);
        if (dot >= highest)
        {
            highest = dot;
            type = DirectionType.left;
        }
        dot = Vector3.Dot(DirectionDefine.right, VXY);
        if (dot >= highest)
        {
            highest = dot;
            type = DirectionType.right;
        }

        dot = Vector3.Dot(DirectionDefine.leftForward, VXY);
        if (dot >= highest)
        {
            highest = dot;
            type = DirectionType.leftForward;
        }

        dot = Vector3.Dot(DirectionDefine.leftBack, VXY);
        if (dot >= highest)
        {
            highest = dot;
            type = DirectionType.leftback;
        }

        dot = Vector3.Dot(DirectionDefine.rightForward, VXY);
        if (dot >= highest)
        {
            highest = dot;
            type = DirectionType.rightForward;
        }
        dot = Vector3.Dot(DirectionDefine.rightBack, VXY);
        if (dot >= highest)
        {
            // This is the last comparison, so highest no longer needs updating.
            type = DirectionType.rightback;
        }

        return type;
    }

    /// <summary>
    /// 获取X,Y轴上的分量（2D平面） 
    /// </summary>
    public static Vector3 GetXYComponent(Vector3 velocity)
    {
        return new Vector3(velocity.x, velocity.y, 0);
    }

}
