/*
 * One talent node in the tree view, or a plain icon for a prerequisite in the detail window.
 * InitItem places the node at its configured position, draws a line to each child node and colors
 * it by the learned level in LordTalentDataCenter's current group. Clicking a node sends the
 * notification that opens the detail window for its id.
 */
using UnityEngine;
using SoltaTo.PB;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

class LordTalentItem : UIBase
{
    //天赋子项
    private const string iconSpr = "IconSpr";
    private const string nameLabel = "IconSpr/NameLabel";
    private const string levelLabel = "LevelLabel";
    public int talentID { get; set; }
    private TalentTechTypePB talentData = new TalentTechTypePB();

    protected override void OnInit()
    {
        Trans.Init(new[] { iconSpr, nameLabel, levelLabel });
        Trans.Root.onClick = OnTalentItemClick;
    }

    public void InitItem(SoltaTo.PB.Table.TalentTechTypePB data)
    {
        talentData = data;
        talentID = data.ID;
        Trans[iconSpr].spriteName = data.Icon;
        Trans[nameLabel].text = UIUtil.XLAT(data.NameKey);
        // Pos is "x,y" in the parent's local space; child positions use the same format so lines
        // join node centers.
        string[] pos = data.Pos.Split(',');
        transform.localPosition = new Vector2(float.Parse(pos[0]), float.Parse(pos[1]));

        // ChildNode lists child talent ids separated by '|'; an empty string draws no lines.
        if (data.ChildNode != string.Empty)
        {
            string[] childNode = data.ChildNode.Split('|');
            for (int i = 0; i < childNode.Length; i++)
            {
                TalentTechTypePB childData = SoltaTo.PB.Table.TableDataMgr.GetTable<SoltaTo.PB.Table.TalentTechTypeTable>().GetData(int.Parse(childNode[i]));
                if (childData == null)
                {
                    // A missing child row ends InitItem here, so later children get no line and
                    // the level label and icon color are left as they were.
                    return;
                }
                string[] childPos = childData.Pos.Split(',');

                SlotLine lineComponent = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Panel/Union/UnionTechSlotLine", ResourceMgr.PoolType.ui, LoadType.Resources).GetComponent<SlotLine>();
                // The line is parented to the tree container, next to the nodes, so both ends use
                // the same local coordinates.
                ComUtil.AttachIdentity(transform.parent, lineComponent.transform);
                lineComponent.DrawLine(transform.localPosition, new Vector2(float.Parse(childPos[0]), float.Parse(childPos[1])), true);
            }
        }

        TalentTechInfo serverData = new TalentTechInfo();
        // For a curGroupID outside 1 to 3 the freshly created TalentTechInfo stays in place, so
        // the item is drawn as learned at that object's level.
        switch (Singleton<LordTalentDataCenter>.Instance.curGroupID)
        {
            case 1:
                serverData = Singleton<LordTalentDataCenter>.Instance.GetTalentDicDataByID(1, data.ID);
                break;
            case 2:
                serverData = Singleton<LordTalentDataCenter>.Instance.GetTalentDicDataByID(2, data.ID);
                break;
            case 3:
                serverData = Singleton<LordTalentDataCenter>.Instance.GetTalentDicDataByID(3, data.ID);
                break;
        }

        // Not learned in the current group: shows zero out of max with a black icon.
        if (serverData == null)
        {
            Trans[levelLabel].text = "0/" + data.MaxLv;
            Trans[iconSpr].sprite.color = Color.black;
        }
        else
        {
            Trans[levelLabel].text = serverData.level + "/" + data.MaxLv;
            Trans[iconSpr].sprite.color = Color.white;
            // A maxed talent gets a yellow label with a black outline.
            if (serverData.level == data.MaxLv)
            {
                Trans[levelLabel].label.color = ConstColor.LightYellow;
                Trans[levelLabel].label.effectStyle = UILabel.Effect.Outline8;
                Trans[levelLabel].label.effectDistance = new Vector2(3, 3);
                Trans[levelLabel].label.effectColor = Color.black;
            }
        }
    }

    /// <summary>
    /// Prerequisite icons cannot be clicked, always show black and hide their level.
    /// </summary>
    public void InitFatherItem(TalentTechTypePB data)
    {
        Trans.Root.boxcollider.enabled = false;
        Trans[iconSpr].spriteName = data.Icon;
        Trans[nameLabel].text = UIUtil.XLAT(data.NameKey);
        Trans[iconSpr].sprite.color = Color.black;
        Trans[levelLabel].gameObject.SetActive(false);
    }

    private void OnTalentItemClick()
    {
        // LordTalentDetailMediator handles this notification and opens or reloads the detail
        // window for talentID.
        AppFacade.Instance.SendNotification(LordTalentProxy.show_lord_talent_detail_window, talentID);
    }
}
