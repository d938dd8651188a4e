using UnityEngine;

/// <summary>
/// A sprite drawn with a shader of its own (e.g. "Sprites/DirectGray" for a greyed-out bar).
/// </summary>
public class UIShaderSprite : UISprite
{
    public Shader shader { get; private set; }

    public void SetShader(Shader shader)
    {
        this.shader = shader;
    }
}
