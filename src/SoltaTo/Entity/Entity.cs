/*
 * Base class for an entity that owns a GameObject built from a prefab, plus a set of components
 * keyed by type. Create stores the VO and starts an asynchronous load of GetResPath(). When that
 * load completes, Initialize spawns the object from the pool or by Instantiate, lets the subclass
 * add components in InitEntity, calls Init on each component, runs StartEntity and finally hands
 * itself to ExternalCallBack. UpdateEntity resumes from whatever stage was reached, and
 * Destroy(false) keeps the asset and VO so a later UpdateEntity can rebuild without reloading.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using SoltaTo.ObjectPool;
using SoltaTo.Util;

namespace SoltaTo.Entity
{
	/// <summary>
	/// entity基类
	/// </summary>
    public abstract class Entity<T> : IEntity<T> where T : IEntityVO
    {
        //entity本身持有GameObject
        public GameObject EntityObj { get; set; }
        public AssetResource AssetRes { get; set; }
        public T EntityVO { get; set; }
        //记录所有添加的组件
        protected Dictionary<Type, IEntityComponent> components = new Dictionary<Type, IEntityComponent>();
        //记录资源ID,计算PoolMgr的insatanceID
        public int InstanceID { get; set; }
        public bool IsUsePool { get; set; }

        /// <summary>
        /// Lets callers test an entity reference directly, as in if (EntityOwner).
        /// </summary>
        public static implicit operator bool(Entity<T> entity)
        {
            return entity != null;
        }

        public Callback<object> ExternalCallBack { get; set; }

        public abstract bool Create(T vo);

        protected bool Create(T vo, bool isUsePool)
        {
            EntityVO = vo;
            IsUsePool = isUsePool;
            AssetRes = Singleton<ResourceMgr>.Instance.LoadAsync(GetResPath(), LoadResComplete, LoadType.Resources);
            // True when LoadAsync returned an AssetResource; the object itself is built later, in
            // LoadResComplete.
            return AssetRes != null;
        }

        public virtual void UpdateEntity(T vo)
        {
            EntityVO = vo;
            // With no asset yet, or one cleared by Destroy(true), the load starts again and
            // LoadResComplete finishes the setup.
            if(AssetRes == null)
            {
                AssetRes = Singleton<ResourceMgr>.Instance.LoadAsync(GetResPath(), LoadResComplete, LoadType.Resources);
                return;
            }

            // If the asset is kept but the object is gone, e.g. after Destroy(false), the entity
            // is rebuilt from the stored asset; otherwise only the existing components are
            // refreshed.
            if (EntityObj == null)
            {
                Initialize();
            }
            else
            {
                RefreshComponent();
            }            
        }

        //资源加载的回调 进入创建流程
        private void LoadResComplete(AssetResource asset)
        {
            // On a failed load the error is logged and Initialize never runs, so ExternalCallBack
            // is not called.
            if (asset == null || asset.resObj == null)
            {
                Debuger.LogError("Entity ResLoad Error Path=>" + (asset != null ? asset.path : string.Empty));
                return;
            }
            AssetRes = asset;
            Initialize();
        }

        //初始化entity
        private void Initialize()
        {
            //初始化实体
            InitResObj();
            //要求子类进行组件初始化，需要覆写InitEntity方法
            InitEntity();
            //初始化组件
            InitComponent();
            //entity流程起点
            StartEntity();

            //entity流程完成后调用回调，将自己返回
            if (ExternalCallBack != null)
            {
                ExternalCallBack(this);
            }
        }

        //初始化资源
        private void InitResObj()
        {
            //交给对象池产生实体
            if (IsUsePool)
            {
                EntityObj = PoolMgr.Instance.InitPool(AssetRes.resObj,PoolType.Entity);
            }
            else
            {
                EntityObj = GameObject.Instantiate(AssetRes.resObj) as GameObject;
            }
                                    
            //位置，旋转，缩放设置
            //使用localPosition，二级路径不会产生物理坐标累加的问题
            EntityObj.transform.localPosition = Vector3.zero;
            EntityObj.transform.localScale = Vector3.one;
            EntityObj.transform.localRotation = Quaternion.identity;            

            // This is the prefab's instance ID, not the spawned object's, so every entity spawned
            // from the same prefab goes back under the same pool key in Destroy.
            InstanceID = AssetRes.resObj.GetInstanceID();
        }

        //开始entity流程
        protected virtual void StartEntity() { }

        /// <summary>
        /// 组件的添加
        /// </summary>
        /// <typeparam name="U"></typeparam>
        /// <param name="component"></param>
        /// <returns></returns>
        protected U AddComponent<U>(U component) where U : class, IEntityComponent
        {
            // Components are keyed by the static type U, so a later AddComponent with the same U
            // replaces the earlier component, and GetComponent and RemoveComponent must use that
            // same U.
            if (!components.ContainsKey(typeof(U)))
                components.Add(typeof(U), component);
            else
                components[typeof(U)] = component;

            return component;
        }

        /// <summary>
        /// 初始化组件
        /// </summary>
        protected void InitComponent()
        {
            // Components that InitEntity added are initialised here, before StartEntity runs.
            foreach (var item in components)
            {
                item.Value.Init();
            }
        }

        public virtual void RefreshComponent()
        {
            foreach (var item in components)
            {
                item.Value.Refresh();
            }
        }

        public U GetComponent<U>() where U : class, IEntityComponent
        {
            if (components.ContainsKey(typeof(U)))
                return components[typeof(U)] as U;

            return null;
        }

        public void RemoveComponent<U>() where U : class, IEntityComponent
        {
            if (components.ContainsKey(typeof(U)))
            {
                // RemoveComponent destroys with the default isDestroyData of true.
                components[typeof(U)].Destroy();
                components[typeof(U)] = null;
                components.Remove(typeof(U));
            }
        }

        /// <summary>
        /// 销毁所有组件
        /// </summary>
        protected virtual void DestroyAllComponent(bool isDestroyData = true)
        {
            // Components are destroyed from a separate list of the values, and the dictionary is
            // emptied afterwards.
            List<IEntityComponent> values = components.ToList();
            for (int i = 0; i < values.Count; ++i)
            {
                values[i].Destroy(isDestroyData);
                values[i] = null;
            }
            values.Clear();
            components.Clear();
        }

        //隐藏实体
        public virtual void Hide() 
        {
            if (EntityObj)
            {                 
                EntityObj.SetActive(false);                
            }
        }

        //显示实体
        public virtual void Show() 
        {
            if(EntityObj)
            {
                EntityObj.SetActive(true);
            }
        }

        //销毁实体
        public virtual void Destroy(bool isDestroyData = true)
        {
            if(EntityObj != null)
            {
                // Pooled objects go back to PoolMgr under InstanceID; the others are destroyed
                // outright.
                if (IsUsePool)
                {
                    PoolMgr.Instance.ReleasePool(InstanceID, EntityObj, PoolType.Entity);
                }
                else
                {
                    GameObject.Destroy(EntityObj);
                }
                EntityObj = null;
            }

            DestroyAllComponent(isDestroyData);
            // With isDestroyData false, the asset and VO stay, so UpdateEntity takes the rebuild
            // path instead of loading again.
            if (isDestroyData)
            {
                AssetRes = null;
                EntityVO = default(T);
            }
        }

        //获得资源路径
        protected abstract string GetResPath();
        //要求子类进行组件初始化
        protected abstract void InitEntity();
    }
}
