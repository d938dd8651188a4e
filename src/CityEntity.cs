/*
 * Builds a city building's scene object from its CityEntityVO. The prefab path comes from the
 * build table name. InitEntity places and names the object under the city's building root, then
 * attaches components by building type. A child named Model is required: without it, the entity
 * destroys itself before any component is added. UpdateEntity carries the existing transform into
 * each incoming VO, so the link to the scene object survives server refreshes.
 */
using UnityEngine;
using SoltaTo.Entity;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

/// <summary>
/// 城池实体根节点
/// </summary>
public class CityEntity : Entity<CityEntityVO>
{
    /// <summary>
    /// 实体模型部分
    /// </summary>
    public Transform Model { get; set; }

    /// <summary>
    /// 实体核心部分
    /// </summary>
    public CityBuffComponent Buff { get; set; }
    public CityFSMComponent FSM { get; set; }

    /// <summary>
    /// 实体表现部分
    /// </summary>
    public CityHUDComponent HUD { get; set; }
    public CityTipComponent Tip { get; set; }
    public CityHelpComponent Help { get; set; }
    public CityResComponent Res { get; set; }
    public CityProductComponent Product { get; set; }
    public CityProgressComponent Progress { get; set; }

    public override bool Create(CityEntityVO vo)
    {
        return Create(vo, false);
    }

    protected override string GetResPath()
    {
        // The path is the fixed folder plus BuildData.Name, so BuildData must be non-null here; a
        // VO whose level lookup failed leaves it null.
        return "Prefabs/Scene/City/Build/" + EntityVO.BuildData.Name;
    }

    protected override void InitEntity()
    {
        Model = EntityObj.transform.Find("Model");
        if (Model == null)
        {
            Debuger.LogError("CityBuild {0}->{1} Not Find Model", EntityVO.Type, EntityVO.PositionID);
            this.Destroy();
            return;
        }

        EntityObj.name = EntityVO.PositionID + "_" + EntityVO.LvData.BuildIcon;
        EntityObj.transform.parent = CityScene.BuildTrans;
        EntityObj.transform.position = EntityVO.Position;
        Model.name = EntityVO.PositionID.ToString();

        // Stores the transform on the VO so UpdateEntity can copy it into later replacement VOs.
        EntityVO.EntityTrans = EntityObj.transform;

        // Type-specific components come first: resource fields get Res; barracks, University and
        // Hospital get Product; Walls get a walls component that is not kept in a property.
        if (CityMgr.IsResField(EntityVO.Type))
        {
            Res = this.AddComponent<CityResComponent>(new CityResComponent(this));
        }
        if (CityMgr.IsBarrack(EntityVO.Type) || EntityVO.Type == BuildType.University || EntityVO.Type == BuildType.Hospital)
        {
            Product = this.AddComponent<CityProductComponent>(new CityProductComponent(this));
        }
        if (EntityVO.Type == BuildType.Walls)
        {
            this.AddComponent<CityWallsComponent>(new CityWallsComponent(this));
        }

        this.AddComponent<CityInfoComponent>(new CityInfoComponent(this));

        // Buff, Tip, HUD, Help, Progress and FSM are added for every building that has a Model,
        // with FSM added last.
        this.Buff = this.AddComponent<CityBuffComponent>(new CityBuffComponent(this));

        this.Tip = this.AddComponent<CityTipComponent>(new CityTipComponent(this));
        this.HUD = this.AddComponent<CityHUDComponent>(new CityHUDComponent(this));
        this.Help = this.AddComponent<CityHelpComponent>(new CityHelpComponent(this));
        this.Progress = this.AddComponent<CityProgressComponent>(new CityProgressComponent(this));

        this.FSM = this.AddComponent<CityFSMComponent>(new CityFSMComponent(this));
    }

    public override void UpdateEntity(CityEntityVO vo)
    {
        // The CityEntityVO constructor never sets EntityTrans, so the current transform is copied
        // onto the incoming VO before it is handed to the base update.
        vo.EntityTrans = EntityVO.EntityTrans;
        base.UpdateEntity(vo);
    }

    public override void Destroy(bool isDestroyData = true)
    {
        base.Destroy(isDestroyData);

        this.Buff = null;
        this.FSM = null;
        this.HUD = null;
        this.Tip = null;
        this.Help = null;
        this.Res = null;
        this.Product = null;
    }
}
