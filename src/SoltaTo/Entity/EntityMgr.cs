/*
 * Keeps entities of one type, keyed by their VO's ServerID, in two tables: loadingDict holds
 * entities whose asset is still loading and entitysDict holds entities that finished Initialize.
 * CreateEntity either updates a live entity, returns the one already loading, or creates a new
 * one. A new entity's completion callback moves it from loadingDict into entitysDict and then
 * calls the manager's ExternalCallBack. The lookup, update and destroy methods work on entitysDict
 * only.
 */
using UnityEngine;
using System.Collections.Generic;
using SoltaTo.Util;

namespace SoltaTo.Entity
{
    public class EntityMgr<T,U> where T : Entity<U>,new() where U : IEntityVO
    {
        //保存所有entity
        private Dictionary<int, T> entitysDict = new Dictionary<int, T>();
        public Dictionary<int, T> EntityDict { get { return entitysDict;} }
        //保存正在加载的entity
        private Dictionary<int, T> loadingDict = new Dictionary<int, T>();

        public Callback<T> ExternalCallBack { get; set; }

        //创建entity并返回
        public T CreateEntity(U vo)
        {
            if (vo == null)
            {
                Debuger.LogError("CreateEntity Error! EntityVO Is Null");
                return null;
            }

            // A repeated ServerID never creates a second entity: a second CreateEntity for ID 7
            // while 7 is loading returns the same object, and after loading it updates the VO
            // instead.
            T entity = null;
            //查看当前存活字典
            if (entitysDict.ContainsKey(vo.ServerID))
            {
                entitysDict[vo.ServerID].UpdateEntity(vo);
                entity = entitysDict[vo.ServerID];                
            }
            else if (loadingDict.TryGetValue(vo.ServerID, out entity))
            {
                //正在加载，返回同一entity
            }
            else
            {
                //创建
                entity = new T();
                // The callback ignores its argument and uses the captured entity and vo.
                entity.ExternalCallBack = (obj) =>
                {
                    //加入到字典
                    loadingDict.Remove(vo.ServerID);
                    AddEntity(entity);
                    //如果外部给定回调，进行返回
                    if (ExternalCallBack != null)
                    {
                        ExternalCallBack(entity);
                    }
                };

                // The entity is registered before Create so that, if the load completes inside
                // Create, the callback's Remove finds the entry rather than the entity staying in
                // loadingDict.
                loadingDict[vo.ServerID] = entity;
                entity.Create(vo);
            }

            return entity;
        }

        //添加entity
        public void AddEntity(T entity)
        {
            if (entity == null)
            {
                return;
            }

            int id = entity.EntityVO.ServerID;
            // Duplicates are ignored, so the first entity stored under an ID stays.
            if (!entitysDict.ContainsKey(id))
            {
                entitysDict.Add(id, entity);
            }
        }

        //获得entity
        public T GetEntity(int id)
        {
            T entity;
            if (entitysDict.TryGetValue(id, out entity))
            {                
                return entity;
            }

            return null;
        }

        public bool UpdateOneEntity(int id,U vo)
        {
            T entity = null;
            if (entitysDict.TryGetValue(id, out entity))
            {
                entity.UpdateEntity(vo);

                return true;
            }
           
            return false;
        }

        public void UpdateAllEntity(U vo)
        {
            foreach(var pair in entitysDict)
            {
                // Every entity receives the same vo instance.
                pair.Value.UpdateEntity(vo);
            }
        }

        public void ForceRefreshComponent()
        {
            foreach (var pair in entitysDict)
            {
                if (pair.Value != null)
                {
                    pair.Value.RefreshComponent();
                }
            }
        }

        // 根据ID销毁entity
        public bool DestroyEntity(int id)
        {
            T entity = null;
            if (entitysDict.TryGetValue(id, out entity))
            {
                // This is a full destroy with isDestroyData true, which clears the entity's asset
                // and VO.
                entity.Destroy();
                entitysDict.Remove(id);
                return true;
            }

            return false;
        }

        // 销毁指定entity
        public bool DestroyEntity(T entity)
        {
            if (entity == null)
            {
                return false;
            }

            return DestroyEntity(entity.EntityVO.ServerID);
        }

        //销毁所有Entity
        public void DestroyAll()
        {
            // Entities still in loadingDict are not touched here.
            List<T> entitys = entitysDict.ToList();
            for (int i = 0; i < entitys.Count; ++i)
            {
                entitys[i].Destroy();
                entitys[i] = null;
            }
            entitys.Clear();
            entitysDict.Clear();
        }

    }
}
