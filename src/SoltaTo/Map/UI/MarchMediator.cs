/*
 * Runs the march window: it opens and closes the window on notifications, lets the player choose
 * how many soldiers of each type to send, and sends the march action that fits the window type.
 * HandleShowMarchWindow must run first. It gets the view from UIMgr, binds the view's events,
 * resets MapMarchDataCenter and fills the soldier list; the view later raises
 * "MarchWindowLazyInit", which sets the march cap and may pre-select soldiers. Every selection
 * handler writes SelectNum into the data center's FlagSoldiersDic and then calls
 * UpdateDynamicalInfo, so the data center holds the selection and the view only mirrors it.
 * canMarchMaxNum and m_maxFastSliderValue are shared by all handlers and bound the total that can
 * be selected. OnPreClose unbinds the events and drops the view, which turns every View-guarded
 * handler into a no-op until the window is shown again.
 */
namespace SoltaTo.Map.UI
{
    using PB;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;
    using SoltaTo.Entity;
    using SoltaTo.PB.Table;

    public class MarchMediator : BaseMediator<MarchMediator, MarchWindow>
    {
        private float m_lastFastSelectSlider;
        /// <summary>
        /// Highest value the shared percentage slider may take, as canMarchMaxNum divided by all
        /// marchable soldiers and clamped to 0..1. It is set at the end of LazyInit, and
        /// SliderFastSelect clamps every slider move to it.
        /// </summary>
        private float m_maxFastSliderValue;
        /// <summary>
        /// Cap on the total soldiers selected across all types. It starts as the data center's
        /// MaxMarchSoldierNum when the window opens, and LazyInit may lower it by window type. The
        /// per-type handlers check against it, and it appears as the second number in the
        /// selected-count label.
        /// </summary>
        private int canMarchMaxNum;

        public MarchMediator() : base(null)
        {
        }

        /// <summary>
        /// Binds view control paths and view-raised event names to this mediator's handlers. It
        /// runs each time the window is shown, right after ChangeUI sets View. If no view came
        /// back, nothing is bound.
        /// </summary>
        private void AddEvent()
        {
            if (base.View)
            {
                base.View.AddListener("PreClose", new Callback(this.OnPreClose));
                base.View.AddListener("Top/BackButton", new Callback(this.ButtonBackMarch));
                base.View.AddListener("ButtonContainer/SpriteConResBG/ButtonStartMarch", new Callback(this.ButtonStartMarch));
                base.View.AddListener("ButtonContainer/SpriteConResBG/ButtonFastSelect", new Callback(this.ButtonFastSelect));
                base.View.AddListener("ButtonContainer/SpriteConResBG/ButtonDecrease", new Callback(this.ButtonDecrease));
                base.View.AddListener("ButtonContainer/SpriteConResBG/ButtonIncrease", new Callback(this.ButtonIncrease));
                base.View.AddListener<float>("ButtonContainer/SpriteConResBG/SliderFastSelect", new Callback<float>(this.SliderFastSelect));
                base.View.AddListener<MarchSoliderInfoItemView, float>("MarchSoliderSliderChanged", new Callback<MarchSoliderInfoItemView, float>(this.OnItemViewSliderChange));
                base.View.AddListener<MarchSoliderInfoItemView, string>("MarchSoliderInputNumChanged", new Callback<MarchSoliderInfoItemView, string>(this.OnItemViewInputFieldChanged));
                base.View.AddListener<MarchSoliderInfoItemView>("MarchSoliderIncrease", new Callback<MarchSoliderInfoItemView>(this.OnItemViewIncrease));
                base.View.AddListener<MarchSoliderInfoItemView>("MarchSoliderDecrease", new Callback<MarchSoliderInfoItemView>(this.OnItemViewDecrease));
                base.View.AddListener("MarchWindowLazyInit", new Callback(this.LazyInit));
            }
        }

        /// <summary>
        /// Unbinds exactly the pairs that AddEvent bound. .NET delegates compare equal when they
        /// share a target and a method, so these freshly built delegates equal the ones added
        /// earlier.
        /// </summary>
        private void RemoveEvent()
        {
            if (base.View)
            {
                base.View.RemoveListener("PreClose", new Callback(this.OnPreClose));
                base.View.RemoveListener("Top/BackButton", new Callback(this.ButtonBackMarch));
                base.View.RemoveListener("ButtonContainer/SpriteConResBG/ButtonStartMarch", new Callback(this.ButtonStartMarch));
                base.View.RemoveListener("ButtonContainer/SpriteConResBG/ButtonFastSelect", new Callback(this.ButtonFastSelect));
                base.View.RemoveListener("ButtonContainer/SpriteConResBG/ButtonDecrease", new Callback(this.ButtonDecrease));
                base.View.RemoveListener("ButtonContainer/SpriteConResBG/ButtonIncrease", new Callback(this.ButtonIncrease));
                base.View.RemoveListener<float>("ButtonContainer/SpriteConResBG/SliderFastSelect", new Callback<float>(this.SliderFastSelect));
                base.View.RemoveListener<MarchSoliderInfoItemView, float>("MarchSoliderSliderChanged", new Callback<MarchSoliderInfoItemView, float>(this.OnItemViewSliderChange));
                base.View.RemoveListener<MarchSoliderInfoItemView, string>("MarchSoliderInputNumChanged", new Callback<MarchSoliderInfoItemView, string>(this.OnItemViewInputFieldChanged));
                base.View.RemoveListener<MarchSoliderInfoItemView>("MarchSoliderIncrease", new Callback<MarchSoliderInfoItemView>(this.OnItemViewIncrease));
                base.View.RemoveListener<MarchSoliderInfoItemView>("MarchSoliderDecrease", new Callback<MarchSoliderInfoItemView>(this.OnItemViewDecrease));
                base.View.RemoveListener("MarchWindowLazyInit", new Callback(this.LazyInit));
            }
        }

        /// <summary>
        /// RemoveEvent reads View, so it has to run before View is cleared. Once View is null,
        /// HandleCloseMarchWindow and the guarded handlers do nothing until the next show.
        /// </summary>
        private void OnPreClose()
        {
            this.RemoveEvent();
            base.View = null;
        }

        /// <summary>
        /// Only these names reach HandleNotification: the open variants, the close request and the
        /// detect-entity request.
        /// </summary>
        public override IList<string> ListNotificationInterests()
        {
            return new List<string> { "ShowMarchWindow", "CloseMarchWindow", "MessageDetectEntity", "ShowMarchWindowOccupyEmptyArea", "ShowMarchWindowCollectResField" };
        }

        /// <summary>
        /// "ShowMarchWindow" carries a MarchWindowType payload, so it goes through the generic
        /// Receive. The other four carry none. A null name or a name not matched here does nothing.
        /// </summary>
        public override void HandleNotification(PureMVC.Interfaces.INotification notification)
        {
            string name = notification.Name;
            if (name != null)
            {
                if (!(name == "ShowMarchWindow"))
                {
                    if (name == "CloseMarchWindow")
                    {
                        notification.Receive(new System.Action(this.HandleCloseMarchWindow));
                        return;
                    }
                    if (name == "MessageDetectEntity")
                    {
                        notification.Receive(new System.Action(this.HandleMessageDetectEntity));
                        return;
                    }
                    if (name == "ShowMarchWindowOccupyEmptyArea")
                    {
                        notification.Receive(new System.Action(this.HandleShowMarchWindowOccupyEmptyArea));
                        return;
                    }
                    if (name == "ShowMarchWindowCollectResField")
                    {
                        notification.Receive(new System.Action(this.HandleShowMarchWindowCollectResField));
                        return;
                    }
                }
                else
                {
                    notification.Receive<MarchWindowType>(new System.Action<MarchWindowType>(this.HandleShowMarchWindow));
                    return;
                }
            }
        }

        /// <summary>
        /// The steps run in order: get the view, bind events, then build content. The data center
        /// is cleared before its soldier dictionary and max march count are read. MarchWindowType
        /// is set before InitLionInfo, InitCitySolidersInfo and UpdateStaticInfo because
        /// UpdateStaticInfo picks its titles by that type. canMarchMaxNum gets only the uncapped
        /// maximum here, and LazyInit narrows it afterwards.
        /// </summary>
        private void HandleShowMarchWindow(MarchWindowType windowType)
        {
            base.View = Singleton<UIMgr>.Instance.ChangeUI<MarchWindow>("Prefabs/UI/Panel/WorldMap/March Panel", UIMgr.Layer.UI);
            this.AddEvent();
            if (base.View)
            {
                Singleton<PopUpMenuMgr>.Instance.HideSelection();
                Singleton<MapMarchDataCenter>.Instance.Clear();
                Dictionary<int, MarchSoliderInfoVO> flagSoldiersDic = Singleton<MapMarchDataCenter>.Instance.FlagSoldiersDic;
                MarchSoldierTotalInfo citySoldiersInfo = new MarchSoldierTotalInfo(flagSoldiersDic);
                this.canMarchMaxNum = Singleton<MapMarchDataCenter>.Instance.MaxMarchSoldierNum;
                base.View.MarchWindowType = windowType;
                if (Singleton<LionDataCenter>.Instance.CanLionMarch())
                {
                    base.View.InitLionInfo();
                }
                base.View.InitCitySolidersInfo(citySoldiersInfo);
                this.UpdateStaticInfo();
            }
        }

        /// <summary>
        /// An empty-area click opens with type None. ButtonStartMarch then takes its default
        /// branch, and with no tile data there it sends a camp request for the clicked coordinates.
        /// </summary>
        private void HandleShowMarchWindowOccupyEmptyArea()
        {
            this.HandleShowMarchWindow(MarchWindowType.None);
        }

        /// <summary>
        /// Opens the window as CollectResource after a gate. For a union building, only a super
        /// mine whose entity is loaded passes, and only when the castle level is at least the
        /// building's LevelLimit. Any other union building, or a missing entity, does nothing. With
        /// no UnionresPB the limit stays 0, so any castle level passes. For example, LevelLimit 10
        /// and CastleLv 8 show the "ResourceTileOpenLv" toast with 10 formatted in. Tiles that are
        /// not union buildings open directly, and a null tile does nothing.
        /// </summary>
        private void HandleShowMarchWindowCollectResField()
        {
            TileData currentClickTileData = Singleton<TileGridDataMgr>.Instance.CurrentClickTileData;
            if (currentClickTileData != null)
            {
                if (currentClickTileData.Type == (int)MapEntityType.UnionBuilding)
                {
                    if (MapDataUtil.IsUnionSuperMine(currentClickTileData.ChildType))
                    {
                        UnionBuildingEntity unionBuildingEntity = Singleton<MapEntityMgr>.Instance.GetUnionBuildingEntity(currentClickTileData.ServerID);
                        if (unionBuildingEntity)
                        {
                            int levelLimit = 0;
                            if (unionBuildingEntity.EntityVO.UnionresPB != null)
                            {
                                levelLimit = unionBuildingEntity.EntityVO.UnionresPB.LevelLimit;
                            }
                            if (levelLimit <= Singleton<UserDataMgr>.Instance.CastleLv)
                            {
                                this.HandleShowMarchWindow(MarchWindowType.CollectResource);
                            }
                            else
                            {
                                string message = string.Format(UIUtil.XLAT("ResourceTileOpenLv"), levelLimit);
                                Singleton<UIMgr>.Instance.Toast(message);
                            }
                        }
                    }
                }
                else
                {
                    this.HandleShowMarchWindow(MarchWindowType.CollectResource);
                }
            }
        }

        /// <summary>
        /// Raised by the view through "MarchWindowLazyInit", after HandleShowMarchWindow has bound
        /// it. On a resource field tile the data center's collect-mode fast select is used, and
        /// canMarchMaxNum keeps the value set at show time. On any other tile, or with no tile, the
        /// shared slider goes back to 0 and the cap is rebuilt from the data center's maximum
        /// before the type-specific limits apply.
        /// </summary>
        private void LazyInit()
        {
            if (base.View == null)
            {
                return;
            }
            TileData currentClickTileData = Singleton<TileGridDataMgr>.Instance.CurrentClickTileData;
            if ((currentClickTileData != null) && (currentClickTileData.Type == (int)MapEntityType.ResourceField))
            {
                this.ButtonFastSelect();
            }
            else
            {
                base.View.UpdateSliderFastValue(0f);
                this.canMarchMaxNum = Singleton<MapMarchDataCenter>.Instance.MaxMarchSoldierNum;
                // Each branch can only lower the cap, through Mathf.Min. A join-mass window uses
                // the mass's MaxSoldierAmt when a JoinMassVo is present.
                if (base.View.MarchWindowType == MarchWindowType.JoinMassAttack)
                {
                    JoinMassVO joinMassVo = Singleton<MapMarchDataCenter>.Instance.JoinMassVo;
                    if (joinMassVo != null)
                    {
                        int maxSoldierAmt = joinMassVo.MaxSoldierAmt;
                        this.canMarchMaxNum = Mathf.Min(this.canMarchMaxNum, maxSoldierAmt);
                    }
                }
                else if (base.View.MarchWindowType == MarchWindowType.MassAttack)
                {
                    int massLimit;
                    // A mass attack uses the value read for hero attribute 30032 when it is
                    // positive; otherwise the general maximum stays.
                    Singleton<ServerDataMgr>.Instance.GetHeroAttrByID(30032, out massLimit);
                    if (massLimit > 0)
                    {
                        this.canMarchMaxNum = Mathf.Min(this.canMarchMaxNum, massLimit);
                    }
                }
                else if (base.View.MarchWindowType == MarchWindowType.Reinforce)
                {
                    // For reinforce, a positive aid limit caps the march; for example, a maximum
                    // of 5000 and an aid limit of 3000 give 3000. A limit of 0 or less sets the
                    // cap to 0. OnItemViewIncrease then never steps up, and typed input clamps to
                    // 0 while nothing else is selected.
                    int soldierAidLimit = Singleton<MapMarchDataCenter>.Instance.SoldierAidLimit;
                    if (soldierAidLimit > 0)
                    {
                        this.canMarchMaxNum = Mathf.Min(this.canMarchMaxNum, soldierAidLimit);
                    }
                    else
                    {
                        this.canMarchMaxNum = 0;
                    }
                }
                // Soldiers are pre-selected up to the cap only when the cap does not exceed the
                // soldiers available. When fewer soldiers are available than the cap, nothing is
                // pre-selected here.
                int allMarchSoliderNum = Singleton<MapMarchDataCenter>.Instance.AllMarchSoliderNum;
                if (this.canMarchMaxNum <= allMarchSoliderNum)
                {
                    Singleton<MapMarchDataCenter>.Instance.InitSelectedSoldiersWithMaxMarhcingNum(this.canMarchMaxNum);
                    this.UpdateAllSelectedSoldiersInfo();
                }
            }
            // Runs on both branches. For example, a cap of 3000 with 12000 marchable soldiers
            // gives 0.25, so the shared slider cannot pass 25%.
            this.TryCalcAverageSelectedSoldiersNum(out this.m_maxFastSliderValue);
        }

        /// <summary>
        /// Closes the window only while a view is held; after OnPreClose this does nothing.
        /// </summary>
        private void HandleCloseMarchWindow()
        {
            if (base.View)
            {
                base.View.CloseWindow();
            }
        }

        /// <summary>
        /// Also called at the end of each ButtonStartMarch branch to close the window once the
        /// action has been sent or queued behind a confirm box.
        /// </summary>
        private void ButtonBackMarch()
        {
            if (base.View)
            {
                base.View.CloseWindow();
            }
        }

        /// <summary>
        /// Chooses the action by window type. Mass, join-mass and dismantle send a notification,
        /// and so do build, garrison and reinforce. PVE sends a battle request, and every other
        /// type resolves a target and sends a conquest or camp request. Where the player's own
        /// castle is protected, some actions first show an OK/Cancel box with the "BreakShield"
        /// text, and the action is sent only from its confirm callback. The window is closed right
        /// after the box is shown, and the callback sends the action later.
        /// </summary>
        private void ButtonStartMarch()
        {
            if (base.View == null)
            {
                return;
            }
            if (base.View.MarchWindowType == MarchWindowType.MassAttack)
            {
                if (Singleton<TileGridDataMgr>.Instance.IsSelfCastleProtected())
                {
                    // 30 is formatted into the localized "BreakShield" text; the same value is
                    // used in every shield prompt below.
                    int logonProtectTime = 30;
                    string msg = string.Format(UIUtil.XLAT("BreakShield"), logonProtectTime);
                    Singleton<UIMgr>.Instance.MsgBox(msg, MsgBoxType.MBBT_OKCANCEL, string.Empty, string.Empty).OnConfirm(()=>{AppFacade.Instance.SendNotification("MassingAttack"); return;});
                }
                else
                {
                    AppFacade.Instance.SendNotification("MassingAttack");
                }
                this.ButtonBackMarch();
            }
            else if (base.View.MarchWindowType == MarchWindowType.JoinMassAttack)
            {
                if (Singleton<TileGridDataMgr>.Instance.IsSelfCastleProtected())
                {
                    int logonProtectTime = 30;
                    string msg = string.Format(UIUtil.XLAT("BreakShield"), logonProtectTime);
                    Singleton<UIMgr>.Instance.MsgBox(msg, MsgBoxType.MBBT_OKCANCEL, string.Empty, string.Empty).OnConfirm(()=>{AppFacade.Instance.SendNotification("JoinMassingAttack"); return;});
                }
                else
                {
                    AppFacade.Instance.SendNotification("JoinMassingAttack");
                }
                this.ButtonBackMarch();
            }
            else if (base.View.MarchWindowType == MarchWindowType.PVEStageAttack)
            {
                // With no remaining attempts, only an OK message box appears and the window stays
                // open. Otherwise the battle request is sent and the window closes.
                if (SingletonMB<PVEStageDataMgr>.Instance.RemainNum <= 0)
                {
                    string msgStr = "剩余挑战次数不足";
                    Singleton<UIMgr>.Instance.MsgBox(msgStr, MsgBoxType.MBBT_OK, string.Empty, string.Empty).OnConfirm(()=>{ return; });
                }
                else
                {
                    BaseProxy<PVEStageProxy>.Instance.SendPVEStageBattleReq();
                    this.ButtonBackMarch();
                }
            }
            else if (base.View.MarchWindowType == MarchWindowType.BuildUnionBuilding)
            {
                AppFacade.Instance.SendNotification("StartBuildUnionBuilding");
                this.ButtonBackMarch();
            }
            else if (base.View.MarchWindowType == MarchWindowType.GarrisonSoliders)
            {
                AppFacade.Instance.SendNotification("StartGarrisonSoliders");
                this.ButtonBackMarch();
            }
            else if (base.View.MarchWindowType == MarchWindowType.Reinforce)
            {
                AppFacade.Instance.SendNotification("StartReinforce");
                this.ButtonBackMarch();
            }
            else if (base.View.MarchWindowType == MarchWindowType.DesmantleUnionBuilding)
            {
                if (Singleton<TileGridDataMgr>.Instance.IsSelfCastleProtected())
                {
                    int logonProtectTime = 30;
                    string msg = string.Format(UIUtil.XLAT("BreakShield"), logonProtectTime);
                    Singleton<UIMgr>.Instance.MsgBox(msg, MsgBoxType.MBBT_OKCANCEL, string.Empty, string.Empty).OnConfirm(()=>{AppFacade.Instance.SendNotification("StartDesmantleUnionBuilding"); return;});
                }
                else
                {
                    AppFacade.Instance.SendNotification("StartDesmantleUnionBuilding");
                }
                this.ButtonBackMarch();
            }
            else
            {
                // Default branch. actionType follows the clicked tile. A resource field that is
                // unoccupied or enemy-held means Collection. A castle, monster, march tent or any
                // union building other than a super mine means Attack. A super mine means
                // Collection, and any other tile stays None.
                MarchActionType actionType;
                TileData currentClickTileData = Singleton<TileGridDataMgr>.Instance.CurrentClickTileData;
                if (currentClickTileData != null)
                {
                    actionType = MarchActionType.None;
                    if ((currentClickTileData.Type == (int)MapEntityType.ResourceField) && (currentClickTileData.BelongOccuyStateType.MapOccupyState == MapOccupy.UnOccupy))
                    {
                        actionType = MarchActionType.Collection;
                    }
                    else if ((currentClickTileData.Type == (int)MapEntityType.ResourceField) && (currentClickTileData.BelongOccuyStateType.MapOccupyState == MapOccupy.EnemyOccupy))
                    {
                        actionType = MarchActionType.Collection;
                    }
                    else if ((currentClickTileData.Type == (int)MapEntityType.Castle) || (currentClickTileData.Type == (int)MapEntityType.Monster))
                    {
                        actionType = MarchActionType.Attack;
                    }
                    else if ((currentClickTileData.Type == (int)MapEntityType.UnionBuilding) && !MapDataUtil.IsUnionSuperMine(currentClickTileData.ChildType))
                    {
                        actionType = MarchActionType.Attack;
                    }
                    else if ((currentClickTileData.Type == (int)MapEntityType.UnionBuilding) && MapDataUtil.IsUnionSuperMine(currentClickTileData.ChildType))
                    {
                        actionType = MarchActionType.Collection;
                    }
                    else if (currentClickTileData.Type == (int)MapEntityType.MarchTent)
                    {
                        actionType = MarchActionType.Attack;
                    }
                    // Attack on anything but a monster. The target id starts as the tile's
                    // ServerID and is replaced by a loaded union building's ServerID, then by a
                    // loaded map building's ServerID, so the map building wins when both are
                    // found. The confirm lambda captures streamId and actionType, so the values
                    // sent are the ones resolved here.
                    if ((actionType == MarchActionType.Attack) && (currentClickTileData.Type != (int)MapEntityType.Monster))
                    {
                        int streamId = currentClickTileData.ServerID;
                        UnionBuildingEntity unionBuildingEntity = Singleton<MapEntityMgr>.Instance.GetUnionBuildingEntity(currentClickTileData.ServerID);
                        if (unionBuildingEntity)
                        {
                            streamId = unionBuildingEntity.EntityVO.ServerID;
                        }
                        MapBuildingEntity mapBuildingEntity = Singleton<MapEntityMgr>.Instance.GetMapBuildingEntity(currentClickTileData.ServerID);
                        if (mapBuildingEntity)
                        {
                            streamId = mapBuildingEntity.EntityVO.ServerID;
                        }
                        if (Singleton<TileGridDataMgr>.Instance.IsSelfCastleProtected())
                        {
                            int logonProtectTime = 30;
                            string msg = string.Format(UIUtil.XLAT("BreakShield"), logonProtectTime);
                            Singleton<UIMgr>.Instance.MsgBox(msg, MsgBoxType.MBBT_OKCANCEL, string.Empty, string.Empty).OnConfirm(()=>{BaseProxy<MarchProxy>.Instance.SendConquestReq(streamId, (int) actionType); return;});
                        }
                        else
                        {
                            BaseProxy<MarchProxy>.Instance.SendConquestReq(streamId, (int) actionType);
                        }
                    }
                    else if ((actionType == MarchActionType.Attack) && (currentClickTileData.Type == (int)MapEntityType.Monster))
                    {
                        // Monster attack is gated on stamina. The player's LordPhysical count must
                        // be at least the monster's Enargy; for example, 8 against a cost of 10
                        // shows the "NotEnoughStamina" toast and sends nothing. If the monster
                        // entity is not loaded, nothing is sent either. The window still closes at
                        // the end of the branch.
                        int itemInfoBaseNum = Singleton<ServerDataMgr>.Instance.GetItemInfoBaseNum(ItemBaseType.LordPhysical);
                        MonsterEntity monsterEntity = Singleton<MapEntityMgr>.Instance.GetMapMonsterEntity(currentClickTileData.ServerID);
                        if (monsterEntity)
                        {
                            if (itemInfoBaseNum < monsterEntity.EntityVO.MonsterType.Enargy)
                            {
                                Singleton<UIMgr>.Instance.Toast(UIUtil.XLAT("NotEnoughStamina"));
                            }
                            else
                            {
                                BaseProxy<MarchProxy>.Instance.SendConquestReq(monsterEntity.EntityVO.ServerID, (int) actionType);
                            }
                        }
                    }
                    else
                    {
                        // Collection and None use the same id resolution as the attack path. Only
                        // an enemy-held resource field asks about the shield; an unoccupied field,
                        // a super mine or an unmatched tile sends at once.
                        int targetId = currentClickTileData.ServerID;
                        UnionBuildingEntity unionEntity = Singleton<MapEntityMgr>.Instance.GetUnionBuildingEntity(currentClickTileData.ServerID);
                        if (unionEntity)
                        {
                            targetId = unionEntity.EntityVO.ServerID;
                        }
                        MapBuildingEntity buildingEntity = Singleton<MapEntityMgr>.Instance.GetMapBuildingEntity(currentClickTileData.ServerID);
                        if (buildingEntity)
                        {
                            targetId = buildingEntity.EntityVO.ServerID;
                        }
                        if ((currentClickTileData.Type == (int)MapEntityType.ResourceField) && (currentClickTileData.BelongOccuyStateType.MapOccupyState == MapOccupy.EnemyOccupy))
                        {
                            if (Singleton<TileGridDataMgr>.Instance.IsSelfCastleProtected())
                            {
                                int logonProtectTime = 30;
                                string msg = string.Format(UIUtil.XLAT("BreakShield"), logonProtectTime);
                                Singleton<UIMgr>.Instance.MsgBox(msg, MsgBoxType.MBBT_OKCANCEL, string.Empty, string.Empty).OnConfirm(()=>{BaseProxy<MarchProxy>.Instance.SendConquestReq(targetId, (int) actionType); return;});
                            }
                            else
                            {
                                BaseProxy<MarchProxy>.Instance.SendConquestReq(targetId, (int) actionType);
                            }
                        }
                        else
                        {
                            BaseProxy<MarchProxy>.Instance.SendConquestReq(targetId, (int) actionType);
                        }
                    }
                }
                else
                {
                    // With no tile data, the request carries the clicked tile coordinates instead
                    // of a server id.
                    Vector2 currentClickTile = Singleton<TileGridDataMgr>.Instance.CurrentClickTile;
                    BaseProxy<MarchProxy>.Instance.SendCampReq(currentClickTile);
                }
                this.ButtonBackMarch();
            }
        }

        /// <summary>
        /// Scouting is refused when the clicked castle is protected: a fixed OK message box is
        /// shown and no request is sent. Otherwise a recon request goes out with the tile's
        /// ServerID and the constant 0x3eb. A null tile sends nothing.
        /// </summary>
        private void HandleMessageDetectEntity()
        {
            if (Singleton<TileGridDataMgr>.Instance.IsCurrentClickCastleProtected())
            {
                string msg = "玩家处于保护状态，不可被侦查";
                Singleton<UIMgr>.Instance.MsgBox(msg, MsgBoxType.MBBT_OK, string.Empty, string.Empty);
            }
            else
            {
                TileData currentClickTileData = Singleton<TileGridDataMgr>.Instance.CurrentClickTileData;
                if (currentClickTileData != null)
                {
                    BaseProxy<MarchProxy>.Instance.SendReconReq(currentClickTileData.ServerID, 0x3eb);
                }
            }
        }

        /// <summary>
        /// The shared percentage slider is reset to 0 before the data center makes its collect-mode
        /// pick, so the slider does not show a percentage the pick replaces. Item views are
        /// refreshed only when the data center reports that it selected something.
        /// </summary>
        private void ButtonFastSelect()
        {
            if (base.View == null)
            {
                return;
            }
            if (base.View.GetSliderFastValue() > 0f)
            {
                base.View.UpdateSliderFastValue(0f);
            }
            bool selected = Singleton<MapMarchDataCenter>.Instance.FastSelectSolidersWhenCollectingResField();
            if (selected)
            {
                this.UpdateAllSelectedSoldiersInfo();
            }
        }

        /// <summary>
        /// Copies each type's SelectNum from the data center into its item view. The slider is set
        /// to SelectNum / TotolNum clamped to 0..1; for example, 150 of 600 gives 0.25.
        /// LastInputNum and LastSliderVal are recorded on the view too. Every item view's SoliderID
        /// must be a key of FlagSoldiersDic, or the indexer throws.
        /// </summary>
        private void UpdateAllSelectedSoldiersInfo()
        {
            if (base.View != null)
            {
                int count = base.View.ItemViews.Count;
                for (int i = 0; i < count; i++)
                {
                    MarchSoliderInfoItemView view = base.View.ItemViews[i];
                    int soliderID = view.SoliderID;
                    MarchSoliderInfoVO vo = Singleton<MapMarchDataCenter>.Instance.FlagSoldiersDic[soliderID];
                    view.UpdateInputFieldValue(vo.SelectNum);
                    float sliderVal = ((float) vo.SelectNum) / ((float) vo.TotolNum);
                    sliderVal = Mathf.Clamp(sliderVal, 0f, 1f);
                    view.UpdateSilderValue(sliderVal);
                    view.LastInputNum = vo.SelectNum;
                    view.LastSliderVal = sliderVal;
                }
                this.UpdateDynamicalInfo();
            }
        }

        /// <summary>
        /// Steps the shared slider down one whole percent. The current value is first rounded up to
        /// a percent: 0.253 becomes 26, which steps to 25, or 0.25. At 0 nothing happens. The new
        /// value goes through SliderFastSelect, so it is also held under m_maxFastSliderValue.
        /// </summary>
        private void ButtonDecrease()
        {
            if (base.View != null)
            {
                int percent = Mathf.CeilToInt(base.View.GetSliderFastValue() * 100f);
                if ((percent - 1) >= 0)
                {
                    percent--;
                    base.View.UpdateSliderFastValue(percent * 0.01f);
                    this.SliderFastSelect(percent * 0.01f);
                }
            }
        }

        /// <summary>
        /// Steps up one whole percent, stopping at 100. SliderFastSelect then clamps to
        /// m_maxFastSliderValue. With a maximum of 0.25 and the slider at 0.25, the step to 0.26 is
        /// clamped back, so the button has no visible effect at the cap.
        /// </summary>
        private void ButtonIncrease()
        {
            if (base.View != null)
            {
                int percent = Mathf.CeilToInt(base.View.GetSliderFastValue() * 100f);
                if ((percent + 1) <= 100)
                {
                    percent++;
                    base.View.UpdateSliderFastValue(percent * 0.01f);
                    this.SliderFastSelect(percent * 0.01f);
                }
            }
        }

        /// <summary>
        /// Clamps the requested value to 0..m_maxFastSliderValue and writes the clamped value back
        /// to the view, so the handle cannot rest past the cap. The same fraction is then applied
        /// to every soldier type.
        /// </summary>
        private void SliderFastSelect(float sliderValue)
        {
            if (base.View != null)
            {
                sliderValue = Mathf.Clamp(sliderValue, 0f, this.m_maxFastSliderValue);
                base.View.UpdateSliderFastValue(sliderValue);
                this.UpdateFastSelectSoldierInfo(sliderValue);
            }
        }

        /// <summary>
        /// Gives the fastest allowed fraction as canMarchMaxNum / AllMarchSoliderNum clamped to
        /// 0..1. With no marchable soldiers and a positive cap, the float division gives positive
        /// infinity, which clamps to 1. It returns false with 0 only when there is no view.
        /// </summary>
        private bool TryCalcAverageSelectedSoldiersNum(out float maxFastsliderValue)
        {
            if (base.View == null)
            {
                maxFastsliderValue = 0f;
                return false;
            }
            maxFastsliderValue = 1f;
            int canMarchMaxNum = this.canMarchMaxNum;
            int allMarchSoliderNum = Singleton<MapMarchDataCenter>.Instance.AllMarchSoliderNum;
            maxFastsliderValue = ((float) canMarchMaxNum) / ((float) allMarchSoliderNum);
            maxFastsliderValue = Mathf.Clamp(maxFastsliderValue, 0f, 1f);
            return true;
        }

        /// <summary>
        /// Gives every type the same fraction of its total: SelectNum = round(TotolNum × slider),
        /// clamped to 0..TotolNum. For example, at 0.25, types of 600 and 120 get 150 and 30, for
        /// 180 in total. Because the fraction is at most cap / all soldiers, the total comes to
        /// about the cap at most, apart from rounding. The percent label shows the slider rounded
        /// up to a whole percent.
        /// </summary>
        private void UpdateFastSelectSoldierInfo(float sliderValue)
        {
            if (base.View != null)
            {
                base.View.UpdateLabelPercent(Mathf.CeilToInt(sliderValue * 100f));
                int count = base.View.ItemViews.Count;
                for (int i = 0; i < count; i++)
                {
                    MarchSoliderInfoItemView view = base.View.ItemViews[i];
                    int soliderID = view.SoliderID;
                    MarchSoliderInfoVO vo = Singleton<MapMarchDataCenter>.Instance.FlagSoldiersDic[soliderID];
                    vo.SelectNum = Mathf.RoundToInt(vo.TotolNum * sliderValue);
                    vo.SelectNum = Mathf.Clamp(vo.SelectNum, 0, vo.TotolNum);
                    view.UpdateSilderValue(sliderValue);
                    view.UpdateInputFieldValue(vo.SelectNum);
                }
                this.UpdateDynamicalInfo();
            }
        }

        /// <summary>
        /// The new count is TotolNum × slider rounded up, and it is stored before the total is
        /// checked against the cap. If the total reaches the cap, this type gets only what the
        /// other types leave free, and its slider and field move to match. For example, a cap of
        /// 1000 with 700 elsewhere, a total of 600 and a slider at 0.8 give 480 at first, then 300,
        /// and the slider snaps to 0.5.
        /// </summary>
        private void OnItemViewSliderChange(MarchSoliderInfoItemView view, float sliderValue)
        {
            MarchSoliderInfoVO vo = Singleton<MapMarchDataCenter>.Instance.FlagSoldiersDic[view.SoliderID];
            int selectNum = vo.SelectNum;
            int newSelectNum = Mathf.CeilToInt(vo.TotolNum * sliderValue);
            vo.SelectNum = newSelectNum;
            if (Singleton<MapMarchDataCenter>.Instance.AllSelectedSoliderNum >= this.canMarchMaxNum)
            {
                int otherSelectedNum = Enumerable.Where<KeyValuePair<int, MarchSoliderInfoVO>>(Singleton<MapMarchDataCenter>.Instance.FlagSoldiersDic, d => (d.Key != view.SoliderID)).Sum<KeyValuePair<int, MarchSoliderInfoVO>>(x => x.Value.SelectNum);
                int remainNum = this.canMarchMaxNum - otherSelectedNum;
                if (remainNum < 0)
                {
                    return;
                }
                vo.SelectNum = remainNum;
                view.UpdateSilderValue(((float) vo.SelectNum) / ((float) vo.TotolNum));
                view.UpdateInputFieldValue(vo.SelectNum);
            }
            else
            {
                // Under the cap the slider keeps the player's position, so only the input field is
                // rewritten, with the count clamped to 0..TotolNum.
                vo.SelectNum = newSelectNum;
                vo.SelectNum = Mathf.Clamp(vo.SelectNum, 0, vo.TotolNum);
                view.UpdateInputFieldValue(vo.SelectNum);
            }
            this.UpdateDynamicalInfo();
        }

        private void OnItemViewInputFieldChanged(MarchSoliderInfoItemView view, string inputString)
        {
            MarchSoliderInfoVO vo = Singleton<MapMarchDataCenter>.Instance.FlagSoldiersDic[view.SoliderID];
            int inputNum;
            // Text that does not parse as an int is ignored and the last selection stays. A parsed
            // value is kept within 0, the type's total and the space the other types leave free.
            if (int.TryParse(inputString, out inputNum))
            {
                int typedNum = inputNum;
                int otherSelectedNum = Enumerable.Where<KeyValuePair<int, MarchSoliderInfoVO>>(Singleton<MapMarchDataCenter>.Instance.FlagSoldiersDic, d => (d.Key != view.SoliderID)).Sum<KeyValuePair<int, MarchSoliderInfoVO>>(x => x.Value.SelectNum);
                // The upper bound is the smaller of the type's total and the cap minus the other
                // types' selection. For example, a cap of 1000, 700 selected elsewhere, a total of
                // 600 and a typed 500 give 300, and a typed negative number becomes 0.
                inputNum = Mathf.Min(inputNum, Mathf.Min(vo.TotolNum, this.canMarchMaxNum - otherSelectedNum));
                inputNum = Mathf.Max(inputNum, 0);
                // The field is rewritten only when clamping changed the number, so accepted input
                // is left as typed.
                if (inputNum != typedNum)
                {
                    view.UpdateInputFieldValue(inputNum);
                }
                vo.SelectNum = inputNum;
                view.UpdateSilderValue(((float) vo.SelectNum) / ((float) vo.TotolNum));
                this.UpdateDynamicalInfo();
            }
        }

        private void OnItemViewIncrease(MarchSoliderInfoItemView view)
        {
            MarchSoliderInfoVO vo = Singleton<MapMarchDataCenter>.Instance.FlagSoldiersDic[view.SoliderID];
            int selectNum = vo.SelectNum;
            int totolNum = vo.TotolNum;
            // Steps stop at the type's total, at the march cap and at 0. The summary refreshes even
            // when no step is taken.
            if (((selectNum + 1) <= totolNum) && ((Singleton<MapMarchDataCenter>.Instance.AllSelectedSoliderNum + 1) <= this.canMarchMaxNum))
            {
                // The pre-increment stores the stepped count and also updates the local copy used
                // for the field and the slider, shown as count / total.
                vo.SelectNum = ++selectNum;
                view.UpdateInputFieldValue(selectNum);
                view.UpdateSilderValue(((float) selectNum) / ((float) totolNum));
            }
            this.UpdateDynamicalInfo();
        }

        /// <summary>
        /// Stepping down cannot raise the total, so only the floor of 0 is checked. The summary
        /// refreshes even when the count is already 0.
        /// </summary>
        private void OnItemViewDecrease(MarchSoliderInfoItemView view)
        {
            MarchSoliderInfoVO vo = Singleton<MapMarchDataCenter>.Instance.FlagSoldiersDic[view.SoliderID];
            int selectNum = vo.SelectNum;
            int totolNum = vo.TotolNum;
            if ((selectNum - 1) >= 0)
            {
                vo.SelectNum = --selectNum;
                view.UpdateInputFieldValue(selectNum);
                view.UpdateSilderValue(((float) selectNum) / ((float) totolNum));
            }
            this.UpdateDynamicalInfo();
        }

        /// <summary>
        /// Refreshes the summary from the data center's totals: selected count against
        /// canMarchMaxNum, and total fighting capacity. Attack-monster and attack-resource-field
        /// windows show the player's LordPhysical item count in the bear-load label. Collect
        /// windows show the selected bear load there, and other types leave that label alone. The
        /// march button is enabled only while at least one soldier is selected.
        /// </summary>
        private void UpdateDynamicalInfo()
        {
            if (base.View != null)
            {
                base.View.UpdateSelectedSoldiersNumAndTotalNum(Singleton<MapMarchDataCenter>.Instance.AllSelectedSoliderNum, this.canMarchMaxNum);
                base.View.UpdateSelectedSoldiersTotalFightingCapcity(Singleton<MapMarchDataCenter>.Instance.AllSelectedFightingCapcity);
                if ((base.View.MarchWindowType == MarchWindowType.AttackMonster) || (base.View.MarchWindowType == MarchWindowType.AttackResField))
                {
                    int itemInfoBaseNum = Singleton<ServerDataMgr>.Instance.GetItemInfoBaseNum(ItemBaseType.LordPhysical);
                    base.View.UpdateSelectedSoldiersTotalBearLoad(string.Format("{0}", DataUtil.NumberFormat(itemInfoBaseNum)));
                }
                else if (base.View.MarchWindowType == MarchWindowType.CollectResource)
                {
                    int bearLoad = Singleton<MapMarchDataCenter>.Instance.AllSelectedBearLoad;
                    base.View.UpdateSelectedSoldiersTotalBearLoad(DataUtil.NumberFormat(bearLoad));
                }
                if (Singleton<MapMarchDataCenter>.Instance.AllSelectedSoliderNum > 0)
                {
                    base.View.UpdateMarchBtnState(true);
                }
                else
                {
                    base.View.UpdateMarchBtnState(false);
                }
                // March time is recalculated on every change except for mass-attack and PVE
                // windows. For a mass attack, UpdateStaticInfo sets the time label once from the
                // convene time.
                if ((base.View.MarchWindowType != MarchWindowType.MassAttack) && (base.View.MarchWindowType != MarchWindowType.PVEStageAttack))
                {
                    this.UpdateTimeInfo();
                }
            }
        }

        /// <summary>
        /// Fills the labels that do not depend on the selection: the clicked coordinates, the
        /// target name and level from the WorldTable entry, and the title and start-button text for
        /// the window type. If the tile's config is missing, an error is logged and the method
        /// returns early, leaving the remaining labels unset.
        /// </summary>
        private void UpdateStaticInfo()
        {
            if (base.View != null)
            {
                Vector2 currentClickTile = Singleton<TileGridDataMgr>.Instance.CurrentClickTile;
                Vector2 selfCastlePos = Singleton<TileGridDataMgr>.Instance.SelfCastlePos;
                TileData currentClickTileData = Singleton<TileGridDataMgr>.Instance.CurrentClickTileData;
                base.View.UpdateCoordinateNum((int) currentClickTile.x, (int) currentClickTile.y);
                // In a PVE window the concrete window type is set again from the clicked tile. A
                // monster becomes AttackMonster, an unoccupied field CollectResource and an
                // enemy-held field AttackResField. With no tile data, the empty-area title and
                // target are shown.
                if (base.View.MarchWindowType == MarchWindowType.PVEStageAttack)
                {
                    if (currentClickTileData == null)
                    {
                        base.View.UpdateTitleName(UIUtil.XLAT("OccupyArea"));
                        base.View.UpdateLabelTargetName(UIUtil.XLAT("EmptyArea"));
                    }
                    else
                    {
                        WorldPB data = TableDataMgr.GetTable<WorldTable>().GetData(currentClickTileData.ConfigID);
                        if (data == null)
                        {
                            Debuger.LogError("选择实体配置信息不存在");
                            return;
                        }
                        if (currentClickTileData.Type == (int)MapEntityType.Monster)
                        {
                            base.View.InitMarhcingWindowType(MarchWindowType.AttackMonster);
                        }
                        else if ((currentClickTileData.Type == (int)MapEntityType.ResourceField) && (currentClickTileData.BelongOccuyStateType.MapOccupyState == MapOccupy.UnOccupy))
                        {
                            base.View.InitMarhcingWindowType(MarchWindowType.CollectResource);
                        }
                        else if ((currentClickTileData.Type == (int)MapEntityType.ResourceField) && (currentClickTileData.BelongOccuyStateType.MapOccupyState == MapOccupy.EnemyOccupy))
                        {
                            base.View.InitMarhcingWindowType(MarchWindowType.AttackResField);
                        }
                        base.View.UpdateLabelTargetName(UIUtil.XLAT(data.Name) + "  Lv" + data.lv);
                        base.View.UpdateTitleName(UIUtil.XLAT("March"));
                    }
                    base.View.UpdateLabelStartMarch(UIUtil.XLAT("March"));
                }
                else
                {
                    // With no tile data only the type-specific title and button text are set; the
                    // target name is left as the view has it.
                    if (currentClickTileData != null)
                    {
                        WorldPB worldPB = TableDataMgr.GetTable<WorldTable>().GetData(currentClickTileData.ConfigID);
                        if (worldPB == null)
                        {
                            Debuger.LogError("选择实体配置信息不存在");
                            return;
                        }
                        base.View.UpdateLabelTargetName(UIUtil.XLAT(worldPB.Name) + "  Lv" + worldPB.lv);
                    }
                    if ((base.View.MarchWindowType == MarchWindowType.AttackMonster) || (base.View.MarchWindowType == MarchWindowType.AttackResField))
                    {
                        base.View.UpdateTitleName(UIUtil.XLAT("March"));
                        base.View.UpdateLabelStartMarch(UIUtil.XLAT("March"));
                    }
                    else if (base.View.MarchWindowType == MarchWindowType.CollectResource)
                    {
                        base.View.UpdateTitleName(UIUtil.XLAT("Collect"));
                        base.View.UpdateLabelStartMarch(UIUtil.XLAT("Collect"));
                    }
                    else if (base.View.MarchWindowType == MarchWindowType.MassAttack)
                    {
                        base.View.UpdateTitleName(UIUtil.XLAT("Massing"));
                        base.View.UpdateLabelStartMarch(UIUtil.XLAT("Mass"));
                        base.View.UpdateLabelNeedTime(DataUtil.SecondsFormat(Singleton<MapMarchDataCenter>.Instance.MassingAttackConveneTime));
                    }
                    else if (base.View.MarchWindowType == MarchWindowType.JoinMassAttack)
                    {
                        base.View.UpdateTitleName(UIUtil.XLAT("JoiningMass"));
                        base.View.UpdateLabelStartMarch(UIUtil.XLAT("JoinMass"));
                    }
                    else if (base.View.MarchWindowType == MarchWindowType.PVEStageAttack)
                    {
                        base.View.UpdateTitleName(UIUtil.XLAT("StageBattle"));
                        base.View.UpdateLabelStartMarch(UIUtil.XLAT("PVEBattle"));
                        base.View.UpdateLabelTargetName(SingletonMB<PVEStageDataMgr>.Instance.GetStageNameByID(SingletonMB<PVEStageDataMgr>.Instance.fightStageID));
                        base.View.UpdateLabelNeedTime(DataUtil.SecondsFormat(SingletonMB<PVEStageDataMgr>.Instance.GetMarchTime(SingletonMB<PVEStageDataMgr>.Instance.stageID) / 2));
                    }
                    else if (base.View.MarchWindowType == MarchWindowType.BuildUnionBuilding)
                    {
                        base.View.UpdateTitleName(UIUtil.XLAT("BuildUnionBuilding"));
                        base.View.UpdateLabelStartMarch(UIUtil.XLAT("BuildUnionBuilding"));
                    }
                    else if (base.View.MarchWindowType == MarchWindowType.GarrisonSoliders)
                    {
                        base.View.UpdateTitleName(UIUtil.XLAT("Garrison"));
                        base.View.UpdateLabelStartMarch(UIUtil.XLAT("Garrison"));
                    }
                    else if (base.View.MarchWindowType == MarchWindowType.Reinforce)
                    {
                        base.View.UpdateTitleName(UIUtil.XLAT("Reinforce"));
                        base.View.UpdateLabelStartMarch(UIUtil.XLAT("Reinforce"));
                    }
                    else if (base.View.MarchWindowType == MarchWindowType.DesmantleUnionBuilding)
                    {
                        base.View.UpdateTitleName(UIUtil.XLAT("Desmantle"));
                        base.View.UpdateLabelStartMarch(UIUtil.XLAT("Desmantle"));
                    }
                }
            }
        }

        /// <summary>
        /// Estimates travel time from the player's castle position offset by (1,1) to the target.
        /// The target is the clicked tile, replaced by the position of a loaded building, monster
        /// or union building found under the tile's ServerID; a later match overwrites an earlier
        /// one. An entity with WorldProp.Range 2 is also offset by (1,1); for example, a range-2
        /// building at (40,60) is measured to (41,61). The data center computes the seconds, which
        /// are formatted into the time label.
        /// </summary>
        private void UpdateTimeInfo()
        {
            if (base.View != null)
            {
                TileData currentClickTileData = Singleton<TileGridDataMgr>.Instance.CurrentClickTileData;
                Vector2 sourceTilePos = Singleton<TileGridDataMgr>.Instance.SelfCastlePos + Vector2.one;
                Vector2 currentClickTile = Singleton<TileGridDataMgr>.Instance.CurrentClickTile;
                if (currentClickTileData != null)
                {
                    MapBuildingEntity mapBuildingEntity = Singleton<MapEntityMgr>.Instance.GetMapBuildingEntity(currentClickTileData.ServerID);
                    if (mapBuildingEntity)
                    {
                        if (mapBuildingEntity.EntityVO.WorldProp.Range == 2)
                        {
                            currentClickTile = mapBuildingEntity.EntityVO.TilePosition + Vector2.one;
                        }
                        else
                        {
                            currentClickTile = mapBuildingEntity.EntityVO.TilePosition;
                        }
                    }
                    MonsterEntity mapMonsterEntity = Singleton<MapEntityMgr>.Instance.GetMapMonsterEntity(currentClickTileData.ServerID);
                    if (mapMonsterEntity)
                    {
                        if (mapMonsterEntity.EntityVO.WorldProp.Range == 2)
                        {
                            currentClickTile = mapMonsterEntity.EntityVO.TilePosition + Vector2.one;
                        }
                        else
                        {
                            currentClickTile = mapMonsterEntity.EntityVO.TilePosition;
                        }
                    }
                    UnionBuildingEntity unionBuildingEntity = Singleton<MapEntityMgr>.Instance.GetUnionBuildingEntity(currentClickTileData.ServerID);
                    if (unionBuildingEntity)
                    {
                        if (unionBuildingEntity.EntityVO.WorldProp.Range == 2)
                        {
                            currentClickTile = unionBuildingEntity.EntityVO.TilePosition + Vector2.one;
                        }
                        else
                        {
                            currentClickTile = unionBuildingEntity.EntityVO.TilePosition;
                        }
                    }
                }
                int val = Singleton<MapMarchDataCenter>.Instance.CalcMoveArmyTime(sourceTilePos, currentClickTile, base.View.MarchWindowType);
                base.View.UpdateLabelNeedTime(DataUtil.SecondsFormat(val));
            }
        }
    }
}
