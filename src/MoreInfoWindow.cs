/*
 * Builds a scrollable table on a full-screen window from a MoreInfoBuilder. InitWindow hides the
 * rows from the previous build and starts async loads of a row prefab and a cell prefab. Each load
 * callback sets its flag and calls Init, which fills the window only once both have arrived,
 * whatever their order. InitItems takes one pooled row per item and spreads its cells across a
 * fixed width. It then stretches the dividers and borders to the tallest cell. OnPreClose hides
 * what was spawned, releases both pools, and broadcasts whether the window was closed or sent
 * back.
 */
using UnityEngine;
using System.Collections.Generic;
using SoltaTo.ObjectPool;

public class MoreInfoWindow : UIFullScreen
{
    #region ui路径
    const string close_btn = "top/closeBtn";
    const string back_btn = "top/backBtn";
    const string name_lbl = "top/nameLbl";
    const string child_title_lbl = "bgSpr/childTitleLbl";
    const string desc_lbl = "bgSpr/descLbl";
    const string table = "scrollview/table";
    const string scroll_view = "scrollview";
    #endregion
    /// <summary>
    /// Broadcast on back-button clicks; MoreInfoMediator listens under this name.
    /// </summary>
    public const string msg_back = "BackBtnClick";
    MoreInfoBuilder m_builder;
    public MoreInfoBuilder Builder
    {
        get
        {
            return m_builder;
        }
        set
        {
            m_builder = value;
        }
    }
    bool mBaseLoaded = false;
    bool mChildLoaded = false;
    Object mBaseObj;
    Object mChildObj;
    /// <summary>
    /// Every row and cell spawned for the current contents. They are hidden by deactivating their
    /// first child.
    /// </summary>
    List<GameObject> GOLst = new List<GameObject>();

    /// <summary>
    /// Every cell gets this name so the table reposition and collider alignment skip cells, leaving
    /// them at the positions InitItems set inside their rows.
    /// </summary>
    const string cExceptName = "ItemMoreInfoChild";

    protected override void OnInit()
    {
        Trans.Init();

        Trans[back_btn].onClick = OnBackBtnClick;
        Trans[close_btn].onClick = OnCloseBtnClick;
    }

    /// <summary>
    /// Reported through PreClose. It is false only when the back button started the close.
    /// </summary>
    private bool mIsClose = true;

    public override void OnBackBtnClick()
    {
        // Set before the back broadcast and the base call, so the later PreClose carries false.
        mIsClose = false;
        Broadcast(msg_back);
        base.OnBackBtnClick();
    }

    public override void OnCloseBtnClick()
    {
        mIsClose = true;
        base.OnCloseBtnClick();
    }

    public void InitWindow()
    {
        mBaseLoaded = false;
        mChildLoaded = false;
        // Entries may have been destroyed, hence the null check before reaching the first child.
        for (int i = 0; i < GOLst.Count; i++)
        {
            GameObject o = GOLst[i];
            if (o != null)
            {
                o.transform.GetChild(0).gameObject.SetActive(false);
            }
        }
        GOLst.Clear();
        Singleton<ResourceMgr>.Instance.LoadAsync("Prefabs/UI/Common/itemMoreInfo", LoadBaseResComplete, LoadType.Resources);
        // The two loads are independent; neither callback assumes the other has finished.
        Singleton<ResourceMgr>.Instance.LoadAsync("Prefabs/UI/Common/itemMoreInfoChild", LoadChildResComplete, LoadType.Resources);
    }

    void LoadBaseResComplete(AssetResource asset)
    {
        if (asset == null || asset.resObj == null)
        {
            // On failure the flag stays false, so Init never fills the window for this build.
            Debuger.LogError("MoreInfoWindow Base ResLoad Error Path=>" + (asset == null ? "" : asset.path));
            return;
        }
        mBaseLoaded = true;
        mBaseObj = asset.resObj;

        Init();
    }

    void LoadChildResComplete(AssetResource asset)
    {
        if (asset == null || asset.resObj == null)
        {
            Debuger.LogError("MoreInfoWindow Child ResLoad Error Path=>" + (asset == null ? "" : asset.path));
            return;
        }
        mChildLoaded = true;
        mChildObj = asset.resObj;
        Init();
    }

    void Init()
    {
        // Only the second callback to arrive passes this check.
        if (mBaseLoaded && mChildLoaded)
        {
            InitTitle();
            InitChildTitle();
            InitDesc();
            InitItems();
            Reposition();
        }
    }

    void Reposition()
    {
        // Rows are laid out first, then the scroll view is reset to the new content, then
        // colliders are fitted.
        Trans[table].table.RepositionExcept(cExceptName);
        Trans[scroll_view].scrollView.ResetPosition();
        ComUtil.AlignBoxCollider(Trans[table], cExceptName);
    }
    public override void OnPreClose()
    {
        //隐藏这个
        for (int i = 0; i < GOLst.Count; i++)
        {
            GameObject o = GOLst[i];

            // Unlike InitWindow, this loop has no null check on the entries.
            o.transform.GetChild(0).gameObject.SetActive(false);

        }
        // Pools are keyed by the prefab's instance ID, matching the InitPool calls in InitItems.
        if (mChildObj != null)
            PoolMgr.Instance.ReleasePool(mChildObj.GetInstanceID(), PoolType.UI);
        if (mBaseObj != null)
            PoolMgr.Instance.ReleasePool(mBaseObj.GetInstanceID(), PoolType.UI);
        this.Broadcast<bool>(PreClose, mIsClose);
    }

    void InitTitle()
    {
        Trans[name_lbl].text = Builder.StrTitle;
    }

    void InitChildTitle()
    {
        Trans[child_title_lbl].text = m_builder.StrChildTitle;
    }

    void InitDesc()
    {
        Trans[desc_lbl].text = m_builder.StrDesc;
    }

    void InitItems()
    {
        for (int i = 0; i < m_builder.ListMoreInfoItem.Count; i++)
        {
            List<string> rowTexts = m_builder.ListMoreInfoItem[i].ListString;
            GameObject obj = PoolMgr.Instance.InitPool(mBaseObj, PoolType.UI);
            
            obj.transform.parent = Trans[table].transform;
            GOLst.Add(obj);
            obj.transform.GetChild(0).gameObject.SetActive(true);
            ComUtil.AttachIdentity(Trans[table].transform, obj.transform);
            // rowTexts must hold at least one string, the row label.
            obj.transform.Find("container/LabelLv").GetComponent<UILabel>().text = rowTexts[0];
            // Number of stat cells; a row with only a level string makes this zero.
            int jiange = rowTexts.Count - 1 ;
            // Cells share a fixed width of 495 units. With 4 strings, jiange = 3 and childwidth =
            // 165, so cells sit at x = 240, 405 and 570 with labels 155 wide. Integer division
            // means 5 cells get 99 each.
            int childwidth = jiange > 0 ? (625 - 130) / jiange : 0;
            int childposx = 240;
            int maxheight = 0;

            // Row 0 is the header in light yellow; other rows are light green if selected and
            // white if not. The same rule repeats for each cell.
            if(i == 0)
            {
                obj.transform.Find("container/LabelLv").GetComponent<UILabel>().color = ConstColor.LightYellow;
            }
            else
            {
                if (m_builder.ListMoreInfoItem[i].BSelected)
                {
                    obj.transform.Find("container/LabelLv").GetComponent<UILabel>().color = ConstColor.LightGreen;
                }
                else
                {
                    obj.transform.Find("container/LabelLv").GetComponent<UILabel>().color = Color.white;
                }
            }

            for (int v = 1;v<rowTexts.Count;v++)
            {
                GameObject CellObj = PoolMgr.Instance.InitPool(mChildObj, PoolType.UI);
                CellObj.name = cExceptName;
                CellObj.transform.parent = obj.transform;
                
                GOLst.Add(CellObj);
                CellObj.transform.GetChild(0).gameObject.SetActive(true);
                ComUtil.AttachIdentity(obj.transform, CellObj.transform);
                CellObj.transform.localPosition = new Vector3(childposx + (v - 1) * childwidth, -20, 0);

                UILabel label = CellObj.transform.Find("container/LabelDesc").GetComponent<UILabel>();
                label.width = childwidth - 10;
                label.text = rowTexts[v];
                // Reads each label's height after its width and text are set, keeping the tallest
                // for the row.
                if (label.height > maxheight)
                {
                    maxheight = label.height;
                }
                
                if(i == 0)
                {
                    CellObj.transform.Find("container/LabelDesc").GetComponent<UILabel>().color = ConstColor.LightYellow;
                }
                else
                {
                    if (m_builder.ListMoreInfoItem[i].BSelected)
                    {
                        CellObj.transform.Find("container/LabelDesc").GetComponent<UILabel>().color = ConstColor.LightGreen;
                    }
                    else
                    {
                        CellObj.transform.Find("container/LabelDesc").GetComponent<UILabel>().color = Color.white;
                    }
                }
            }


            // 20 units of padding go on the tallest cell. Dividers and side borders then take that
            // height plus 4, so a 40-unit label gives 60 and borders 64 high.
            maxheight = maxheight + 20;
            //进行设置line
            foreach (Transform child in obj.transform)
            {
                // Every child except "container" is a cell. Its divider is stretched and its y
                // reset to -20.
                if("container" != child.name)
                {
                    child.Find("container/SpriteLine").GetComponent<UISprite>().height = maxheight + 4;
                    child.localPosition = new Vector3(child.localPosition.x, -20, 0);
                }
            }

            Transform border = obj.transform.Find("container/SpriteTop");
            border.localPosition = new Vector3(border.localPosition.x, 0, border.localPosition.z);
            border = obj.transform.Find("container/SpriteLeft");
            border.localPosition = new Vector3(border.localPosition.x, -1, border.localPosition.z);
            obj.transform.Find("container/SpriteLeft").GetComponent<UISprite>().height = maxheight + 4;
            border = obj.transform.Find("container/SpriteRight");
            border.localPosition = new Vector3(border.localPosition.x, -1, border.localPosition.z);
            obj.transform.Find("container/SpriteRight").GetComponent<UISprite>().height = maxheight + 4;
            
            // Only the last row shows a bottom border, placed just below it. A row height of 60
            // puts it at y = -65.
            if(i == m_builder.ListMoreInfoItem.Count - 1)
            {
                border = obj.transform.Find("container/SpriteBottom");
                border.gameObject.SetActive(true);
                border.localPosition = new Vector3(320, -maxheight - 5, border.localPosition.z);
            }
            else
            {
                obj.transform.Find("container/SpriteBottom").gameObject.SetActive(false);
            }
        }
    }


}
