/*
 * Shows one plan entry in the union territory list: a building icon and title, plus either a
 * "place" layout or a "placed" layout, chosen by whichever Enable…State method the owning list
 * calls. The list sets BuildID, PlanID, Pos and DefendVal before choosing the state. The placed
 * states print Pos and DefendVal, and the buttons send BuildID, PlanID or Pos in notifications.
 * Placing and jumping both go through AppFacade notifications, and placing works differently on
 * the map and in the city.
 */
using UnityEngine;
using SoltaTo.Map;
using SoltaTo.PB.Table;

public class TerritoryBuildItem : FindNoder
{
    #region Prefab Path
    private const string container_place = "containerPlace";
    private const string container_placed = "containerPlaced";
    private const string build_spr = "buildSpr";
    private const string place_btn = "containerPlace/placeBtn";
    private const string place_btn_lbl = "containerPlace/placeBtn/lbl";
    private const string place_lbl = "containerPlace/placeLbl";
    private const string state_lbl = "containerPlaced/stateLbl";
    private const string coordinate_lbl = "containerPlaced/coordinateBtn/lbl";
    private const string attr_key_lbl = "containerPlaced/attrBgSpr/keyLbl";
    private const string attr_val_lbl = "containerPlaced/attrBgSpr/valLbl";
    private const string title_lbl = "titleBgSpr/lbl";
    private const string jump_btn = "containerPlaced/coordinateBtn";
    #endregion
    #region Component
    #endregion
    #region Script Data
    #endregion
    #region Client Data
    public int BuildID { get; set; }

    public int PlanID { get; set; }

    public Vector2 Pos { get; set; }

    public int DefendVal { get; set; }

    #endregion
    #region Funciton

    protected override void OnInit()
    {
        // In the map scene the plan is placed directly and the main window shown. In the city
        // scene the player's own castle position is sent with the plan and the place flag. Other
        // scene types do nothing.
        Trans[place_btn].onClick = () => {
            if (Singleton<SceneMgr>.Instance.CurrSceneType == SceneType.Map)
            {
                TerritoryVO vo = new TerritoryVO();
                vo.BuildID = BuildID;
                vo.PlanID = PlanID;
                AppFacade.Instance.SendNotification("MessagePlaceEntity", vo);
                AppFacade.Instance.SendNotification("ShowMainWindow");
            }
            else if (Singleton<SceneMgr>.Instance.CurrSceneType == SceneType.City)
            {
                TerritoryVO tvo = new TerritoryVO();
                tvo.BuildID = BuildID;
                tvo.PlanID = PlanID;
                CurrentCoordinateVO vo = new CurrentCoordinateVO()
                {
                    X = (int)Singleton<TileGridDataMgr>.Instance.SelfCastlePos.x,
                    Y = (int)Singleton<TileGridDataMgr>.Instance.SelfCastlePos.y,
                    TerritoryVO = tvo,
                    IsPlaceEntity = true
                };
                AppFacade.Instance.SendNotification("TransmitCoordinate", vo);
            }
        };
        Trans[jump_btn].onClick = () => {
            // The position is truncated to ints, e.g. (12.0, 34.0) gives X 12, Y 34, and the
            // simulate-click flag is set.
            CurrentCoordinateVO vo = new CurrentCoordinateVO()
            {
                X = (int)Pos.x,
                Y = (int)Pos.y,
                IsSimulateClickTile = true
            };
            AppFacade.Instance.SendNotification("TransmitCoordinate", vo);
        };

        Init();
    }

    private void Init()
    {
        Trans[place_btn_lbl].text = "[B]" + UIUtil.XLAT("Button14") + "[-]";
    }

    public void SetTitle(string str)
    {
        Trans[title_lbl].text = str;
    }

    public void SetBuildSpr(string str)
    {
        Trans[build_spr].spriteName = str;
    }

    private void DisableAttrLbl()
    {
        Trans[attr_key_lbl].activeSelf = false;
        Trans[attr_val_lbl].activeSelf = false;
    }

    private void GrayBuildSpr()
    {
        // Tints the sprite black; the three-argument Color constructor sets alpha to 1.
        Trans[build_spr].color = new Color(0, 0, 0);
    }

    private void SetPosLbl()
    {
        Trans[coordinate_lbl].text = "X:" + Pos.x + " Y:" + Pos.y;
    }

    private void DisablePosJump()
    {
        // Disabling the collider stops the coordinate button taking clicks without hiding it.
        Trans[jump_btn].boxcollider.enabled = false;
    }

    /// <summary>
    /// Not-open entries use the placed layout with the attribute and coordinate labels hidden. A
    /// click anywhere on the root opens the build-open window for PlanID.
    /// </summary>
    public void EnableNotOpenState()
    {
        SetViewState(false);
        GrayBuildSpr();
        DisableAttrLbl();
        DisablePosJump();
        Trans[state_lbl].text = UIUtil.XLAT("NotOpen");
        Trans[coordinate_lbl].activeSelf = false;
        Trans.Root.onClick = () => {
            AppFacade.Instance.SendNotification("ShowBuildOpenWnd", PlanID);
        };
    }

    /// <summary>
    /// This is the only state that shows the place layout; BuildID and PlanID must already be set
    /// because the place button sends them.
    /// </summary>
    public void EnableCanPlaceState()
    {
        SetViewState(true);
        DisablePosJump();
        Trans[place_lbl].text = UIUtil.XLAT("CanPlace");
    }

    /// <summary>
    /// The three placed-layout states differ only in status text and attribute caption. Each prints
    /// Pos and DefendVal, so those must be set first.
    /// </summary>
    public void EnablePlacedState()
    {
        SetViewState(false);
        Trans[state_lbl].text = UIUtil.XLAT("NotFinish");
        Trans[attr_key_lbl].text = UIUtil.XLAT("BuildValue") + ":";
        SetPosLbl();
        SetAttrVal();
    }

    public void EnableNoDefenseState()
    {
        SetViewState(false);
        Trans[state_lbl].text = UIUtil.XLAT("NotGarrison");
        Trans[attr_key_lbl].text = UIUtil.XLAT("DefendValue") + ":";
        SetPosLbl();
        SetAttrVal();
    }

    public void EnableDefenseState()
    {
        SetViewState(false);
        Trans[state_lbl].text = UIUtil.XLAT("HasGarrisoned");
        Trans[attr_key_lbl].text = UIUtil.XLAT("DefendValue") + ":";
        SetPosLbl();
        SetAttrVal();
    }

    public void SetAttrVal()
    {
        Trans[attr_val_lbl].text = DefendVal.ToString();
    }

    /// <summary>
    /// True shows the place container and hides the placed one, and false does the reverse, so
    /// exactly one of them is visible.
    /// </summary>
    public void SetViewState(bool state)
    {
        Trans[container_place].activeSelf = state;
        Trans[container_placed].activeSelf = !state;
    }
    #endregion
}
