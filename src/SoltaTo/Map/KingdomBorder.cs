/*
 * Draws a fixed rectangular outline around the map. Awake converts the tile corners (0,0),
 * (0,1201), (1201,0) and (1201,1201) to world points, and Start hands them to the base polygon
 * routine as a closed loop.
 */
using System.Collections.Generic;
using UnityEngine;
namespace SoltaTo.Map
{
	public class KingdomBorder : UnionManorBase
	{
		private LineRenderer lineRenderer;
		private Vector2 leftTop;
		private Vector2 leftBottom;
		private Vector2 RightTop;
		private Vector2 RightBottom;
		private void Awake()
		{
			this.lineRenderer = base.GetComponent<LineRenderer>();
			this.leftTop = CoordinateTransformationUtil.TiledPositionToWorldPoint(new Vector2(0f, 0f));
			this.leftBottom = CoordinateTransformationUtil.TiledPositionToWorldPoint(new Vector2(0f, 1201f));
			this.RightTop = CoordinateTransformationUtil.TiledPositionToWorldPoint(new Vector2(1201f, 0f));
			this.RightBottom = CoordinateTransformationUtil.TiledPositionToWorldPoint(new Vector2(1201f, 1201f));
		}
		private void Start()
		{
			this.SetBorder();
		}
		private void SetBorder()
		{
			List<Vector2> polygons = new List<Vector2>
			{
				this.leftTop,
				this.RightTop,
				this.RightBottom,
				this.leftBottom
			};
			// The corners are already world points, so isUseWorld is true, and offset is false so
			// the outline is not shrunk toward its centroid.
			base.SetPolygon(this.lineRenderer, polygons, true, false);
		}
	}
}
