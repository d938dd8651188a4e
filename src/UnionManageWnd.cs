/*
 * Builds the alliance management grid for one member grade. SetView removes the previously
 * generated entries, rebuilds a fixed catalogue of 13 actions and asks UnionNormalGradeTable which
 * permission IDs that grade may see. Matching entries are cloned from a template into the grid and
 * named "item" plus their ID, and each click calls ShowPoPup with that ID. ShowPoPup sends the
 * notification that opens the matching popup or window, or shows a toast when the ID is not
 * visible. The war button is a fixed child of the grid and sends its own notification.
 */
using UnityEngine;
using System.Collections.Generic;

using SoltaTo;
using SoltaTo.PB;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;
/// <summary>
/// 联盟管理界面
/// </summary>
public class UnionManageWnd: UIFullScreen
{
    #region Component
    /// <summary>
    /// One management entry: permission ID, translated caption and sprite name, plus helpers that
    /// clone its grid object and wire that object's click.
    /// </summary>
    public class UnionManageItem : MonoBehaviour
    {
        private int _index;
        public int Index
        {
            set { _index = value; }
            get { return _index; }
        }

        private string _key;
        public string Key
        {
            set { _key = value; }
            get { return _key; }
        }

        private string _sprite;
        public string Sprite
        {
            set { _sprite = value; }
            get { return _sprite; }
        }

        public UnionManageItem(int index, string key,string spritString)
        {
            _index = index;
            _key = key;
            _sprite = spritString;
        }

        /// <summary>
        /// Returns a new copy of the template passed in; the caller names, fills, parents and
        /// activates it.
        /// </summary>
        public GameObject MakeItem(GameObject _go)
        {
            return Instantiate(_go);
        }

        /// <summary>
        /// Routes a click on go to onItem with the ID captured here, so each clone reports its own
        /// entry.
        /// </summary>
        public void InitItem(int index, GameObject go, OnItemInit onItem)
        {
            UITransEvent.Get(go).onClick = delegate()
            {
                onItem(index);
            };
        }
        public delegate void OnItemInit(int index);
    }

    #endregion

    #region Data
    /// <summary>
    /// Both lists are cleared at the start of each SetView call and then filled again.
    /// </summary>
    List<UnionManageItem> _itemsToal = new List<UnionManageItem>();
    List<UnionManageItem> _showItem = new List<UnionManageItem>();


    /// <summary>
    /// Permission IDs the current grade may see, in the order the grade table returns them;
    /// ShowPoPup checks clicks against this list.
    /// </summary>
    List<int> _showPermissionID = new List<int>();
    /// <summary>
    /// Every catalogue ID, refilled by AllPermissionID on each SetView.
    /// </summary>
    List<int> _allPermissionID = new List<int>(); 
    /// <summary>
    /// _grid and _item are serialized, but OnInit replaces both with the grid and template found
    /// through Trans.
    /// </summary>
    [SerializeField]
    private UITransform _grid;
    [SerializeField]
    private GameObject _item;
    #endregion

	#region controls

	public const string closeBtn = "mainBg/Top/CloseButton";
    public const string BackButton = "mainBg/Top/BackButton";
	public const string NameLabel = "mainBg/Top/NameLabel";

    /// <summary>
    /// The item path is the template that InitItem clones; warBtn is a fixed child of the grid.
    /// </summary>
    public const string grid = "mainBg/secondBg/grid";
    public const string item = "mainBg/secondBg/item";
    private const string warBtn = "mainBg/secondBg/grid/warBtn";
    private const string Label1 = "mainBg/secondBg/grid/warBtn/Label1";
	#endregion
	
	#region init
    protected override void OnInit()
    {
        this.Trans.Init(new string[]{
			closeBtn,BackButton,
			NameLabel,grid,item,warBtn,Label1
			});
        _grid = Trans[grid];
        _item = Trans[item].gameObject;
       
        
        InitEvent();
	}

	private void Start(){
		SetTitleName(NameLabel, "LMsetting");
        Trans[warBtn].sprite.spriteName = "LMJiJie";
        Trans[Label1].text = UIUtil.XLAT("MassWar", true, false);
	}

    #endregion

    #region function


    /// <summary>
    /// Entry point for filling the grid. The grade must lie between R1 and R5 inclusive; otherwise
    /// the grid is left empty after the clean-up.
    /// </summary>
    public void SetView(int grade)
    {
        _itemsToal.Clear();
        _showItem.Clear();
        _allPermissionID.Clear();
        // Only children whose names start with "item" (the clones made by InitItem) are removed,
        // so warBtn stays. Destroy takes effect at the end of the frame, so each clone is first
        // deactivated to vanish at once, and walking the transform while destroying stays valid.
        foreach (Transform child in _grid.transform)
        {
            if (child.name.StartsWith("item"))
            {
                child.gameObject.SetActive(false);
                Destroy(child.gameObject);
            }
        }
        if (grade <= (int)UnionRGrade.R5 && grade >= (int)UnionRGrade.R1)
        {
            ItemAdd();
            AllPermissionID();
            // Without the grade table the method stops here, with the catalogue rebuilt but no
            // entries shown.
            if (TableDataMgr.GetTable<UnionNormalGradeTable>() == null)
            {
                return;
            }
            _showPermissionID = TableDataMgr.GetTable<UnionNormalGradeTable>().GetLookPermissionDataById(grade);
            // The outer loop follows the table's order, so the grid shows entries in that order
            // rather than catalogue order. An ID with no catalogue entry adds nothing.
            for (int i = 0; i < _showPermissionID.Count; i++)
            {
                foreach (UnionManageItem _item in _itemsToal)
                {
                    if (_item.Index == _showPermissionID[i])
                    {
                        _showItem.Add(_item);
                    }
                }
            }
            InitItem();
        }
    }

    private void ItemAdd()
    {
        // The IDs here must match the cases in ShowPoPup for a click to open anything.
        _itemsToal.Add(new UnionManageItem(101, UIUtil.XLAT("Banner", true, false),"LMqizhi"));
        _itemsToal.Add(new UnionManageItem(102, UIUtil.XLAT("Name", true, false),"LMmingcheng"));
        _itemsToal.Add(new UnionManageItem(124, UIUtil.XLAT("Referred", true, false),"LMjiancheng"));
        _itemsToal.Add(new UnionManageItem(105, UIUtil.XLAT("Invite", true, false),"LMyaoqing"));
        _itemsToal.Add(new UnionManageItem(107, UIUtil.XLAT("Declaration", true, false),"LMxuanyan"));
        _itemsToal.Add(new UnionManageItem(108, UIUtil.XLAT("AmendmentUnionNotice", true, false),"LMxiugaigonggao"));
        _itemsToal.Add(new UnionManageItem(109, UIUtil.XLAT("Language", true, false),"LMyuyan"));
        _itemsToal.Add(new UnionManageItem(112, UIUtil.XLAT("Recruit", true, false),"LMzhaomu"));
        _itemsToal.Add(new UnionManageItem(117, UIUtil.XLAT("DropOut", true, false),"LMtuichu"));
        _itemsToal.Add(new UnionManageItem(103, UIUtil.XLAT("Title", true, false),"LMchengwei"));
        _itemsToal.Add(new UnionManageItem(125, UIUtil.XLAT("ModifyUnionState", true, false),"LMquanxiang"));
        _itemsToal.Add(new UnionManageItem(126, UIUtil.XLAT("DonationRanking", true, false), "LMjuanxian"));
        _itemsToal.Add(new UnionManageItem(106, UIUtil.XLAT("ApprovedMember", true, false),"LMjiaru"));
    }

    private void AllPermissionID()
    {
        for (int i = 0; i < _itemsToal.Count; i++)
        {
                _allPermissionID.Add(_itemsToal[i].Index);
       
        }
    }

    /// <summary>
    /// For each visible entry: clone the template and bind its click. Name it "item" plus the ID so
    /// the next SetView can find and remove it. Set its caption and sprite, parent it under the
    /// grid and show it.
    /// </summary>
    private void InitItem()
    {
        for (int i = 0; i < _showItem.Count; i++)
        {
            GameObject go = _showItem[i].MakeItem(_item);
            _showItem[i].InitItem(_showItem[i].Index, go, ShowPoPup);
            go.name = "item" + _showItem[i].Index;
            go.transform.Find("label").GetComponent<UILabel>().text = _showItem[i].Key;
            go.transform.GetComponent<UISprite>().spriteName = _showItem[i].Sprite;
            ComUtil.AttachIdentity(_grid.transform, go.transform);
            go.gameObject.SetActive(true);
        }

       
    }
    private void InitEvent()
    {
        Trans[closeBtn].onClick = new EventDelegate.Callback(base.OnCloseBtnClick);
        Trans[BackButton].onClick = new EventDelegate.Callback(base.OnBackBtnClick);
        // The war button sends ShowMassWnd whatever the grade.
        Trans[warBtn].onClick = delegate()
        {
            AppFacade.Instance.SendNotification("ShowMassWnd");
        };
    }


    public override void OnPreClose()
    {
        Broadcast(UIBase.PreClose);
    }

    /// <summary>
    /// Sends the notification tied to the clicked ID; for example, 105 opens the invite window. IDs
    /// outside the visible list show the "NoState" toast, and a visible ID with no case does
    /// nothing.
    /// </summary>
    private void ShowPoPup(int Index)
    {
        if (_showPermissionID.Contains(Index))
        {
            switch (Index)
            {
                case 101:
                    AppFacade.Instance.SendNotification("show_union_setflag_popup");
                    break;
                case 102:
                    AppFacade.Instance.SendNotification("show_union_setname_popup");
                    break;
                case 103:
                    AppFacade.Instance.SendNotification("show_union_setappellation_popup");
                    break;
                case 105:
                    AppFacade.Instance.SendNotification("show_unionmanageinvite_wnd");
                    break;
                case 107:
                    AppFacade.Instance.SendNotification("show_union_setdeclaration_popup");
                    break;
                case 108:
                    AppFacade.Instance.SendNotification("show_union_setannouncement_popup");
                    break;
                case 109:
                    AppFacade.Instance.SendNotification("show_union_setlanguage_popup");
                    break;
                case 112:
                    AppFacade.Instance.SendNotification("show_union_setcondition_popup");
                    break;
                case 117:
                    AppFacade.Instance.SendNotification("show_union_quit_popup");
                    break;
                case 124:
                    AppFacade.Instance.SendNotification("show_union_setshortname_popup");
                    break;
                case 125:
                    AppFacade.Instance.SendNotification("shoe_union_permisssion_wnd");
                    break;
                case 126:
                    AppFacade.Instance.SendNotification("show_union_donate_rank_window");
                    break;
                case 106:
                    AppFacade.Instance.SendNotification("show_union_approvemember_popup");
                    break;
            }

        }
        else Singleton<UIMgr>.Instance.Toast("NoState");
    }

    #endregion
}
