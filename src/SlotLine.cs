/*
 * Draws a line between two local points by moving, rotating and stretching one sprite. It grays
 * the line by switching sprite names instead of tinting. OnInit must run before DrawLine, because
 * it caches mSprite.
 */
using UnityEngine;

/// <summary>
/// 科技树连接线
/// </summary>
public class SlotLine : SlotElement
{
    public const string PrefabPath = "Prefabs/UI/Panel/Union/UnionTechSlotLine";

    private UISprite mSprite;

    public SlotLine()
    {
    }

    protected override void OnInit()
    {
        mSprite = GetComponent<UISprite>();

        InitGrayObj();
    }

    public void DrawLine(Vector2 start, Vector2 end, bool gray = false)
    {
        float angle = 0;

        if (start.x == end.x)
        {
            angle = 90;
        }
        else
        {
            // Atan returns -90..90 degrees, and negatives are moved up by 180. For example, (0,0)
            // to (10,-10) gives k = -1 and -45, which becomes 135, the same line.
            float k = (end.y - start.y) / (end.x - start.x);
            angle = Mathf.Atan(k) * Mathf.Rad2Deg;
            if (angle < 0)
            {
                angle += 180;
            }
        }
        // The sprite sits at the midpoint; in the same example that is (5,-5).
        transform.localPosition = new Vector3((start.x + end.x) * 0.5f, (start.y + end.y) * 0.5f, 0);
        transform.localRotation = Quaternion.Euler(0, 0, angle);
        transform.localScale = Vector3.one;
        // The length is cut to whole pixels, so 14.14 becomes 14.
        mSprite.width = (int)Vector2.Distance(start, end);
        mSprite.height = 8;

        SetElementGray(gray);
    }

    /// <summary>
    /// This override replaces the base tint loop, so graySprites is filled but never used for
    /// lines.
    /// </summary>
    public override void SetElementGray(bool gray)
    {
        if (gray)
        {
            mSprite.spriteName = "TY_KeJiXian02";
        }
        else
        {
            mSprite.spriteName = "TY_KeJiXian";
        }
    }
}
