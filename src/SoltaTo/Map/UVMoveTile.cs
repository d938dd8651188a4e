using UnityEngine;

namespace SoltaTo.Map
{
    /// <summary>
    /// 行军线的UV滚动: the line's texture repeats along its length and scrolls SpeedU a second
    /// </summary>
    public class UVMoveTile : MonoBehaviour
    {
        public float SpeedU = 1f;

        private Material material;

        /// <summary>
        /// One texture repeat for each unit of the line's length (its x scale).
        /// </summary>
        public void SetTiling()
        {
            Renderer r = GetComponent<Renderer>();
            material = r == null ? null : r.material;
            if (material != null)
            {
                material.mainTextureScale = new Vector2(transform.localScale.x, 1f);
            }
        }

        void Update()
        {
            if (material != null)
            {
                Vector2 offset = material.mainTextureOffset;
                offset.x = (offset.x + SpeedU * Time.deltaTime) % 1f;
                material.mainTextureOffset = offset;
            }
        }
    }
}
