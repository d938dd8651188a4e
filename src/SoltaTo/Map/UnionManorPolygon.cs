/*
 * Draws a union's territory as two stacked outlines from the child objects UnionManorPolygonBottom
 * and UnionManorPolygonTop. The bottom line follows the polygon exactly. The top line is shrunk
 * toward the centroid, with its texture scaled to 0.9 on x. Both get the same alliance color. The
 * polygon comes either from one building's record or, by union id, from ManorMgr's castle polygon
 * list.
 */
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.Util;

namespace SoltaTo.Map
{
	public class UnionManorPolygon : UnionManorBase
	{
		private LineRenderer bottomLineRenderer;
		private LineRenderer topLineRenderer;
		private Renderer bottomRenderer;
		private Renderer topRenderer;
		/// <summary>
		/// Holds whatever the last base SetRect or SetPolygon call stored. After SetPolygon these
		/// are the input tile points, not world points.
		/// </summary>
		public List<Vector3> PosList
		{
			get
			{
				return this.rectPosList;
			}
		}
		private void Awake()
		{
			if (this.bottomLineRenderer == null)
			{
				this.bottomLineRenderer = base.transform.Find("UnionManorPolygonBottom").GetComponent<LineRenderer>();
				this.bottomRenderer = this.bottomLineRenderer.GetComponent<Renderer>();
			}
			if (this.topLineRenderer == null)
			{
				this.topLineRenderer = base.transform.Find("UnionManorPolygonTop").GetComponent<LineRenderer>();
				this.topRenderer = this.topLineRenderer.GetComponent<Renderer>();
			}
		}
		public void SetRect(Vector2 center, Vector2 leftTop, Vector2 rightBottom, bool isUseWorld = false)
		{
			base.SetRect(this.bottomLineRenderer, center, leftTop, rightBottom, isUseWorld);
			base.SetRect(this.topLineRenderer, center, leftTop, rightBottom, isUseWorld);
		}
		public void SetPolygon(List<Vector2> polygon, bool isUseWorld = false)
		{
			this.topLineRenderer.material.mainTextureScale = new Vector2(0.9f, 1f);
			base.SetPolygon(this.bottomLineRenderer, polygon, isUseWorld, false);
			base.SetPolygon(this.topLineRenderer, polygon, isUseWorld, true);
		}
		protected override void SetColor(Color color)
		{
			this.SetColor(this.bottomRenderer, color);
			this.SetColor(this.topRenderer, color);
		}
		public void SetColorWithManorType(ManorType manorType)
		{
			this.SetColor(manorType);
		}
		public override void UpdateManor(UnionBuildingManorVO vo)
		{
			this.SetPolygon(vo.PolygonList, false);
			this.SetColor(vo.ManorTypeData);
		}
		public void UpdateManor(int unionId)
		{
			// Requires ManorMgr to hold a record for unionId. The color comes from comparing
			// unionId with the player's union id, not from the record.
			UnionManorVO manorPolygon = Singleton<ManorMgr>.Instance.GetManorPolygon(unionId);
			this.SetPolygon(manorPolygon.UnionCastlePolygonList, false);
			this.SetColor((unionId == Singleton<UserDataMgr>.Instance.UnionID) ? ManorType.SelfAlliance : ManorType.EnemyAlliance);
		}
		public override void UpdateManor(List<Vector2> polygons)
		{
			this.SetPolygon(polygons, false);
		}
		public void HideTop()
		{
			// Only the top outline's object is deactivated; the bottom one stays visible.
			if (this.topLineRenderer)
			{
				this.topLineRenderer.gameObject.SetActive(false);
			}
		}
	}
}
