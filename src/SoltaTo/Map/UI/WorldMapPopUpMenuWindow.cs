/*
 * World-map radial popup menu shown over a tile or the selected march. It spawns one pooled button
 * item per world-button row around a circle, and shows coordinates plus either a player name or
 * resource-field info. On start it animates its parts out from the center. For an occupied
 * resource field it subscribes to the TimeDataMgr timer and recomputes the remaining resource
 * amount each tick until time runs out or the amount is no longer positive. When no march is
 * selected, LateUpdate repositions and rescales it each frame to follow MenuTile. OnPreClose
 * releases the pooled items; OnPreClose and CloseWindow both drop the timer subscription.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using SoltaTo;
using SoltaTo.Entity;
using SoltaTo.PB;
using SoltaTo.PB.Table;

namespace SoltaTo.Map.UI
{
    public class WorldMapPopUpMenuWindow : UIBase
	{
		public const string Circle = "Circle";
		public const string SpriteMarchAndGoBack = "SpriteMarchAndGoBack";
		public const string MarchCoordinateLabel = "SpriteMarchAndGoBack/MarchCoordinateLabel";
		public const string SpriteBtnSharing = "SpriteMarchAndGoBack/SpriteBtnSharing";
		public const string SpriteBtnEnShrine = "SpriteMarchAndGoBack/SpriteBtnEnShrine";
		public const string SpriteBgUserName = "SpriteBgUserName";
		public const string LabelUserName = "SpriteBgUserName/LabelUserName";//名字
		public const string SpriteBgEntityName = "SpriteBgEntityName";
		public const string SpriteEntityIcon = "SpriteBgEntityName/SpriteEntityIcon";//资源Icon
		public const string LabelEntityName = "SpriteBgEntityName/LabelEntityName";//资源 collectOut
		/// <summary>
		/// Remaining resource amount on the timer path. It is recomputed from the start time on
		/// each tick, never decremented.
		/// </summary>
		private float currentProduceValue;
		/// <summary>
		/// Gathering speed per time unit, also used to derive the timer's total time.
		/// </summary>
		private float currentProduceSpeed;

		/// <summary>
		/// Tile coordinate that LateUpdate converts to a UI position each frame.
		/// </summary>
		public Vector2 MenuTile { get; set; }
		/// <summary>
		/// Pooled items spawned by InitPopUpBtnItem; OnPreClose returns each one to the ui pool.
		/// </summary>
		private List<GameObject> itemGoList = new List<GameObject>();
		private int timeID = -1;
		/// <summary>
		/// Progress record passed by ref to the timer manager and updated in place by the timer
		/// callback.
		/// </summary>
		private TimeInfo timeInfo = new TimeInfo();
		/// <summary>
		/// Last gather info; the timer callback reads it to recompute the remaining amount.
		/// </summary>
		private ResFieldGatherInfo m_gatherInfo;

		protected override void OnInit()
		{
			Trans.Init(Circle, SpriteMarchAndGoBack, MarchCoordinateLabel, SpriteBtnSharing, SpriteBtnEnShrine, SpriteBgUserName, LabelUserName, SpriteBgEntityName, SpriteEntityIcon, LabelEntityName);
			InitEvent();
		}
		private void Start()
		{
			TweenAnimation();
		}
		/// <summary>
		/// 弹窗圆圈动画
		/// </summary>
		private void TweenAnimation()
		{
			// First saves each part's layout position from the prefab. Then it snaps each part to
			// the center and tweens it back over 0.5 with an overshooting ease, while the circle
			// grows from zero scale.
			Vector3 vectorBgEntityName = Trans[SpriteBgEntityName].transform.localPosition;
			Vector3 vectorBgUserName = Trans[SpriteBgUserName].transform.localPosition;
			Vector3 vectorMarchAndGoBack = Trans[SpriteMarchAndGoBack].transform.localPosition;

			Trans[SpriteBgEntityName].transform.localPosition = Vector3.zero;
			Trans[SpriteBgUserName].transform.localPosition = Vector3.zero;
			Trans[SpriteMarchAndGoBack].transform.localPosition = Vector3.zero;
			Trans[Circle].transform.localScale = Vector3.zero;

			Trans[SpriteBgEntityName].transform.DOLocalMove(vectorBgEntityName, 0.5f).SetEase(Ease.OutBack);
			Trans[SpriteBgUserName].transform.DOLocalMove(vectorBgUserName, 0.5f).SetEase(Ease.OutBack);
			Trans[SpriteMarchAndGoBack].transform.DOLocalMove(vectorMarchAndGoBack, 0.5f).SetEase(Ease.OutBack);
			Trans[Circle].transform.DOScale(Vector3.one, 0.5f).SetEase(Ease.OutBack);
		}
		private void InitEvent()
		{
			Trans[SpriteBtnSharing].onClick = OnClickSpriteBtnSharing;
			Trans[SpriteBtnEnShrine].onClick = OnClickSpriteBtnEnShrine;
		}

		public void InitPopUpBtnItem(List<WorldButtonPB> worldbuttons)
		{
			// Positions come from the shared circle layout for exactly this many buttons. A null
			// result means no items are created.
			Vector2[] posList = Singleton<PopUpMenuMgr>.Instance.CalcCirclePos(worldbuttons.Count);
			if (posList == null)
				return;
			int index = 0;
			foreach (var worldbutton in worldbuttons)
			{
				GameObject itemGo = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Common/WorldMap/MapPopUpItem", ResourceMgr.PoolType.ui, LoadType.Resources);
				itemGo.name = worldbutton.Icon;
				itemGoList.Add(itemGo);
				MapPopUpItemView mapPopUpItemView = itemGo.GetSafeComponent<MapPopUpItemView>();
				// Parented under the circle first, so the zero start position and the tween target
				// are local to the circle's center.
				ComUtil.AttachIdentity(Trans[Circle].transform, itemGo.transform);
				itemGo.transform.localPosition = Vector3.zero;
				// Each item starts at the center with zero scale and tweens out to its slot at
				// full size. For example, the third button moves to posList[2].
				itemGo.transform.DOLocalMove(posList[index], 0.5f).SetEase(Ease.OutBack);
				itemGo.transform.localScale = Vector3.zero;
				itemGo.transform.DOScale(Vector3.one, 0.5f).SetEase(Ease.OutBack);
				mapPopUpItemView.UpdateMapPopUpItem(worldbutton);
				index++;
			}
		}
		public void UpdateMarchCoordinateLabel(int x, int y)
		{
			Trans[MarchCoordinateLabel].text = string.Format("X:{0} Y:{1}", x, y);
			TileData tileData = Singleton<TileGridDataMgr>.Instance[x, y];
			// A selected march takes priority over the tile's contents and shows only the player
			// name row. Tapping the coordinate area clears the camera's march follow and sends
			// TransmitCoordinate for this x,y with a simulated tile click.
			if (Singleton<MapMarchMgr>.Instance.CurrentMarchRoot)
			{
				Trans[SpriteBgEntityName].activeSelf = false;
				Trans[SpriteBgUserName].activeSelf = true;
				var m_MarchRootEntity = Singleton<MapMarchMgr>.Instance.CurrentMarchRoot;
				if (m_MarchRootEntity)
				{
					// Falls back to the numeric player id only when the name is null.
					var name = m_MarchRootEntity.EntityVO.PlayerInfo.name ?? m_MarchRootEntity.EntityVO.PlayerInfo.id.ToString();
					Trans[LabelUserName].text = name;
					Trans[SpriteMarchAndGoBack].onClick = () =>
					{
						Singleton<MapScenceController>.Instance.CurrentCameraLookAtMarch = null;
						AppFacade.Instance.SendNotification<CurrentCoordinateVO>("TransmitCoordinate", new CurrentCoordinateVO { X = x, Y = y, IsSimulateClickTile = true });
					};//跳转到行军
				}
			}
			else if (tileData != null)
			{
				// Resource fields hide both rows here; UpdateResFieldGatherInfo is what turns them
				// on with gather data.
				if (tileData.Type == (int)MapEntityType.ResourceField)
				{
					Trans[SpriteBgEntityName].activeSelf = false;
					Trans[SpriteBgUserName].activeSelf = false;
				}
				else if (tileData.Type == (int)MapEntityType.Castle)
				{
					// A castle with a loaded building entity hides both rows. Without one, the
					// rows keep their current state.
					MapBuildingEntity mapBuildingEntity = Singleton<MapEntityMgr>.Instance.GetMapBuildingEntity(tileData.ServerID);
					if (mapBuildingEntity)
					{
						Trans[SpriteBgEntityName].activeSelf = false;
						Trans[SpriteBgUserName].activeSelf = false;
					}
				}
				else if (tileData.Type == (int)MapEntityType.MarchTent)
				{
					MapBuildingEntity mapBuildingEntity = Singleton<MapEntityMgr>.Instance.GetMapBuildingEntity(tileData.ServerID);
					if (mapBuildingEntity)
					{
						// A tent without player info logs and returns, leaving both rows as they
						// were.
						if (mapBuildingEntity.EntityVO.PlayerInfo == null)
						{
							Debuger.LogError("玩家数据错误");
							return;
						}
						Trans[SpriteBgEntityName].activeSelf = false;
						Trans[SpriteBgUserName].activeSelf = true;
						Trans[LabelUserName].text = mapBuildingEntity.EntityVO.PlayerInfo.name ?? mapBuildingEntity.EntityVO.PlayerInfo.id.ToString();
					}
				}
			}
			else
			{
				Trans[SpriteBgEntityName].activeSelf = false;
				Trans[SpriteBgUserName].activeSelf = false;
			}
		}

		public void UpdateResFieldGatherInfo(ResFieldGatherInfo gatherInfo)
		{
			Trans[SpriteBgEntityName].activeSelf = true;
			Trans[SpriteBgUserName].activeSelf = true;
			// Remaining = total production minus elapsed time times speed, rounded up. A StartTime
			// of 0 shows the full amount. Example: 1000 total, speed 0.5, 30 elapsed gives 1000 -
			// CeilToInt(15) = 985.
			Trans[LabelEntityName].text = gatherInfo.ProductionInfo.StartTime == 0 ? gatherInfo.ProductionInfo.ResProduction.ToString() : (gatherInfo.ProductionInfo.ResProduction - Mathf.CeilToInt((Singleton<TimeDataMgr>.Instance.ServerTime - gatherInfo.ProductionInfo.StartTime) * gatherInfo.ProductionInfo.GatheringSpeed)).ToString();
			m_gatherInfo = gatherInfo;
			// Only occupied fields start the countdown. An unoccupied field shows its localized
			// name and level in place of a player name.
			switch (gatherInfo.ResVO.BelongOccuyStateType.MapOccupyState)
			{
				case MapOccupy.SelfOccupy:
				case MapOccupy.AllyOccupy:
				case MapOccupy.EnemyOccupy:
					var playerName = gatherInfo.ResVO.PlayerInfo.name ?? gatherInfo.ResVO.PlayerInfo.id.ToString();
					Trans[LabelUserName].text = playerName;
					currentProduceSpeed = gatherInfo.ProductionInfo.GatheringSpeed;
					var startTime = gatherInfo.ProductionInfo.StartTime;
					var resProduction = gatherInfo.ProductionInfo.ResProduction;
					// Example: 1000 total, speed 0.5, 31 elapsed gives 1000 - FloorToInt(15.5) =
					// 985.
					currentProduceValue = startTime == 0 ? resProduction : resProduction - Mathf.FloorToInt((Singleton<TimeDataMgr>.Instance.ServerTime - startTime) * currentProduceSpeed);
					timeInfo.StartTime = Singleton<TimeDataMgr>.Instance.ServerTime;
					timeInfo.PassTime = 0;
					// Total time is how long the remaining amount lasts at the current speed,
					// rounded up. Example: 985 / 0.5 gives 1970.
					timeInfo.TotalTime = Mathf.CeilToInt(currentProduceValue / currentProduceSpeed);
					Singleton<TimeDataMgr>.Instance.GetProgress(ref timeInfo);
					// The timer callback, OnPreClose and CloseWindow each remove this handler.
					Singleton<TimeDataMgr>.Instance.OnTimerEvent += OnResInfoChangedTimer;
					break;
				case MapOccupy.UnOccupy:
					var name = gatherInfo.ResVO.WorldProp.Name;
					var lv = gatherInfo.ResVO.WorldProp.lv;
					Trans[LabelUserName].text = $"{UIUtil.XLAT(name)} {UIUtil.XLAT("Lv")}{lv}";
					break;
			}
			Trans[SpriteEntityIcon].spriteName = gatherInfo.itemPB.Icon;
			Trans[MarchCoordinateLabel].text = string.Format("X:{0} Y:{1}", gatherInfo.ResVO.TilePosition.x, gatherInfo.ResVO.TilePosition.y);
		}
		private void OnResInfoChangedTimer(TimeDataMgr.TimerProgress func)
		{
			// The timer passes a progress function that updates timeInfo in place before the end
			// check reads it.
			func(ref timeInfo);
			// Stops listening once the timer reports its end or the amount is no longer positive.
			if (!timeInfo.IsTimeEnd && currentProduceValue > 0)
			{
				if (m_gatherInfo != null)
				{
					var resProduction = m_gatherInfo.ProductionInfo.ResProduction;
					var startTime = m_gatherInfo.ProductionInfo.StartTime;
					currentProduceValue = startTime == 0 ? resProduction : resProduction - Mathf.FloorToInt((Singleton<TimeDataMgr>.Instance.ServerTime - startTime) * currentProduceSpeed);
					Trans[LabelEntityName].text = Mathf.FloorToInt(currentProduceValue).ToString();
				}
			}
			else
			{
				Singleton<TimeDataMgr>.Instance.OnTimerEvent -= OnResInfoChangedTimer;
			}
		}
		private void LateUpdate()
		{
			var m_MarchRootEntity = Singleton<MapMarchMgr>.Instance.CurrentMarchRoot;
			// The menu follows MenuTile only when no march is selected; with a march selected,
			// this method leaves position and scale alone.
			if (!m_MarchRootEntity)
			{
				Vector3 worldPos = CoordinateTransformationUtil.TilePosToUIPos(MenuTile);
				this.transform.position = worldPos;
				// Scale is recomputed from the camera every frame along with the position.
				this.transform.localScale = Singleton<GameCameraMgr>.Instance.SizeToUIScale();
			}
		}
		public void UpdateLookingAtPos(Vector3 worldPos)
		{
			// Converts a world-space point to UI space and moves the menu there without touching
			// its scale.
			var uiPos = CoordinateTransformationUtil.WorldPosToUIPos(worldPos);
			this.transform.position = uiPos;
		}
		public override void OnPreClose()
		{
			for (int i = 0; i < itemGoList.Count; i++)
			{
				// Items go back to the ui pool rather than being destroyed, so the list is cleared
				// right after.
				Singleton<ResourceMgr>.Instance.ReleaseObj(itemGoList[i], ResourceMgr.PoolType.ui);
			}
			itemGoList.Clear();
			Singleton<TimeDataMgr>.Instance.OnTimerEvent -= OnResInfoChangedTimer;
		}
		private void OnClickSpriteBtnSharing()
		{
			Broadcast(SpriteBtnSharing);
		}
		private void OnClickSpriteBtnEnShrine()
		{
			Broadcast(SpriteBtnEnShrine);
		}
		public void CloseWindow()
		{
			// Pops from the Scene layer, unlike the popup windows, and also drops the timer
			// subscription.
			Singleton<UIMgr>.Instance.PopUI(this, UIMgr.Layer.Scene);
			Singleton<TimeDataMgr>.Instance.OnTimerEvent -= OnResInfoChangedTimer;
		}
	}
}
