/*
 * Sets the world map window's title and legend labels, switches the resource display on and off
 * through WorldMapDataCenter, and closes the map through WorldMapMgr when the back button is
 * pressed.
 */
using UnityEngine;
using SoltaTo.PB.Proto;

public class WorldMapWindow : UIBase
{
    private const string titleLabel = "Top/Title/Label";
    private const string MyCastleLabel = "Top/DiKuang/MyCastle/Label";
    private const string UnionLeaderLabel = "Top/DiKuang/UnionLeader/Label";
    private const string UnionMemberLabel = "Top/DiKuang/UnionMember/Label";
    private const string UnionCastleLabel = "Top/DiKuang/UnionCastle/Label";
    private const string BackButton = "Top/BackButton";
    private const string ResourceButton = "Bottom/ResourceButton";
    private const string ResourceButtonLabel = "Bottom/ResourceButton/Label";
    private const string StopIcon = "Bottom/ResourceButton/Stop";
    /// <summary>
    /// Starts false, so the first press shows resources and hides the Stop icon, and the second
    /// press reverses both.
    /// </summary>
    private bool isShowResource = false;

    protected override void OnInit()
    {
        Trans.Init(MyCastleLabel, UnionLeaderLabel, UnionMemberLabel, UnionCastleLabel,BackButton,ResourceButton,titleLabel);
        Trans[ResourceButton].onClick = OnResourceButtonClick;
        Trans[BackButton].onClick = OnBackButtonClick;
        // The title joins the localized kingdom text, a colon and the current server's name.
        Trans[titleLabel].text = UIUtil.XLAT("KingDom")+":"+Singleton<SetDataMgr>.Instance.Servers.name;
        Trans[MyCastleLabel].text = UIUtil.XLAT("MyCity");
        Trans[UnionLeaderLabel].text = UIUtil.XLAT("President");
        Trans[UnionMemberLabel].text = UIUtil.XLAT("AllianceMember02");
        Trans[UnionCastleLabel].text = UIUtil.XLAT("UnionCastle");
        Trans[ResourceButtonLabel].text = UIUtil.XLAT("Resouces");
    }

    private void OnResourceButtonClick()
    {
        // Each press flips the flag, so the data center call and the Stop icon always stay in step
        // with it.
        if (!isShowResource)
        {
            Singleton<WorldMapDataCenter>.Instance.IsShowResource(true);
            Trans[StopIcon].gameObject.SetActive(false);
            isShowResource = true;
        }
        else if (isShowResource)
        {
            Singleton<WorldMapDataCenter>.Instance.IsShowResource(false);
            Trans[StopIcon].gameObject.SetActive(true);
            isShowResource = false;
        }
    }

    private void OnBackButtonClick()
    {
        // Passing true makes OnCloseMap send the current position instead of any clicked tile.
        WorldMapMgr.Instance.OnCloseMap(true);
    }
}
