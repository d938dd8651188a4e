/*
 * Spawns pooled projectile sprites that fly in an arc from a start point to an end point. The
 * three-argument Shoot stores the endpoints and loads the prefab asynchronously. Once the prefab
 * is loaded, TimeDataMgr.RepeatFunc calls the two-argument Shoot repeatedly. Subclasses override
 * that method to take an instance from the pool, tween it along a DOTween jump and return it to
 * the pool on completion. The arrow variant tilts itself along the arc, and the rock variant
 * spins.
 */
using UnityEngine;
using DG.Tweening;

namespace SoltaTo.Map
{
	public class MissileSystem
	{
		protected GameObject missileObj;
		protected Vector2 missileStartPos;
		protected Vector2 missileEndPos;
		public MissileSystem()
		{

		}

		protected AssetResource AssetRes { get; set; }

		protected int InstanceID { get; set; }

		protected virtual string missilePath { get { return string.Empty; } }

		protected virtual float shootDuration { get { return 0.5f; } }

		public virtual void Shoot(Vector2 startPos, Vector2 endPos, float interval)
		{
			this.missileStartPos = startPos;
			this.missileEndPos = endPos;
			// missilePath comes from the subclass; the base returns an empty path.
			Singleton<ResourceMgr>.Instance.LoadAsync(missilePath, LoadResComplete, LoadType.Resources);
		}


		/// <summary>
		/// 设置资源
		/// </summary>
		private void LoadResComplete(AssetResource asset)
		{
			if (asset == null || asset.resObj == null)
			{
				Debuger.LogError("Entity ResLoad Error Path=>" + (asset != null ? asset.path : string.Empty));
				return;
			}

			AssetRes = asset;
			// The prefab's instance id is the key used when pooled copies are released.
			InstanceID = AssetRes.resObj.GetInstanceID();
			// Each repeat fires OnTimer, which shoots again between the positions stored above;
			// shootDuration is 0.5 here and 1 for rocks.
			Singleton<TimeDataMgr>.Instance.RepeatFunc(OnTimer, shootDuration, 0f, 2.8f);
		}

		private void OnTimer()
		{
			Shoot(missileStartPos, missileEndPos);
		}

		public virtual void Shoot(Vector2 startPos, Vector2 endPos)
		{

		}

		public void Clear()
		{
			if (missileObj)
			{
				// Releases by key only when the most recently spawned instance still exists.
				SingletonMB<SoltaTo.ObjectPool.PoolMgr>.Instance.ReleasePool(InstanceID, SoltaTo.ObjectPool.PoolType.MapArrowMissile);
			}
		}

		protected GameObject InitResObj()
		{
			// Each call overwrites missileObj, so the field tracks only the latest instance.
			missileObj = SingletonMB<SoltaTo.ObjectPool.PoolMgr>.Instance.InitPool(AssetRes.resObj, SoltaTo.ObjectPool.PoolType.MapArrowMissile);
			missileObj.transform.parent = Singleton<MapEntityMgr>.Instance.MapMarchRoot;
			return missileObj;
		}

	}

	public class ArrowMissileSystem : MissileSystem
	{
		public ArrowMissileSystem()
		{

		}

		protected override string missilePath
		{
			get
			{
				return "GameMaps/Prefabs/arrow";
			}
		}

		public override void Shoot(Vector2 startPos, Vector2 endPos)
		{
			GameObject missileObj = InitResObj();
			if (missileObj)
			{
				missileObj.transform.localScale = new Vector3(0.6f, 0.6f, 1);
				missileObj.transform.position = new Vector3(startPos.x, startPos.y, -13f);
				Vector2 dis = endPos - startPos;

				//斜率
				float slope = (endPos.y - startPos.y) / (endPos.x - startPos.x);

				//角度
				float angle2 = Mathf.Atan(slope) * Mathf.Rad2Deg;

				// Atan only yields -90 to 90 degrees, so leftward shots are turned by 180; for
				// example, start (0,0) and end (-10,-10) give slope 1, then 45 degrees, then 225.
				if ((dis.x < 0 && dis.y < 0) || (dis.x < 0 && dis.y > 0))
				{
					angle2 = angle2 + 180;
				}

				float off = 20f;
				float angle1;
				float angle3;

				// The 20-degree tilt flips sign for leftward shots so the arrow still starts
				// nose-up: the 225 example starts at 205 and turns to 245.
				if ((dis.x < 0 && dis.y < 0) || (dis.x < 0 && dis.y > 0))
				{
					angle1 = angle2 - off;
					angle3 = angle2 + off;
				}
				else
				{
					angle1 = angle2 + off;
					angle3 = angle2 - off;
				}

				Quaternion rot = Quaternion.Euler(0f, 0f, angle1);
				missileObj.transform.rotation = rot;

				// The jump and the rotation both last 0.5 seconds, so the arrow turns from the
				// rising tilt to the falling tilt as it crosses the arc.
				missileObj.transform.DOJump(endPos, 0.5f, 1, 0.5f).SetEase(Ease.Linear).OnComplete(() => { SingletonMB<SoltaTo.ObjectPool.PoolMgr>.Instance.ReleasePool(InstanceID, missileObj, SoltaTo.ObjectPool.PoolType.MapArrowMissile); });
				missileObj.transform.DORotateQuaternion(Quaternion.Euler(0f, 0f, angle3), 0.5f).SetEase(Ease.InOutCubic);
			}
		}
	}

	public class RockMissileSystem : MissileSystem
	{
		public RockMissileSystem()
		{

		}

		protected override string missilePath
		{
			get
			{
				return "GameMaps/Prefabs/rock";
			}
		}

		protected override float shootDuration { get { return 1f; } }

		public override void Shoot(Vector2 startPos, Vector2 endPos)
		{
			GameObject missileObj = InitResObj();
			if (missileObj)
			{
				missileObj.transform.localScale = new Vector3(0.8f, 0.8f, 1);
				missileObj.transform.position = startPos;
				// Rocks jump higher and more slowly, spin 5 degrees per tween update, and go back
				// to the same pool type as arrows.
				missileObj.transform.DOJump(endPos, 1f, 1, 1f).SetEase(Ease.Linear).
					OnUpdate(() => { missileObj.transform.eulerAngles += new Vector3(0f, 0f, 5f); }).
					OnComplete(() => { SingletonMB<SoltaTo.ObjectPool.PoolMgr>.Instance.ReleasePool(InstanceID, missileObj, SoltaTo.ObjectPool.PoolType.MapArrowMissile); });
			}
		}
	}
}
