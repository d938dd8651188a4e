/*
 * Base for map components that draw territory outlines with a LineRenderer at z = 7. SetRect draws
 * an axis-aligned rectangle from two corners; SetPolygon draws any closed polygon of at least
 * three points. Both convert tile points to world points unless isUseWorld is set. Both end the
 * line one line-width past the start so it closes over its first corner. Each call stores its
 * points in rectPosList for subclasses.
 */
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.Util;

namespace SoltaTo.Map
{
	public class UnionManorBase : MonoBehaviour
	{
		/// <summary>
		/// SetRect stores the six converted world points. SetPolygon stores the input points
		/// unconverted, with z 0.
		/// </summary>
		protected List<Vector3> rectPosList;
		protected void SetRect(LineRenderer lineRenderer, Vector2 center, Vector2 leftTop, Vector2 rightBottom, bool isUseWorld = false)
		{
			if (lineRenderer == null)
			{
				Debuger.LogError("LineRenderer 没有获取到", new object[0]);
				return;
			}
			Vector2 centerTD = center;
			Vector2 leftTopTD = leftTop;
			Vector2 rightBottomTD = rightBottom;
			// These are the corners across the diagonal: (leftTop.x, rightBottom.y) and
			// (rightBottom.x, leftTop.y).
			Vector2 rightTopTD = new Vector2(leftTopTD.x, rightBottom.y);
			Vector2 leftBottomTD = new Vector2(rightBottomTD.x, leftTopTD.y);
			float width = lineRenderer.startWidth;
			float num = Vector2.Distance(leftTopTD, leftBottomTD);
			Vector2 vector = leftTopTD;
			// The start is moved along the first edge by one line width. Example: leftTop (0,0),
			// rightBottom (10,10) and width 0.5 give edge length 10 and t 0.05. The line then
			// starts at (0.5,0), runs round the corners, returns to (0,0) and ends at (0.5,0).
			// Here the distance is measured before conversion.
			leftTopTD = Vector2.Lerp(leftTopTD, leftBottomTD, width / num);
			Vector2 vector2 = leftTopTD;
			lineRenderer.positionCount = 6;
			Vector2 newLeftTop = isUseWorld ? leftTopTD : CoordinateTransformationUtil.TiledPositionToWorldPoint(leftTopTD);
			Vector2 newLeftBottom = isUseWorld ? leftBottomTD : CoordinateTransformationUtil.TiledPositionToWorldPoint(leftBottomTD);
			Vector2 newRightBottom = isUseWorld ? rightBottomTD : CoordinateTransformationUtil.TiledPositionToWorldPoint(rightBottomTD);
			Vector2 newRightTop = isUseWorld ? rightTopTD : CoordinateTransformationUtil.TiledPositionToWorldPoint(rightTopTD);
			Vector2 newVector = isUseWorld ? vector : CoordinateTransformationUtil.TiledPositionToWorldPoint(vector);
			Vector2 newVector2 = isUseWorld ? vector2 : CoordinateTransformationUtil.TiledPositionToWorldPoint(vector2);
			this.rectPosList = new List<Vector3>
			{
				newLeftTop,
				newLeftBottom,
				newRightBottom,
				newRightTop,
				newVector,
				newVector2
			};
			lineRenderer.SetPosition(0, new Vector3(newLeftTop.x, newLeftTop.y, 7f));
			lineRenderer.SetPosition(1, new Vector3(newLeftBottom.x, newLeftBottom.y, 7f));
			lineRenderer.SetPosition(2, new Vector3(newRightBottom.x, newRightBottom.y, 7f));
			lineRenderer.SetPosition(3, new Vector3(newRightTop.x, newRightTop.y, 7f));
			lineRenderer.SetPosition(4, new Vector3(newVector.x, newVector.y, 7f));
			lineRenderer.SetPosition(5, new Vector3(newVector2.x, newVector2.y, 7f));
		}
		protected void SetPolygon(LineRenderer lineRenderer, List<Vector2> polygons, bool isUseWorld = false, bool offset = false)
		{
			if (lineRenderer == null)
			{
				Debuger.LogError("LineRenderer 没有获取到", new object[0]);
				return;
			}
			if (polygons == null)
			{
				Debuger.LogError("polygons 为空", new object[0]);
				return;
			}
			int count = polygons.Count;
			// With fewer than three points the call is logged and nothing is drawn. The
			// LineRenderer keeps its earlier positions.
			if (count < 3)
			{
				Debuger.LogError("多边形的数量至少要为3吧，要不然怎么叫多边形！！！！！！", new object[0]);
				return;
			}
			this.rectPosList = LinqExtensions.Select<Vector2, Vector3>(polygons, (Vector2 x) => new Vector3(x.x, x.y));
			List<Vector2> list = new List<Vector2>();
			for (int i = 0; i < polygons.Count; i++)
			{
				Vector2 vector = polygons[i];
				Vector2 item = isUseWorld ? vector : CoordinateTransformationUtil.TiledPositionToWorldPoint(vector);
				list.Add(item);
			}
			// Here the overlap is computed after conversion. The original first point and the
			// shifted one are appended, giving count + 2 positions.
			Vector2 vector2 = list[0];
			Vector2 vector3 = list[1];
			float width = lineRenderer.startWidth;
			float num = Vector2.Distance(vector2, vector3);
			Vector2 vector4 = vector2;
			vector2 = Vector2.Lerp(vector2, vector3, width / num);
			Vector2 vector5 = vector2;
			list.Add(vector4);
			list.Add(vector5);
			lineRenderer.positionCount = list.Count;
			if (offset)
			{
				// Every point, including the two appended ones, is placed 96% of the way from the
				// centroid toward itself, which shrinks the outline by 4%.
				float factor = 0.96f;
				Vector2 centroid = MapMathUtil.Centroid(list);
				for (int j = 0; j < list.Count; j++)
				{
					Vector2 point = list[j];
					Vector2 value = Vector2.Lerp(centroid, point, factor);
					list[j] = value;
				}
			}
			for (int k = 0; k < list.Count; k++)
			{
				Vector2 point = list[k];
				lineRenderer.SetPosition(k, new Vector3(point.x, point.y, 7f));
			}
		}
		public virtual void UpdateManor(UnionBuildingManorVO vo)
		{
		}
		public virtual void UpdateManor(List<Vector2> polygons)
		{
		}
		protected virtual void SetColor(Color color)
		{
			// Renderer.material gives this renderer its own material instance, so other renderers
			// sharing the material keep their color.
			base.GetComponent<Renderer>().material.SetColor("_Color", color);
		}
		protected void SetColor(Renderer renderer1, Color color)
		{
			renderer1.material.SetColor("_Color", color);
		}
		/// <summary>
		/// Self alliance is drawn green and enemy alliance red; any other type leaves the color
		/// unchanged. The color is applied through the overridable single-color overload.
		/// </summary>
		public void SetColor(ManorType manorType)
		{
			if (manorType == ManorType.SelfAlliance)
			{
				this.SetColor(Color.green);
				return;
			}
			if (manorType == ManorType.EnemyAlliance)
			{
				this.SetColor(Color.red);
			}
		}
	}
}
