using SoltaTo;
using SoltaTo.Entity;
using UnityEngine;

/// <summary>
/// 城市实体
/// </summary>
public class CityProductComponent: IEntityComponent
{
    /// <summary>
    /// 建筑实体
    /// </summary>
    CityEntity _entity;
    /// <summary>
    /// 生产状态Icon
    /// </summary>
    GameObject _productObj;
    /// <summary>
    /// CityProductComponent构造函数
    /// </summary>
    public CityProductComponent(CityEntity entity)
    {
        _entity = entity;
    }
    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        CityEntityVO vo = _entity.EntityVO;
        if (vo == null || _entity.Model == null)
        {
            return;
        }
        Transform productState = _entity.Model.Find("ProductState");
        if (productState == null)
        {
            return;
        }
        _productObj = productState.gameObject;
        // The icon is shown only while the building is in the Product state; later changes go
        // through UpdateProductState.
        UpdateProductState(vo.State == CityState.Product);
    }
    /// <summary>
    /// 刷新
    /// </summary>
    public void Refresh()
    {
        
    }
    /// <summary>
    /// 更新
    /// </summary>
    public void Update()
    {

    }
    /// <summary>
    /// 刷新生产显示状态
    /// </summary>
    /// <param name="isProduct"></param>
    public void UpdateProductState(bool isProduct)
    {
        if (_productObj != null)
        {
            _productObj.SetActive(isProduct);
        }
    }
    /// <summary>
    /// 销毁
    /// </summary>
    public void Destroy(bool isDestroyData = true)
    {
        if (isDestroyData)
        {
            _entity = null;
            _productObj = null;
        }
    }
}
