/*
 * Draws one tech-tree entry on the main tech screen and handles taps on it. InitByTree stores the
 * tree id and asks TechMgr whether that tree is active. It grays the background and icon when the
 * tree is not active, and takes the name and icon from TechMgr. A tap then either opens that tree
 * or shows a locked toast, depending on the stored flag.
 */
using UnityEngine;


public class TechMainSlotCircle:SlotElement
{
    public const string PrefabPath = "Prefabs/UI/Panel/Tech/TechMainSlotCircle";

    //背景
    private const string bgCircle = "bgCircle";
    //特效
    private const string effectBind = "effectBind";
    //科技树图标
    private const string treeIcon = "treeIcon";
    //科技名称标签
    private const string nameLabel = "nameBg/nameLabel";

    //树的标识
    private int tree;

    //是否已激活
    private bool active;
    public TechMainSlotCircle():base()
    {
        
    }

    protected override void OnInit()
    {
        Trans.Init(bgCircle, effectBind, treeIcon, nameLabel);
        // InitGrayObj looks up paths that were registered on the line above, so Trans.Init must
        // run first.
        InitGrayObj();

        InitEvent();
    }

    protected override void InitGrayObj()
    {
        graySprites = new UISprite[] 
        { 
            Trans[bgCircle].GetComponent<UISprite>(),
            Trans[treeIcon].GetComponent<UISprite>()
        };
    }

    private void InitEvent()
    {
        Trans.Root.onClick = OnBtnClick;
    }

    private void OnBtnClick()
    {
        if(active)
        {
            // The tree field keeps its default of 0 until InitByTree runs, and a tap with tree 0
            // sends nothing.
            if(tree != 0)
            {
                AppFacade.Instance.SendNotification("ShowTechTreeWindow", tree);
            }
        }
        else
        {
            Singleton<UIMgr>.Instance.Toast("Tech Unlock");
        }
    }

    public void InitByTree(int tree, string desc)
    {
        this.tree = tree;
        // The flag is captured once here and never re-read, so a tree unlocked later stays gray
        // until InitByTree is called again.
        this.active = TechMgr.Instance.IsTreeActive(tree);

        SetElementGray(!active);

        var container = Trans;
        container[nameLabel].text = TechMgr.Instance.GetTreeName(tree);
        container[treeIcon].spriteName = TechMgr.Instance.GetTreeIcon(tree);
    }

    public void SetEffect(bool v)
    {
        Trans[effectBind].activeSelf = v;
    }
}
