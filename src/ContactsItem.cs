/*
 * A recycled row of a looping contacts list: Init takes an index, reads that contact from the
 * shared data holder, shows its name and loads its icon asynchronously, while the select box
 * writes its toggle state back to the holder under the same index.
 */
using UnityEngine;

public class ContactsItem : LoopItem
{
    public const string SelectBox = "selectBox";
    public const string Icon = "icon";
    public const string IconTexture = "iconTexture";
    public const string nameLabel = "nameLabel";

    public ContactsItem()
    {
    }

    public bool BeSelected { get; set; }

    private static LoopDataHolder<ContactsVO> dataHolder { get { return ContactsMediator.Instance.Ldh; } }

    protected override void OnEnable()
    {
        BeSelected = false;
    }

    protected override void OnInit()
    {
        base.OnInit();

        Trans.Init(SelectBox, Icon, IconTexture, nameLabel);
        InitEvent();
    }

    void InitEvent()
    {
        Trans.Root.onClick = OnItemClick;
        Trans[SelectBox].onClick = OnSelectBtnClick;
    }

    void OnSelectBtnClick()
    {
        // Selection is kept in the data holder by index, not on the row, so it stays tied to the
        // contact rather than to this row object.
        dataHolder.SetSelected(Index, Trans[SelectBox].toggle.value);
    }

    void OnItemClick()
    {
        Debuger.Log("点击了item--->" + Index);
    }

    public override void Init(int index)
    {
        _index = index;
        _size = Vector2.zero;

        var vo = dataHolder.GetDataByIndex(index);
        Trans[nameLabel].text = vo.name;

        Singleton<ResourceMgr>.Instance.LoadAsync(vo.IconUrl, LoadResComplete, LoadType.Resources);

        UpdateBaseWidget();
    }

    void LoadResComplete(AssetResource asset)
    {
        if (asset == null || asset.resObj == null)
        {
            // On failure the texture is left as it was.
            Debuger.LogError("资源加载失败。" + (asset != null ? asset.path : string.Empty));
            return;
        }

        Trans[IconTexture].texture.mainTexture = asset.resObj as Texture2D;
    }
}
