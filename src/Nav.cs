/*
 * Path walker that fades its sprite in over its first 50 frames while following the MoveBase path
 * to its end.
 */
using UnityEngine;

// nav 人（浮于洞上） ，无缝的绕棋盘走
internal class Nav : MoveBase
{
    private int alphaCount = 0;
    private SpriteRenderer spriteRenderer;

    /// <summary>
    /// InitAlpha runs first so the sprite is already transparent when base.Initialize places it on
    /// the first node.
    /// </summary>
    public override void Initialize()
    {
        InitAlpha();
        base.Initialize();
    }

    void InitAlpha()
    {
        spriteRenderer = transform.Find("Anim").GetComponent<SpriteRenderer>();

        if (null == spriteRenderer)
        {
            Debuger.LogError("Nav initialize() No SpriteRenderer!");
            return;
        }

        //渐显显示
        //初始化为透明
        spriteRenderer.color = new Color(spriteRenderer.color.r, spriteRenderer.color.g, spriteRenderer.color.b, 0f);
    }

    public override void Update()
    {
        UpdateAlpha();
        base.Update();
    }

    private void UpdateAlpha()
    {
        if (alphaCount < 50)
        {
            // alphaCount / 49 runs from 0 to 1 over counts 0 through 49, so alpha is full on the
            // 50th frame and left alone afterwards.
            spriteRenderer.color = new Color(spriteRenderer.color.r, spriteRenderer.color.g, spriteRenderer.color.b, Mathf.Lerp(0f, 1f, alphaCount / 49f));
        }

        alphaCount++;
    }
}
