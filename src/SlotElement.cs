/*
 * Base class for tree widgets that turn gray by tinting sprites. A subclass must call InitGrayObj
 * before SetElementGray; otherwise graySprites is null.
 */
using UnityEngine;

/// <summary>
/// 天赋树控件基类
/// </summary>
public abstract class SlotElement : UIBase
{
    public const string PrefabPath = "";

    protected SlotElement()
    {
    }   

    protected UISprite[] graySprites;

    protected virtual void InitGrayObj()
    {
        // Caches the sprites on this object and its active children once, so sprites added later
        // are not tinted.
        graySprites = gameObject.GetComponentsInChildren<UISprite>();
    }

    public virtual void SetElementGray(bool gray)
    {
        if (gray)
        {
            foreach (UISprite sprite in graySprites)
            {
                // NGUI multiplies the sprite by its tint color, so black darkens it fully.
                sprite.color = new Color(0, 0, 0, 1);//黑色为灰色
            }
        }
        else
        {
            foreach (UISprite sprite in graySprites)
            {
                sprite.color = Color.white;
            }
        }
    }
}
