/*
 * Shows the selectable union languages by cloning a template item under a grid, marks the current
 * language with a checkmark, and sends a LANG union attribute change carrying the clicked item's
 * index. OnInit caches the grid and template, and SetView builds the list and the items before
 * marking the current one.
 */
using UnityEngine;
using System.Collections.Generic;
using SoltaTo.PB.Proto;

public class UnionSetLanguagePopup : UIPopup
{
    const string bg = "bg";
    const string titleLabel = "bg/titleLabel";                    //语言修改
    const string scrollVieBg = "bg/scrollVieBg";
    const string scrollView = "bg/scrollVieBg/scrollView";
    const string Grid = "bg/scrollVieBg/scrollView/Grid";
    const string item = "bg/scrollVieBg/scrollView/item";
    const string attentionLabel = "bg/attentionLabel";

    private UITransform _grid;
    private GameObject _item;

    public const string checkedLanguage = "checkedLanguage";
    private string _index;

    List<LanguageItem> _languageList = new List<LanguageItem>();
    List<GameObject> _itemList = new List<GameObject>();

    protected override void OnInit()
    {
        Trans.Init(new string[] { bg,titleLabel, scrollVieBg, Grid, item,scrollView,attentionLabel });
        _grid = Trans[Grid];
        _item = Trans[item].gameObject;
    }

    void Start()
    {
        Trans[titleLabel].text = UIUtil.XLAT("UpdateLanguage", true, false);
        Trans[attentionLabel].text = UIUtil.XLAT("ExchangeLanguage");
    }

    public void SetView(int currtLanguage)
    {
        SetLanguageList();
        SetItem();
        for (int i = 0; i < _itemList.Count;i++ )
        {
            if (_languageList[i].index == currtLanguage)
            {
                // Indexes _itemList by currtLanguage directly, which lines up because each
                // LanguageItem's index equals its list position; the checkmark is the child named
                // "Checkmark".
                _itemList[currtLanguage].transform.Find("Checkmark").gameObject.SetActive(true); 
            }
        }  
    }

    void SetLanguageList()
    {
        _languageList.Clear();
        _languageList.Add(new LanguageItem(0, UIUtil.XLAT("English")));
        _languageList.Add(new LanguageItem(1, UIUtil.XLAT("SimplifiedChinese")));
    }

    void SetItem()
    {
        // The count of 2 matches the two entries in SetLanguageList; adding a language means
        // changing both.
        for (int i = 0; i < 2;i++ )
        {
            GameObject itemGo = Instantiate(_item);
            itemGo.name = "item" + i;
            itemGo.transform.Find("Label").GetComponent<UILabel>().text = _languageList[i].languageType;
            // Each item's background sprite is the flag name UnionDataMgr returns for that
            // language index.
            itemGo.transform.GetComponent<UISprite>().spriteName = Singleton<UnionDataMgr>.Instance.GetFlagNameByLanType(i);
            ComUtil.AttachIdentity(_grid.transform, itemGo.transform);
            itemGo.SetActive(true);
            _itemList.Add(itemGo);
            // The loop index is the click payload, so the value sent equals the item's
            // LanguageItem index.
            UITransEvent.Get(itemGo).AddClickEx(SetCheckedLanguage, i);
        }
    }

    void SetCheckedLanguage(GameObject go,int data)
    {
        // The request goes out straight from the click, with no confirmation, and the popup is not
        // closed here.
        BaseProxy<UnionProxy>.Instance.SendUnionAttrModifyReq(UnionAttrType.LANG, data.ToString());
    }

    public override void OnPreClose()
    {
        this.Broadcast(PreClose);
    }

    class LanguageItem
    {
        public int index;
        public string languageType;

        public LanguageItem(int index, string languageType)
        {
            this.index = index;
            this.languageType = languageType;
        }
    }
}
