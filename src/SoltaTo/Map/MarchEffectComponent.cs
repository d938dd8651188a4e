/*
 * Plays a battle's win or loss feedback for a march. Init subscribes to a victory message, a
 * defeat message and map events; Destroy removes the same three handlers, so each Init needs a
 * matching Destroy. A FIGHTING map event counts as victory when win_index is 0 and as defeat
 * otherwise. Either result plays the fight sound at once, loads an effect prefab asynchronously 3
 * s later, shows a pooled instance under the UI root at depth 1500, and returns it to the pool 4 s
 * after it appears.
 */
using UnityEngine;
using SoltaTo;
using SoltaTo.Entity;
using DG.Tweening;

namespace SoltaTo.Map
{
	public class MarchEffectComponent : IEntityComponent
	{
		public MarchEffectComponent(MarchRootEntity entity)
        {
            EntityOwner = entity;
        }

        public MarchRootEntity EntityOwner { get; private set; }
		
		public void Destroy(bool isDestroyData = true)
        {
            // Removal passes the same instance method groups used in Init; delegates compare equal
            // by target and method, so these calls remove those handlers.
            Singleton<GlobalEventMgr>.Instance.RemoveListener("MessageBattleDefeat", PlayDefeat);
            Singleton<GlobalEventMgr>.Instance.RemoveListener("MessageBattleVictor", PlayVictory);
            Singleton<GlobalEventMgr>.Instance.RemoveListener<SoltaTo.PB.Proto.MapEvent>("MessageMapEvent", OnMapEvent);
        }

        public void Init()
        {
            Singleton<GlobalEventMgr>.Instance.AddListener("MessageBattleDefeat", PlayDefeat);
            Singleton<GlobalEventMgr>.Instance.AddListener("MessageBattleVictor", PlayVictory);
            Singleton<GlobalEventMgr>.Instance.AddListener<SoltaTo.PB.Proto.MapEvent>("MessageMapEvent", OnMapEvent);
        }

        private void OnMapEvent(SoltaTo.PB.Proto.MapEvent mapEvent)
        {
            // Map events of any other type are ignored.
            if (mapEvent.type == SoltaTo.PB.Proto.MapEvent.MapEventType.FIGHTING)
            {
                var win_index = mapEvent.win_index;
                // A null win_index means there is no result, so neither sound nor effect plays.
                if (win_index != null)
                {
                    Debuger.Log("<color=red>" + (((int)win_index == 0 && win_index != null) ? "胜利" : "失败") + win_index + "</color>");
                    // 0 selects victory; any other value selects defeat.
                    if ((int)win_index == 0 && win_index != null)
                    {
                        PlayVictory();
                    }
                    else
                    {
                        PlayDefeat();
                    }
                }
            }
        }

        private void PlayDefeat()
        {
            // The sound plays at once, while the visual effect waits 3 s before it loads.
            SingletonMB<AudioManager>.Instance.PlaySound(GameSoundEnum.WORLD_FIGHT);
            Singleton<TimeDataMgr>.Instance.DelayedExecute(3f, delegate
            {
                Singleton<ResourceMgr>.Instance.LoadAsync("Prefabs/Effect/Scene/Map/BattleDefeat2", LoadDefeatRes, LoadType.Resources);
            });

        }
        private void PlayVictory()
        {
            SingletonMB<AudioManager>.Instance.PlaySound(GameSoundEnum.WORLD_FIGHT);
            Singleton<TimeDataMgr>.Instance.DelayedExecute(3f, delegate
            {
                Singleton<ResourceMgr>.Instance.LoadAsync("Prefabs/Effect/Scene/Map/BattleVictory2", LoadVictoryRes, LoadType.Resources);
            });

        }

        private void LoadDefeatRes(AssetResource asset)
        {
            // A missing asset or asset object is logged, with the path when there is one, and
            // nothing is shown.
            if (asset == null || asset.resObj == null)
            {
                Debuger.LogError("Entity ResLoad Error" + (asset != null ? asset.path : string.Empty));
                return;
            }
            // The instance comes from the Effect pool and goes back to that same pool below.
            GameObject config = SingletonMB<SoltaTo.ObjectPool.PoolMgr>.Instance.InitPool(asset.resObj, SoltaTo.ObjectPool.PoolType.Effect);
            config.transform.SetParent(Singleton<UIMgr>.Instance.uiRoot.transform);
            // Assumes the prefab root has a UIPanel; GetComponent returns null without one, and
            // setting depth would then throw.
            config.transform.GetComponent<UIPanel>().depth = 1500;
            // A z scale of 0 flattens the effect onto the UI plane.
            config.transform.localScale = new Vector3(1, 1, 0);
            config.transform.position = new Vector3(0f, 0f, 0f);

            Singleton<TimeDataMgr>.Instance.DelayedExecute(4f, delegate
            {
                // Unity's bool check skips the release if the object was destroyed during the 4 s
                // wait.
                if (config)
                {
                    SingletonMB<SoltaTo.ObjectPool.PoolMgr>.Instance.ReleasePool(config, SoltaTo.ObjectPool.PoolType.Effect);
                }

            });
        }

        /// <summary>
        /// Starts the transform at 4× scale, eases it to 0.5× over 0.5 s, then punches it; any
        /// child sprite fades in from alpha 0 to 1 over 0.7 s.
        /// </summary>
        private void TweenAnimation(Transform tran)
        {
            SpriteRenderer graph = tran.GetComponentInChildren<SpriteRenderer>();
            tran.localScale = Vector3.one * 4;
            tran.DOScale(Vector3.one * 0.5f, 0.5f).SetEase(Ease.OutBack).OnComplete(delegate
            {
                tran.localScale = Vector3.one * 0.5f;
                tran.DOPunchScale(Vector3.one * 0.1f, 0.5f, 6, 0.8f).SetEase(Ease.OutBack);
            });
            if (graph)
            {
                Color color2 = graph.color;
                graph.color = new Color(color2.r, color2.g, color2.b, 0f);
                graph.DOFade(1, 0.7f).SetEase(Ease.InOutCirc);
            }
        }

        private void LoadVictoryRes(AssetResource asset)
        {
            if (asset == null || asset.resObj == null)
            {
                Debuger.LogError("Entity ResLoad Error" + (asset != null ? asset.path : string.Empty));
                return;
            }
            GameObject config = SingletonMB<SoltaTo.ObjectPool.PoolMgr>.Instance.InitPool(asset.resObj, SoltaTo.ObjectPool.PoolType.Effect);
            config.transform.SetParent(Singleton<UIMgr>.Instance.uiRoot.transform);
            // Like the defeat effect, this needs a UIPanel on the prefab root.
            config.transform.GetComponent<UIPanel>().depth = 1500;
            config.transform.localScale = new Vector3(1, 1, 0);
            config.transform.position = new Vector3(0f, 0f, 0f);

            Singleton<TimeDataMgr>.Instance.DelayedExecute(4f, delegate
            {
                if (config)
                {
                    SingletonMB<SoltaTo.ObjectPool.PoolMgr>.Instance.ReleasePool(config, SoltaTo.ObjectPool.PoolType.Effect);
                }

            });
        }
		public void Refresh()
		{	
		}

		public void Update()
		{
		}
	}
}
