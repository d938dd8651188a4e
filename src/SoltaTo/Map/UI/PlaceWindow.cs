/*
 * Shows a placement preview on the map, so the player can choose a tile for moving the city or for
 * placing a union building. LoadPlacedObject reads the world-table entry, chooses which buttons to
 * show, and loads the building prefab plus one or four tile markers from the common pool. Every
 * LateUpdate, UpdateSelection moves the markers and the prefab to the current center tile, tints
 * each marker by whether its tile passes, and sets IsPlacedSuccess for the mediator to read. The
 * buttons only broadcast keys. While isEnough is false, the per-frame code leaves the buttons
 * alone. OnPreClose returns the markers and the prefab to the pool and resets isEnough.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.PB.Table;

namespace SoltaTo.Map.UI
{
    public class PlaceWindow : UIBase
    {
        /// <summary>
        /// ButtonCancel is both a child path and the key broadcast by the cancel button.
        /// </summary>
        public const string ButtonCancel = "ButtonCancel";

        private const string ButtonMoveCity = "ButtonMoveCity";

        private const string LabelMoveCity = "ButtonMoveCity/LabelMoveCity";

        private const string SpriteItemIconMoveCity = "ButtonMoveCity/SpriteItemIcon";

        private const string LabelItemCountMoveCity = "ButtonMoveCity/SpriteItemIcon/LabelItemCount";

        private const string ButtonMoveCityGold = "ButtonMoveCityGold";

        private const string LabelMoveCityGold = "ButtonMoveCityGold/LabelMoveCity";

        private const string SpriteItemIconGold = "ButtonMoveCityGold/SpriteItemIcon";

        private const string LabelItemCountGold = "ButtonMoveCityGold/SpriteItemIcon/LabelItemCount";

        private const string ButtonPlace = "ButtonPlace";

        private const string LabelPlace = "ButtonPlace/LabelPlace";

        private const string LabelCancel = "ButtonCancel/LabelCancel";

        /// <summary>
        /// These are broadcast keys that have no matching child object.
        /// </summary>
        public const string MessageMoveCity = "MessageMoveCity";

        public const string MessagePlace = "MessagePlace";

        /// <summary>
        /// True only when every marker tile passed its checks in the last UpdateSelection. The
        /// mediator reads it before accepting a confirm.
        /// </summary>
        public bool IsPlacedSuccess { get; set; }

        /// <summary>
        /// The building prefab previewed at the center tile. OnPreClose returns it to the common
        /// pool.
        /// </summary>
        private GameObject placeObject;

        /// <summary>
        /// Footprint size from the table: 2 is a 2x2 block starting at the center tile, and 1 is
        /// that tile alone. Any other value loads no markers.
        /// </summary>
        private int objectRange;

        /// <summary>
        /// MoveCity or PlaceUnionBuilding, set by LoadPlacedObject. Only PlaceUnionBuilding adds
        /// the territory checks.
        /// </summary>
        private MapPlaceType placeType;

        /// <summary>
        /// A union tower must stand inside the own union's castle polygon, and other union
        /// buildings inside the own union polygon.
        /// </summary>
        private UnionBuildingType loadUnionBuildingType;

        /// <summary>
        /// Marker renderers in the order center, +x, +x+y, +y. UpdateSelection relies on this order
        /// and on a count of 1 or 4.
        /// </summary>
        private List<SpriteRenderer> sections = new List<SpriteRenderer>();

        /// <summary>
        /// Set to false when the player's gold is short for the gold move-city button. While false,
        /// UpdateSelection never calls EnableButtons, so the confirm buttons keep their current
        /// state.
        /// </summary>
        private bool isEnough = true;

        /// <summary>
        /// Both colours use 60 percent alpha, green for a tile that passes and red for one that
        /// fails.
        /// </summary>
        private Color successColor = ColorUtil.HexToColor3WithAlphaPercent("#00ff00", 60);

        private Color failColor = ColorUtil.HexToColor3WithAlphaPercent("#ff0000", 60);

        protected override void OnInit()
        {
            Trans.Init(
                ButtonMoveCity, LabelMoveCity, SpriteItemIconMoveCity, LabelItemCountMoveCity,
                ButtonMoveCityGold, LabelMoveCityGold, SpriteItemIconGold, LabelItemCountGold,
                ButtonPlace, ButtonCancel, LabelPlace, LabelCancel);

            InitEvent();

            TimeDataMgr.Instance.ExecuteForNextFrame(delegate ()
                {
                    // The window object's layer switches to "Place" one frame after init.
                    gameObject.layer = LayerMask.NameToLayer("Place");

                });

            Trans[LabelPlace].text = UIUtil.XLAT("Button14");
            Trans[LabelMoveCity].text = UIUtil.XLAT("Button13");
            Trans[LabelCancel].text = UIUtil.XLAT("Cancel");
        }

        private void LateUpdate()
        {
            UpdateSelection();
        }

        private void InitEvent()
        {
            // Both move-city buttons broadcast the same key. Which one is visible depends on
            // whether the player owns the move-city item.
            Trans[ButtonMoveCity].onClick = delegate () { Broadcast(MessageMoveCity); };
            Trans[ButtonMoveCityGold].onClick = delegate () { Broadcast(MessageMoveCity); };
            Trans[ButtonPlace].onClick = delegate () { Broadcast(MessagePlace); };
            Trans[ButtonCancel].onClick = delegate () { Broadcast(ButtonCancel); };
        }

        /// <summary>
        /// Toggles the three confirm buttons' colliders and visual state together. The cancel
        /// button is never disabled.
        /// </summary>
        private void EnableButtons(bool enable)
        {
            Trans[ButtonMoveCity].boxcollider.enabled = enable;
            Trans[ButtonMoveCity].button.state = enable ? UIButtonColor.State.Normal : UIButtonColor.State.Disabled;

            Trans[ButtonMoveCityGold].boxcollider.enabled = enable;
            Trans[ButtonMoveCityGold].button.state = enable ? UIButtonColor.State.Normal : UIButtonColor.State.Disabled;

            Trans[ButtonPlace].boxcollider.enabled = enable;
            Trans[ButtonPlace].button.state = enable ? UIButtonColor.State.Normal : UIButtonColor.State.Disabled;
        }

        public void UpdateSelection()
        {
            // Example with range 2 and center (10,5): the markers test (10,5), (11,5), (11,6) and
            // (10,6), and all four must pass.
            var centerTilePos = TileGridDataMgr.Instance.CurrentCenterTopPos;

            if (sections.Count == 4)
            {
                bool placedSuccess1 = UpdateOneSelection(sections[0], centerTilePos);
                bool placedSuccess2 = UpdateOneSelection(sections[1], new Vector2(centerTilePos.x + 1, centerTilePos.y));
                bool placedSuccess3 = UpdateOneSelection(sections[2], new Vector2(centerTilePos.x + 1, centerTilePos.y + 1));
                bool placedSuccess4 = UpdateOneSelection(sections[3], new Vector2(centerTilePos.x, centerTilePos.y + 1));
                IsPlacedSuccess = placedSuccess1 && placedSuccess2 && placedSuccess3 && placedSuccess4;
            }
            else if (sections.Count == 1)
            {
                // With no markers loaded, neither branch runs and IsPlacedSuccess keeps its last
                // value.
                IsPlacedSuccess = UpdateOneSelection(sections[0], centerTilePos);
            }

            if (isEnough == true)
            {
                EnableButtons(IsPlacedSuccess);
            }

            UpdatePlacedObject(centerTilePos);
        }

        private bool UpdateOneSelection(SpriteRenderer selection, Vector2 tilePos)
        {
            // The marker moves to its tile first, so it follows the view even when the tile fails.
            // The base test is the tile grid's IsTilePosPlaced result.
            selection.transform.position = CoordinateTransformationUtil.TiledCenterPositionToWorldPoint(tilePos);
            bool placedSuccess = TileGridDataMgr.Instance.IsTilePosPlaced(tilePos);

            if (placeType == MapPlaceType.PlaceUnionBuilding)
            {
                if (loadUnionBuildingType == UnionBuildingType.UnionTower)
                {
                    placedSuccess &= ManorMgr.Instance.IsPointInSelfUnionCastlePolygon(tilePos);
                }
                else
                {
                    placedSuccess &= ManorMgr.Instance.IsPointInSelfUnionPolygon(tilePos);
                }

            }

            // The marker tint mirrors the returned result.
            selection.color = placedSuccess ? successColor : failColor;
            return placedSuccess;
        }

        private void UpdatePlacedObject(Vector2 centerPos)
        {
            if (placeObject)
            {
                // Range 2 objects anchor at the bottom point of the center tile and range 1
                // objects at its center, at z -3 while the markers sit at z -1. A range 2 object
                // with any other place type is not moved.
                if (objectRange == 2 && placeType == MapPlaceType.MoveCity)
                {
                    Vector2 placedPos = CoordinateTransformationUtil.TileButtomPostionToWorldPoint(new Vector2(centerPos.x, centerPos.y));
                    placeObject.transform.position = new Vector3(placedPos.x, placedPos.y, -3f);
                }
                else if (objectRange == 2 && placeType == MapPlaceType.PlaceUnionBuilding)
                {
                    Vector2 placedPos = CoordinateTransformationUtil.TileButtomPostionToWorldPoint(new Vector2(centerPos.x, centerPos.y));
                    placeObject.transform.position = new Vector3(placedPos.x, placedPos.y, -3f);

                }
                else if (objectRange == 1)
                {
                    Vector2 placedPos = CoordinateTransformationUtil.TiledCenterPositionToWorldPoint(new Vector2(centerPos.x, centerPos.y));
                    placeObject.transform.position = new Vector3(placedPos.x, placedPos.y, -3f);
                }

            }
        }

        /// <summary>
        /// 加载可以放置的对象根据对象类型
        /// </summary>
        /// <param name="objectId">Object identifier.</param>
        public void LoadPlacedObject(int objectId)
        {
            // Only an ID found in WorldTable is loaded. Otherwise the error is logged and nothing
            // changes.
            WorldPB placeObjectData = TableDataMgr.GetTable<WorldTable>().GetData(objectId);
            if (placeObjectData == null)
            {
                Debuger.LogError("ID为" + objectId + "的建筑在 WorldTypeData 配置表中不存在");
                return;
            }

            string itemPath = string.Empty;
            // Union buildings show only the place button and always count as affordable.
            if (placeObjectData.Type == WorldType.Union)//4.是同盟建筑
            {
                itemPath = "GameMaps/UnionBuildings/" + placeObjectData.Model;
                Trans[ButtonMoveCity].activeSelf = false;
                Trans[ButtonMoveCityGold].activeSelf = false;
                Trans[ButtonPlace].activeSelf = true;

                placeType = MapPlaceType.PlaceUnionBuilding;
                loadUnionBuildingType = (UnionBuildingType)placeObjectData.Child;
                isEnough = true;
            }
            else
            {
                itemPath = "GameMaps/Buildings/" + placeObjectData.Model;
                Trans[ButtonPlace].activeSelf = false;
                // Owning at least one move-city item shows the item button with the owned count.
                // Otherwise the gold button shows the gold price.
                int itemNum = ServerDataMgr.Instance.GetItemInfoNum((int)ItemBaseType.Gold_Move_City);
                if (itemNum > 0)
                {
                    Trans[ButtonMoveCityGold].activeSelf = false;
                    Trans[ButtonMoveCity].activeSelf = true;

                    Trans[LabelMoveCity].text = UIUtil.XLAT("Button13");
                    Trans[LabelItemCountMoveCity].text = itemNum.ToString();
                }
                else
                {
                    Trans[ButtonMoveCity].activeSelf = false;
                    Trans[ButtonMoveCityGold].activeSelf = true;

                    Trans[LabelMoveCityGold].text = UIUtil.XLAT("Button13");

                    ItemPB item = TableDataMgr.GetTable<ItemTable>().GetData((int)ItemBaseType.Gold_Move_City);
                    // A missing item or shop entry returns here, before the prefab and the markers
                    // load.
                    if (item == null)
                    {
                        Debuger.LogError("ItemPB ID=" + (int)ItemBaseType.Gold_Move_City + "Not Find");
                        return;
                    }
                    ShopPB goldItem = TableDataMgr.GetTable<ShopTable>().GetData(item.ShopID);
                    if (goldItem == null)
                    {
                        Debuger.LogError("ItemPB ID=" + item.ShopID + "Not Find");
                        return;
                    }
                    // The price is the count of the shop entry's NeedItem list. The button is
                    // enabled only when the player's gold is strictly greater. Example: a price of
                    // 3 with 3 gold disables it and sets isEnough to false.
                    int goldNum = goldItem.NeedItem.Count;
                    int myGold = ServerDataMgr.Instance.GetItemInfoBaseNum(ItemBaseType.Gold);
                    if (goldNum < myGold)
                    {
                        Trans[LabelItemCountGold].label.color = Color.white;
                        Trans[ButtonMoveCityGold].boxcollider.enabled = true;
                        Trans[ButtonMoveCityGold].button.state = UIButtonColor.State.Normal;
                    }
                    else
                    {
                        isEnough = false;
                        Trans[LabelItemCountGold].label.color = Color.red;
                        Trans[ButtonMoveCityGold].boxcollider.enabled = false;
                        Trans[ButtonMoveCityGold].button.state = UIButtonColor.State.Disabled;

                    }
                    Trans[LabelItemCountGold].text = goldNum.ToString();

                }

                placeType = MapPlaceType.MoveCity;
            }

            // The prefab comes from the common pool and is parented under MapEntityRoot. The root
            // and its first child are set to the Default layer, so the prefab needs at least one
            // child.
            placeObject = ResourceMgr.Instance.LoadObject(itemPath, ResourceMgr.PoolType.common, LoadType.Resources);
            placeObject.transform.parent = MapEntityMgr.Instance.MapEntityRoot;
            placeObject.transform.localScale = Vector3.one;
            placeObject.layer = LayerMask.NameToLayer("Default");
            placeObject.transform.GetChild(0).gameObject.layer = LayerMask.NameToLayer("Default");

            var centerTilePos = TileGridDataMgr.Instance.CurrentCenterTopPos;
            // Positions the prefab once at load time, using the objectRange value held at this
            // moment.
            UpdatePlacedObject(centerTilePos);

            objectRange = placeObjectData.Range;
            // Markers of an earlier load go back to the pool first, so sections holds this load's
            // markers only.
            for (int i = 0; i < sections.Count; i++)
            {
                ResourceMgr.Instance.ReleaseCommonObj(sections[i].gameObject);
            }
            sections.Clear();
            LoadSection(objectRange);
        }

        /// <summary>
        /// Range 2 loads four markers in the order UpdateSelection expects, range 1 loads one, and
        /// any other value loads none.
        /// </summary>
        private void LoadSection(int range)
        {
            var centerTilePos = TileGridDataMgr.Instance.CurrentCenterTopPos;
            if (range == 2)
            {
                LoadSection(centerTilePos);
                LoadSection(new Vector2(centerTilePos.x + 1, centerTilePos.y));
                LoadSection(new Vector2(centerTilePos.x + 1, centerTilePos.y + 1));
                LoadSection(new Vector2(centerTilePos.x, centerTilePos.y + 1));
            }
            else if (range == 1)
            {
                LoadSection(centerTilePos);
            }
        }

        private void LoadSection(Vector2 tilePos)
        {
            // Each marker comes from the common pool under the map object. Its animator is turned
            // off, and it is tinted green, scaled to 0.55 and placed at z -1 on its tile center.
            var selection = ResourceMgr.Instance.LoadObject("GameMaps/Prefabs/placeUnit", ResourceMgr.PoolType.common, LoadType.Resources);
            selection.transform.parent = MapScenceController.Instance.MapObj.transform;
            selection.layer = LayerMask.NameToLayer("Default");

            var animator = selection.GetComponent<Animator>();
            if (animator && animator.enabled == true)
            {
                animator.enabled = false;
            }
            var renderer = selection.GetComponent<SpriteRenderer>();
            if (renderer)
            {
                renderer.color = successColor;
                renderer.sortingLayerName = "Default";
            }

            selection.transform.localScale = new Vector3(0.55f, 0.55f, 1);

            var pos = CoordinateTransformationUtil.TiledCenterPositionToWorldPoint(tilePos);
            selection.transform.position = new Vector3(pos.x, pos.y, -1f);

            sections.Add(renderer);
        }

        public override void OnPreClose()
        {
            for (int i = 0; i < sections.Count; i++)
            {
                var go = sections[i];
                // Markers and object go back to the common pool; the list is cleared after.
                ResourceMgr.Instance.ReleaseCommonObj(go.gameObject);
            }
            sections.Clear();

            if (placeObject)
            {
                ResourceMgr.Instance.ReleaseCommonObj(placeObject);
            }

            // PreClose is broadcast after the pooled objects are returned, and it makes the
            // mediator remove its listeners and clear View.
            Broadcast(PreClose);

            // Resetting isEnough lets the next load start with the buttons driven by the placement
            // checks.
            isEnough = true;

        }

        public void CloseWindow()
        {
            // Pops this window from the System layer, the layer the mediator pushed it on.
            UIMgr.Instance.PopUI(this, UIMgr.Layer.System);
        }

    }
}
