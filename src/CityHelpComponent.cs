/*
 * Tracks two help flags for a city building and shows or hides the matching roof tip through the
 * entity's Tip component. One flag is a union help request, raised while building, upgrading,
 * dismantling, or producing in a Hospital or University. The other is an embassy helper offer. The
 * Check methods set a flag only when the building's state passes the local checks and UnionDataMgr
 * agrees. Update runs on each TimeDataMgr tick after Init and drops both flags once the building
 * uses free build time.
 */
using SoltaTo.Entity;

/// <summary>
/// 城池实体_求助组件
/// </summary>
public class CityHelpComponent : IEntityComponent
{
    private CityEntity _entity;
    private bool _unionHelpBuildApply = false;              //申请援助状态(工会求助|建筑变建造|升级|拆除)
    private bool _unionHelpMember = false; //派遣援助状态(大使馆求助)

    public CityHelpComponent(CityEntity entity)
    {
        _entity = entity;
    }

    public void Init()
    {
        Singleton<TimeDataMgr>.Instance.OnUpdateEvent += this.Update;
    }

    public void Refresh()
    {
    }

    public void Update()
    {
        // Only the flags are cleared here; the roof tip is not changed on this path.
        if(_entity.EntityVO.IsFreeBuild && _unionHelpBuildApply == true)
        {
            _unionHelpBuildApply = false;
        }
        if (_entity.EntityVO.IsFreeBuild && _unionHelpMember == true)
        {
            _unionHelpMember = false;
        }
    }

    public void Destroy(bool isDestroyData = true)
    {
        Singleton<TimeDataMgr>.Instance.OnUpdateEvent -= this.Update;

        if (isDestroyData)
        {
            this._entity = null;
        }
    }

    public void DisableUnionApply()
    {
        _unionHelpBuildApply = false;
    }

    public void DisableEmbassyHelp()
    {
        _unionHelpMember = false;
    }

    public bool CheckBuildApplyHelp()
    {
        return _unionHelpBuildApply;
    }

    public bool CheckEmbassyHelpMemberState()
    {
        return _unionHelpMember;
    }

    /// <summary>
    /// True while constructing or upgrading without free time; builds using free time never
    /// qualify.
    /// </summary>
    private bool CheckInBuildingNoFreeState()
    {
        CityEntityVO entityData = _entity.EntityVO;
        if (entityData.State == CityState.Construct 
            || entityData.State == CityState.Upgrade)
        {
            if (!_entity.EntityVO.IsFreeBuild)
            {
                return true;
            }
        }

        return false;
    }

    private bool CheckInDismantlingNoFreeState()
    {
        CityEntityVO entityData = _entity.EntityVO;
        if (entityData.State == CityState.Dismantle
            && !entityData.IsFreeBuild)
        {
            return true;
        }

        return false;
    }

    private bool CheckInProducingIsHospital()
    {
        CityEntityVO entityData = _entity.EntityVO;
        if (entityData.State == CityState.Product&& entityData.Type == BuildType.Hospital)
        {
            return true;
        }

        return false;
    }

    private bool CheckInProducingResearch()
    {
        CityEntityVO entityData = _entity.EntityVO;
        if (entityData.State == CityState.Product && entityData.Type == BuildType.University)
        {
            return true;
        }

        return false;
    }

    private bool CheckEmbassyAndCanHelpState()
    {
        CityEntityVO entityData = _entity.EntityVO;
        if (entityData.Type == BuildType.Embassy)
        {
            // The embassy qualifies when in Normal state, or while constructing or upgrading
            // without free time; dismantling or producing does not.
            if (entityData.State == CityState.Normal 
                || ((entityData.State == CityState.Construct || entityData.State == CityState.Upgrade) && !entityData.IsFreeBuild))
            {
                return true;
            }
        }

        return false;
    }

    public void CheckAddUnionHelpApply()
    {
        // Any of the four checks qualifies. For example, a Hospital in Product state passes even
        // with IsFreeBuild set, since only the build and dismantle checks look at free time. The
        // flag is then set only if UnionDataMgr confirms this position may ask.
        if (this.CheckInBuildingNoFreeState() == true 
            || this.CheckInDismantlingNoFreeState() == true
            || this.CheckInProducingIsHospital() == true 
            || this.CheckInProducingResearch() == true)
        {
            if (Singleton<UnionDataMgr>.Instance.CheckBuildHasHelpQualify(_entity.EntityVO.PositionID) == true)
            {
                this.ShowBuildApplyHelpIcon();
                this._unionHelpBuildApply = true;
            }
        }
    }

    public void CheckRemoveUnionHelpApply()
    {
        if (this._unionHelpBuildApply == true)
        {
            // Nothing is hidden unless the apply flag is set; when it is, the roof tip is set to
            // none, whichever tip was showing.
            this.HideRoofIcon();
            this._unionHelpBuildApply = false; 
        }
    }

    public void CheckCtrlUnionHelpMember()
    {
        // Shows the help tip whenever the state fits and member data is valid, even if already
        // shown. The second check hides it only when the member data is invalid while the flag is
        // set.
        if (CheckEmbassyAndCanHelpState() == true && Singleton<UnionDataMgr>.Instance.CheckValidHelpMemberData() == true)
        {
            this.ShowEmbassyHelpMemberIcon();
            this._unionHelpMember = true;
        }
        if (Singleton<UnionDataMgr>.Instance.CheckValidHelpMemberData() == false && this._unionHelpMember == true)
        {
            this.HideRoofIcon();
            this._unionHelpMember = false;
        }
    }

    private void ShowBuildApplyHelpIcon()
    {
        _entity.Tip.SetActive(TipType.Apply);
    }

    private void ShowEmbassyHelpMemberIcon()
    {
        _entity.Tip.SetActive(TipType.Help);
    }

    private void HideRoofIcon()
    {
        _entity.Tip.SetActive(TipType.Null);
    }
}
