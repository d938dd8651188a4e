/*
 * Moves an object along a list of nodes by a fixed step each frame, interpolating between the
 * current and next node and playing a directional animation for each segment. Initialize must run
 * after nodes is filled: it finds the Animator and SpriteRenderer on the Anim child, snaps node
 * heights, places the object on node 0 and sets up the first segment. Update then advances one
 * Lerp step per call and, on arrival, moves to the next segment, destroying the object at the end;
 * subclasses override GetRatio and Update to change speed or routing.
 */
using UnityEngine;
using System.Collections.Generic;
using Utils.Common;

public class MoveBase : MonoBehaviour
{
    /// <summary>
    /// Distance covered per frame in world units; CalProportion divides it by the segment length.
    /// </summary>
    protected float rm = 0.015f;
    protected int nextPointCount = 1;
    protected Animator animator;
    protected SpriteRenderer spriteRender;
    /// <summary>
    /// Lerp factor added per frame for the current segment.
    /// </summary>
    protected float proportion;
    protected int curPointCount;
    protected int translateCount;
    /// <summary>
    /// The list is used as given; Initialize snaps its heights in place, so a caller's list is
    /// changed too.
    /// </summary>
    public List<Vector3> nodes = new List<Vector3>();

    public virtual float GetRatio() //比例系数是变化的
    {
        return rm;
    }

    public virtual void Initialize()
    {
        animator = transform.Find("Anim").GetComponent<Animator>();
        if (null == animator) { Debuger.LogError("Patrol Start() animator is null!"); return; }

        spriteRender = transform.Find("Anim").GetComponent<SpriteRenderer>();
        if (null == spriteRender) { Debuger.LogError("Patrol Start() spriteRender is null!"); return; }

        if (nodes.Count < 2) { Debuger.LogError("Patrol Start() nodes length is less than 2!"); return; }

        UpdatePointsZPos();

        transform.position = nodes[0];

        Vector3 v = nodes[1] - nodes[0];
        if (v.magnitude == 0) { Debuger.LogError("index 0 to 1 path length is 0!"); return; }

        ChangeAnimState();

        // For a first segment 3 units long with rm 0.015, proportion is 0.005, so the segment
        // takes about 200 frames.
        CalProportion(v.magnitude);
    }

    void UpdatePointsZPos()
    {
        for (int i = 0; i < nodes.Count; i++)
        {
            nodes[i] = nodes[i].SyncHeight();
        }
    }

    public virtual void Update()
    {
        // Arrival is an exact position match, or the last step having used a Lerp factor of at
        // least 1.
        if (IsArriveDestination())
        {
            // Reaching the last node ends the walk by destroying the object; with three nodes that
            // happens when nextPointCount is 2.
            if (nextPointCount == nodes.Count - 1)
            {
                GameObject.Destroy(this.gameObject);
                return;
            }

            // Post-increment: curPointCount takes the old next index and nextPointCount moves one
            // further.
            curPointCount = nextPointCount++; //向后取下一个点，当前浮标点已经归0

            float distance = (nodes[nextPointCount] - nodes[curPointCount]).magnitude;

            // Returns without moving this frame; translateCount is not reset, so the next frame
            // counts as arrived again and steps past the duplicate node.
            if (distance == 0f)
            {
                Debuger.LogError("Patrol Update() nextPointCount and curPointCount magnitude is 0!" + nextPointCount + " " + curPointCount);
                return;
            }

            CalProportion(distance); //重新计算比例

            ResetTranslateCount(); //重置浮标计数

            ChangeAnimState(); //重定义动画状态
        }

        UpdatePos();
    }

    /// <summary>
    /// Turns the per-frame distance into a per-frame Lerp fraction: length 2 with ratio 0.015 gives
    /// 0.0075.
    /// </summary>
    protected void CalProportion(float fLength)
    {
        proportion = 1f / fLength * GetRatio(); //量化的比例
    }

    protected void ResetTranslateCount()
    {
        translateCount = 0;
    }

    //算出下个点的位置
    protected void UpdatePos()
    {
        // translateCount starts at 0, so the first frame of each segment sits exactly on its start
        // node; Lerp clamps factors above 1 to the end node.
        transform.position = Vector3.Lerp(nodes[curPointCount], nodes[nextPointCount], translateCount * proportion).SyncHeight();
        translateCount++;
    }

    protected void ChangeAnimState()
    {
        // The clip follows the direction of the whole segment as AIUtil.GetDirection classifies
        // it; a type outside the eight cases leaves the current clip playing.
        DirectionType dt = AIUtil.GetDirection(nodes[nextPointCount] - nodes[curPointCount]);

        switch (dt)
        {
            case DirectionType.forward:
                ChangeAnim(AIUtil.Forward);
                break;
            case DirectionType.back:
                ChangeAnim(AIUtil.Back);
                break;
            case DirectionType.left:
                ChangeAnim(AIUtil.Left);
                break;
            case DirectionType.right:
                ChangeAnim(AIUtil.Right);
                break;
            case DirectionType.leftForward:
                ChangeAnim(AIUtil.LeftForward);
                break;
            case DirectionType.leftback:
                ChangeAnim(AIUtil.LeftBack);
                break;
            case DirectionType.rightForward:
                ChangeAnim(AIUtil.RightForward);
                break;
            case DirectionType.rightback:
                ChangeAnim(AIUtil.RightBack);
                break;
        }
    }

    void ChangeAnim(string clip)
    {
        animator.Play(clip);
    }

    /// <summary>
    /// Compares the next node with transform.position, or checks whether the last step already
    /// used a Lerp factor of at least 1.
    /// </summary>
    protected bool IsArriveDestination()
    {
        // The second test uses the step last applied: with proportion 0.25, translateCount 5 means
        // factor (5-1)*0.25 = 1 was used, so arrival is reported.
        if ((nodes[nextPointCount] - transform.position).sqrMagnitude == 0
            || (translateCount > 0 && (translateCount - 1) * proportion >= 1f))
        {
            return true;
        }

        return false;
    }
}
