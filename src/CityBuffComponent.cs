/*
 * Gives a city entity its own BuffMgr, created and bound to the entity in Init, and registers the
 * entity with EntityBuffMgr under its server ID. Destroy drops the entity reference only when
 * isDestroyData is true.
 */
using UnityEngine;
using SoltaTo.Entity;

/// <summary>
/// 城池实体Buff组件
/// </summary>
public class CityBuffComponent : IEntityComponent
{
    CityEntity _entity;

    public CityBuffComponent(CityEntity entity)
    {
        this._entity = entity;
    }

    public BuffMgr CityBuff { get; set; }

    public void Init()
    {
        CityBuff = new BuffMgr();
        CityBuff.Init(_entity);

        EntityBuffMgr.Instance().AddToViewBuff(_entity, _entity.EntityVO.ServerID);
    }

    public void Refresh()
    {
    }

    public void Update()
    {
    }

    public void Destroy(bool isDestroyData = true)
    {
        if (isDestroyData)
        {
            this._entity = null;
        }
    }
}
