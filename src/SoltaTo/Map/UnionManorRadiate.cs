/*
 * Animates a rectangular territory outline that grows again and again from the building's center
 * to its full size. SetRect draws the rectangle through the base class and records the center as a
 * world point. Update then rewrites every line position each frame, interpolating from that center
 * toward the stored corners.
 */
using UnityEngine;
using SoltaTo.Util;

namespace SoltaTo.Map
{
	public class UnionManorRadiate : UnionManorBase
	{
		private LineRenderer lineRenderer;
		private Renderer radiateRenderer;
		public float ScaleTime = 20f;
		private Vector3 m_center;
		private float time;
		private const float ScaleTimeRation = 0.6f;
		private void Awake()
		{
			this.lineRenderer = base.GetComponent<LineRenderer>();
			this.radiateRenderer = base.GetComponent<Renderer>();
		}
		public void SetRect(Vector2 center, Vector2 leftTop, Vector2 rightBottom, bool isUseWorld = false)
		{
			Vector2 vector = CoordinateTransformationUtil.TiledCenterPositionToWorldPoint(center);
			this.m_center = new Vector3(vector.x, vector.y, 7f);
			base.SetRect(this.lineRenderer, center, leftTop, rightBottom, isUseWorld);
		}
		protected override void SetColor(Color color)
		{
			this.SetColor(this.radiateRenderer, color);
		}
		public override void UpdateManor(UnionBuildingManorVO vo)
		{
			this.SetRect(vo.CenterPos, vo.LeftTopPos, vo.RightBottomPos, false);
			this.SetColor(vo.ManorTypeData);
		}
		private void ManorRatiateEnvent()
		{
            if (rectPosList == null)
                return;
            // The cycle lasts ScaleTime times 0.6, which is 12 seconds by default. At 6 seconds
            // each point sits halfway between the center and its corner, and past 12 seconds the
            // timer restarts at zero.
            time += Time.deltaTime;
			if (this.time > this.ScaleTime * ScaleTimeRation)
			{
				this.time = 0f;
			}
			for (int i = 0; i < this.rectPosList.Count; i++)
			{
				this.lineRenderer.SetPosition(i, Vector3.Lerp(this.m_center, this.rectPosList[i], time / (this.ScaleTime * ScaleTimeRation)));
			}
		}
		private void Update()
		{
			this.ManorRatiateEnvent();
		}
		private void OnDisable()
		{
		}
		private void OnDestroy()
		{
		}
	}
}
