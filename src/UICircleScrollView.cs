/*
 * Lays its children out on an arc around CenterPosition, with child i at Angle * i + lastAngle
 * degrees, and scrolls the arc by changing lastAngle. Press and Drag, called by
 * UIDragCircleScrollView on the children, turn vertical dragging on a plane into angle changes in
 * MoveAbsolute and build up momentum. After release, LateUpdate first spends the momentum, then
 * eases toward a clicked child, then stops and reports onMoveStop. lastAngle is pulled back toward
 * 0..(count - 1) * |Angle|, and the child whose slot is nearest becomes onCenter. OnEnable also
 * lays out in the editor, while LateUpdate acts only in play mode.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class UICircleScrollView : MonoBehaviour
{
    public delegate void OnCircleScrol(GameObject obj);
    public OnCircleScrol onMoving;
    public OnCircleScrol onMoveStop;

    [HideInInspector]
    public GameObject onCenter;

    /// <summary>
    /// Centre of the arc in local space; with the defaults (-200, 0, 0) and radius 200, a child at
    /// angle 0 lands at the local origin.
    /// </summary>
    public Vector3 CenterPosition = new Vector3(-200, 0, 0);
    public float Radius = 200f;
    /// <summary>
    /// Degrees between neighbouring children; the snap slots sit at multiples of its absolute
    /// value.
    /// </summary>
    public float Angle = -35;

    /// <summary>
    /// Scales how much each drag step adds to momentum, as a hundredth of this value.
    /// </summary>
    public float MomentumAmount = 35;
    public float DampenStrength = 8;
    /// <summary>
    /// Multiplies the local y drag offset and the frame time to give degrees of rotation.
    /// </summary>
    public int MoveSpeed = 10;

    public bool HideInactive = true;

    private List<Transform> childList = new List<Transform>();
    /// <summary>
    /// Target child for an animated move, or -1 for none. It is set by clicks and
    /// InitCircleScrowll, and cleared when momentum moves the arc or when motion stops.
    /// </summary>
    private int childIndex = -1;
    /// <summary>
    /// Index of the child treated as centred, used to shrink the others by their distance from it.
    /// </summary>
    private int currIndex = 0;
    /// <summary>
    /// Current rotation of the arc in degrees; 0 centres child 0.
    /// </summary>
    private float lastAngle;

    private bool restrictWithinPanel = true;
    protected Transform mTrans;
    protected Vector3 mLastPos;
    protected Plane mPlane;
    protected float mScroll = 0f;
    protected Vector2 mDragStartOffset = Vector2.zero;
    protected bool mDragStarted = false;
    protected Vector3 mMomentum = Vector3.zero;
    protected bool mCalculatedBounds = false;
    protected bool mShouldMove = false;
    protected bool mPressed = false;
    private bool smoothDragStart = true;
    private bool isChildClick = false;

    /// <summary>
    /// Touch ID that started the drag, or -10 when no touch owns it.
    /// </summary>
    protected int mDragID = -10;

    void Awake()
    {
        mTrans = transform;
    }

    private void OnEnable()
    {
        // childList is rebuilt only here, so call this again after children are added, removed or
        // toggled.
        UpdateCircleScrowll();
    }

    public void UpdateCircleScrowll()
    {
        childList = GetChildList();
        UpdateItemPosition(lastAngle);
    }

    /// <summary>
    /// 初始化 active 要为 true 否则GetChildList() 为空
    /// </summary>
    /// <param name="index"></param>
    public void InitCircleScrowll(int index)
    {
        // Indices at or past the child count are ignored. Otherwise the arc jumps straight to
        // index * |Angle|; for example, index 2 with Angle -35 gives 70.
        if (index < childList.Count)
        {
            float angle = index * Mathf.Abs(Angle);
            for (int k = 0; k < childList.Count; k++)
            {
                if (index == k)
                {
                    childIndex = k;
                    onCenter = childList[k].gameObject;
                    currIndex = k;
                    isChildClick = true;
                    UpdateItemPosition(angle);
                    lastAngle = angle;
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Create a plane on which we will be performing the dragging.
    /// </summary>
    public void Press(bool pressed)
    {
        // Input from a controller scheme is ignored for both press and drag.
        if (UICamera.currentScheme == UICamera.ControlScheme.Controller)
        {
            return;
        }

        // With smoothDragStart, the drag offset is captured on the first Drag and subtracted from
        // the pointer, so movement made before the drag began is not applied.
        if (smoothDragStart && pressed)
        {
            mDragStarted = false;
            mDragStartOffset = Vector2.zero;
        }

        if (enabled && NGUITools.GetActive(gameObject))
        {
            if (!pressed && mDragID == UICamera.currentTouchID) mDragID = -10;

            mCalculatedBounds = false;
            // Set on release as well as on press, so LateUpdate keeps running to spend momentum
            // and settle.
            mShouldMove = true;
            mPressed = pressed;

            if (pressed)
            {
                // Remove all momentum on press
                mMomentum = Vector3.zero;
                mScroll = 0f;

                // Remember the hit position
                mLastPos = UICamera.lastWorldPosition;

                // Create the plane to drag along
                mPlane = new Plane(mTrans.rotation * Vector3.back, mLastPos);

                if (!smoothDragStart)
                {
                    mDragStarted = true;
                    mDragStartOffset = Vector2.zero;
                }
            }
        }
    }

    /// <summary>
    /// Drag the object along the plane.
    /// </summary>
    public void Drag()
    {
        if (UICamera.currentScheme == UICamera.ControlScheme.Controller)
        {
            return;
        }

        if (enabled && GetActive(gameObject) && mShouldMove)
        {
            if (mDragID == -10) mDragID = UICamera.currentTouchID;
            // Lets NGUI decide from the drag distance whether the release still counts as a click,
            // so a real drag does not also select a child.
            UICamera.currentTouch.clickNotification = UICamera.ClickNotification.BasedOnDelta;

            if (smoothDragStart && !mDragStarted)
            {
                mDragStarted = true;
                mDragStartOffset = UICamera.currentTouch.totalDelta;
            }

            //// Create a ray and an offset plane
            Ray ray = smoothDragStart ?
                UICamera.currentCamera.ScreenPointToRay((UICamera.currentTouch.pos - mDragStartOffset)) :
                UICamera.currentCamera.ScreenPointToRay(UICamera.currentTouch.pos);
            float dist = 0f;

            if (mPlane.Raycast(ray, out dist))
            {
                Vector3 currentPos = ray.GetPoint(dist);
                // offset is the world step since the last hit. Momentum then moves by 0.67 of
                // offset * MomentumAmount / 100; for example, a step of 2 with MomentumAmount 35
                // adds about 0.47. MoveAbsolute applies the step itself.
                Vector3 offset = currentPos - mLastPos;
                mLastPos = currentPos;

                if (offset.x != 0f || offset.y != 0f || offset.z != 0f)
                {
                    offset = mTrans.InverseTransformDirection(offset);
                    offset = mTrans.TransformDirection(offset);
                }

                // Adjust the momentum
                mMomentum = Vector3.Lerp(mMomentum, mMomentum + offset * (0.01f * MomentumAmount), 0.67f);

                // Move the scroll view
                MoveAbsolute(offset);
            }
        }
    }

    private void LateUpdate()
    {
        if (!Application.isPlaying)
        {
            return;
        }

        // Nothing moves until Press sets mShouldMove, and nothing moves again after a full stop.
        if (childList.Count == 0)
        {
            return;
        }

        if (!mShouldMove)
        {
            return;
        }

        if (!mPressed)
        {
            // After release, remaining momentum keeps turning the arc. SpringDampen returns this
            // frame's step from mMomentum, which is passed by ref, and any pending click target is
            // dropped.
            if (mMomentum.magnitude > 0.0001f)
            {
                Vector3 offset = InterpolationUtil.SpringDampen(ref mMomentum, DampenStrength, Time.unscaledDeltaTime);
                MoveAbsolute(offset);
                childIndex = -1;
            }
            else if (isChildClick && childIndex != -1)
            {
                // Eases toward the clicked child's slot each frame and snaps once within 0.01
                // degree; with Angle -35 and child 2 the target is 70.
                lastAngle = Mathf.Lerp(lastAngle, Mathf.Abs(childIndex * Angle), InterpolationUtil.SpringLerp(DampenStrength, Time.unscaledDeltaTime));
                if (Mathf.Abs(lastAngle - Mathf.Abs(childIndex * Angle)) < 0.01f)
                {
                    lastAngle = Mathf.Abs(childIndex * Angle);
                    isChildClick = false;
                }
                UpdateItemPosition(lastAngle);
            }
            else
            {
                // Fully settled: all motion state is cleared and onMoveStop reports the centred
                // child.
                mScroll = 0f;
                mMomentum = Vector3.zero;
                mShouldMove = false;
                isChildClick = false;
                childIndex = -1;
                if (onMoveStop != null)
                {
                    onMoveStop(onCenter);
                }
            }
        }
        else
        {
            mScroll = 0f;
            // While the pointer is held, momentum decays without being applied, so pausing before
            // release weakens the fling.
            InterpolationUtil.SpringDampen(ref mMomentum, DampenStrength, Time.unscaledDeltaTime);
        }
    }

    private void UpdateItemPosition(float angle)
    {
        if (childList != null)
        {
            for (int i = 0; i < childList.Count; i++)
            {
                // Example with Angle -35 and lastAngle 70: children 0 to 5 sit at 70, 35, 0, -35,
                // -70 and -105 degrees.
                float currAngle = Angle * i + angle;
                float x = CenterPosition.x + Mathf.Cos(currAngle * Mathf.PI / 180) * Radius;
                float y = CenterPosition.y + Mathf.Sin(currAngle * Mathf.PI / 180) * Radius;
                childList[i].localPosition = new Vector3(x, y, 0);
                // Children more than 80 degrees from the axis are scaled to zero, so in that
                // example child 5 disappears.
                if (Mathf.Abs(currAngle) > 80)
                {
                    childList[i].localScale = Vector3.zero;
                }
                else
                {
                    // If nothing is centred yet, child 0 is taken as centred.
                    if (onCenter == null)
                    {
                        onCenter = childList[0].gameObject;
                        currIndex = 0;
                        childList[0].localScale = Vector3.one;
                    }
                    // Scale drops by 0.1 per index away from currIndex: with currIndex 2, child 0
                    // gets 0.8 and child 1 gets 0.9.
                    childList[i].localScale = (1 - Mathf.Abs(currIndex - i) * 0.1f) * Vector3.one;
                }
            }
        }
        // onMoving fires on every layout, including those from OnEnable and InitCircleScrowll.
        if (onMoving != null)
        {
            onMoving(onCenter);
        }
    }

    private List<Transform> GetChildList()
    {
        Transform myTrans = transform;
        List<Transform> list = new List<Transform>();

        for (int i = 0; i < myTrans.childCount; ++i)
        {
            Transform t = myTrans.GetChild(i);
            // Inactive children are skipped when HideInactive is set, so they take no slot on the
            // arc.
            if (HideInactive && (t == null || !GetActive(t.gameObject))) continue;
            list.Add(t);
        }
        return list;
    }
    private void MoveAbsolute(Vector3 absolute)
    {
        if (childList.Count == 0)
        {
            return;
        }
        // The difference of two transformed points turns the world offset into a local one without
        // this object's position; only its y drives rotation.
        Vector3 a = mTrans.InverseTransformPoint(absolute);
        Vector3 b = mTrans.InverseTransformPoint(Vector3.zero);
        lastAngle += (a - b).y * Time.unscaledDeltaTime * MoveSpeed;
        // Past the last slot or below 0, the angle is eased back toward that end and the end child
        // becomes centred.
        if (lastAngle > Mathf.Abs((childList.Count-1) * Angle))
        {
            lastAngle = Mathf.Lerp(lastAngle, Mathf.Abs((childList.Count - 1) * Angle), InterpolationUtil.SpringLerp(DampenStrength, Time.unscaledDeltaTime));
            onCenter = childList[childList.Count-1].gameObject;
            currIndex = childList.Count - 1;
        }
        else if (lastAngle < 0)
        {
            lastAngle = Mathf.Lerp(lastAngle, 0f, InterpolationUtil.SpringLerp(DampenStrength, Time.unscaledDeltaTime));
            onCenter = childList[0].gameObject;
            currIndex = 0;
        }
        else
        {
            for (int i = 0; i < childList.Count; i++)
            {
                // Each child owns a window of half a step either side of its slot. Example with
                // Angle -35 and lastAngle 50: child 1's window is 17.5 to 52.5, so child 1 is
                // centred and, once released, the angle eases toward 35.
                if (lastAngle > Mathf.Abs(i * Angle) - Mathf.Abs(Angle) * 0.5f && lastAngle < Mathf.Abs(i * Angle) + Mathf.Abs(Angle) * 0.5f)
                {
                    if (!mPressed)
                    {
                        lastAngle = Mathf.Lerp(lastAngle, Mathf.Abs(i * Angle), InterpolationUtil.SpringLerp(DampenStrength, Time.unscaledDeltaTime));
                    }
                    onCenter = childList[i].gameObject;
                    currIndex = i;
                    break;
                }
            }
        }

        UpdateItemPosition(lastAngle);
    }

    /// <summary>
    /// Only marks the clicked child as the target; LateUpdate moves the arc to it once no momentum
    /// is left. tf must be one of the gathered children.
    /// </summary>
    public void OnItemClick(Transform tf)
    {
        for (int i = 0; i < childList.Count; i++)
        {
            if (tf == childList[i])
            {
                childIndex = i;
                onCenter = tf.gameObject;
                currIndex = i;
                isChildClick = true;
                return;
            }
        }
    }

    private bool GetActive(GameObject go)
    {
        // Unity's bool conversion makes a destroyed or null object count as inactive.
        return go && go.activeInHierarchy;
    }
}
