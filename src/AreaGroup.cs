/*
 * Caches an unlock-effect child plus the collider, animator and sprite renderer of an area group,
 * then changes its look by firing Animator triggers or by swapping the sprite material's shader.
 */
using UnityEngine;

public class AreaGroup : MonoBehaviour
{
    private Animator animator;
    private SpriteRenderer spriteRenderer;

    public Transform UnlockEffect { get; set; }
    public PolygonCollider2D Collider2D { get; set; }

    /// <summary>
    /// Lookups run in order and stop at the first one missing, so every later field stays null; for
    /// example, without the EF_newspark child, Collider2D, animator and spriteRenderer are never
    /// set.
    /// </summary>
    void Awake()
    {
        UnlockEffect = transform.Find("EF_newspark");
        if (UnlockEffect == null)
        {
            Debuger.LogError("AreaGroup Start No Find UnlockEffect");
            return;
        }

        Collider2D = GetComponent<PolygonCollider2D>();
        if (Collider2D == null)
        {
            Debuger.LogError("AreaGroup Start No Find Collider2D");
            return;
        }

        animator = GetComponent<Animator>();
        if (animator == null)
        {
            Debuger.LogError("AreaGroup Start No Find Animator");
            return;
        }

        spriteRenderer = GetComponent<SpriteRenderer>();
        if (spriteRenderer == null)
        {
            Debuger.LogError("AreaGroup Start No Find SpriteRenderer"); 
            return;
        }
    }

    /// <summary>
    /// Reading spriteRenderer.material gives this renderer its own material instance, so the shader
    /// swap affects only this group.
    /// </summary>
    void SetToNormalShader()
    {
        Shader shader = Shader.Find("Sprites/Default");
        if (null == shader)
        {
            Debuger.LogError("AreaGroup SetToNormalShader() No Find shader!Sprites/Default");
            return;
        }

        spriteRenderer.material.shader = shader;
    }

    void SetToGreyShader()
    {
        Shader shader = Shader.Find("Sprites/DirectGray");
        if (null == shader)
        {
            Debuger.LogError("AreaGroup SetToNormalShader() No Find shader!Sprites/DirectGray");
            return;
        }

        spriteRenderer.material.shader = shader;
    }

    /// <summary>
    /// The trigger methods rely on Awake having found the Animator; if any earlier lookup failed,
    /// animator is still null here.
    /// </summary>
    public void ChangeToNormalState()
    {
        animator.SetTrigger("toNormal");
    }

    public void ChangeToGreyState()
    {
        animator.SetTrigger("toGrey");
    }

    public void ChangetoFadeOut()
    {
        animator.SetTrigger("toFadeout");
    }

    // change tofade
    public void DisableGameObject()
    {
        // Deactivates the group object instead of destroying it, so it can be activated again
        // later.
        gameObject.SetActive(false);
    }
}
