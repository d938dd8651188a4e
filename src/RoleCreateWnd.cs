/*
 * Role creation screen: a horizontal carousel of portrait icons, a large preview texture, and a
 * name field with random and confirm buttons. Start builds one grid item per PlayerImageTable row
 * and fills a random name; Update rescales items by distance from the panel centre every frame.
 * The arrow buttons step a 1-based portrait index with wraparound and spring the scroll view,
 * while finishing a drag re-syncs position and index from the centred item. Confirm broadcasts the
 * input text and the current index for the mediator.
 */
using UnityEngine;
using SoltaTo.PB.Table;
using System.Collections.Generic;

public class RoleCreateWnd : UIFullScreen
{
    public const string scroll_view = "containerIcon/containerSV/scrollview";
    public const string grid = "containerIcon/containerSV/scrollview/grid";
    public const string left_btn = "containerIcon/leftBtn";
    public const string right_btn = "containerIcon/rightBtn";
    public const string lord_tex = "containerIcon/lordTex";
    public const string item_path = "containerIcon/containerSV/scrollview/item";
    public const string input = "containerName/input";
    public const string random_btn = "containerName/randomBtn";
    public const string confirm_btn = "containerName/confirmBtn";
    public const string confirm_lbl = "containerName/confirmBtn/lbl";
    public const string title_lbl = "containerIcon/titleLbl";
    public const string tip_lbl = "containerName/tipLbl";
    /// <summary>
    /// Scale at the panel centre is cMaxScale, falling to cMinScale 250 units away.
    /// </summary>
    private const float cMinScale = 0.2f;
    private const float cMaxScale = 0.6f;
    /// <summary>
    /// Distance the scroll view moves per arrow click.
    /// </summary>
    private const float cItemOffset = 180;
    private int mItemCount;
    /// <summary>
    /// 1-based portrait index, also sent as the icon ID on confirm.
    /// </summary>
    private int mCurIndex;
    /// <summary>
    /// Target position for SpringPanel; kept in step with the spring target after drags.
    /// </summary>
    private Vector3 mCurPos;
    private SpringPanel mSpringPanel;
    private UICenterOnChild mCenterOnChild;
    private UIWrapContent mWraper;

    // Message
    public const string msg_confirm = "msg_confirm";

	protected override void OnInit()
    {
        Trans.Init(new string[] { });

        mItemCount = GetDataCount();
        mSpringPanel = ComUtil.GetSafeComponent<SpringPanel>(Trans[scroll_view].gameObject);
        mCenterOnChild = ComUtil.GetSafeComponent<UICenterOnChild>(Trans[grid].gameObject);
        mWraper = ComUtil.GetSafeComponent<UIWrapContent>(Trans[grid].gameObject);

        InitEvent();
    }

    private void InitEvent()
    {
        Trans[left_btn].onClick = OnLeftBtnClick;
        Trans[right_btn].onClick = OnRightBtnClick;
        Trans[random_btn].onClick = delegate() 
        {
            RandomName();
        };
        Trans[confirm_btn].onClick = delegate() 
        {
            // Sends the raw input text; validation happens in the mediator through RoleCreateMgr.
            Broadcast(msg_confirm, Trans[input].input.value, mCurIndex);
        };
        mCenterOnChild.onCenter = OnDragFinished;
        mWraper.onInitializeItem = OnRefreshItem;
    }

    private void RandomName()
    {
        RoleCreateMgr Mgr = Singleton<RoleCreateMgr>.Instance;
        string FirstName = Mgr.RandomFirstName();
        // The limit uses the translated first name's length, since that is the text actually
        // shown.
        string LastName = Mgr.RandomLastNameLimit(UIUtil.XLAT(FirstName).Length);
        RefreshName(UIUtil.XLAT(FirstName) + '·' + UIUtil.XLAT(LastName));
    }

    private void RefreshName(string Name)
    {
        Trans[input].input.value = Name;
    }

    /// <summary>
    /// Strength passed to SpringPanel.Begin for arrow-button moves.
    /// </summary>
    private float cStrength = 8f;
    private void Update()
    {
        // Corners are turned into grid-local space so they compare directly with child
        // localPosition.
        Vector3[] MaskCorners = Trans[scroll_view].panel.worldCorners;
        Transform GridTrans = Trans[grid].transform;
        for(int i = 0; i < 4; ++i)
        {
            Vector3 Corner = MaskCorners[i];
            Corner = GridTrans.InverseTransformPoint(Corner);
            MaskCorners[i] = Corner;
        }

        Vector3 Center = Vector3.Lerp(MaskCorners[0], MaskCorners[2], 0.5f);
        for(int i = 0, max = GridTrans.childCount; i < max; ++i)
        {
            Transform Child = GridTrans.GetChild(i).transform;
            float Dist = Child.localPosition.x - Center.x;
            Dist = Mathf.Abs(Dist);
            // Linear falloff of 0.0016 per unit; e.g. distance 180 gives 0.6 - 0.288 = 0.312, and
            // it is not clamped, so 300 gives 0.12.
            float Scale = (-1 * ((cMaxScale - cMinScale) / 250f)) * Dist + cMaxScale;
            float CurScale = Child.localScale.x;
            // Skips writing scale when it is already within 0.001.
            if(Mathf.Abs(CurScale - Scale) < 0.001f)
            {
                continue;
            }

            Child.localScale = Vector3.one * Scale;
        }
    }

    private int GetDataCount()
    {
        return TableDataMgr.GetTable<PlayerImageTable>().GetAllData().Count;
    }

    private void OnLeftBtnClick()
    {
        mCurPos.x += cItemOffset;
        --mCurIndex;
        // When the decrement reaches 0 it wraps to the last portrait, mItemCount.
        mCurIndex = 0 == mCurIndex ? mItemCount : mCurIndex;
        SetHighLightState(mCurIndex);
        RefreshLordTex();
        SpringPanel.Begin(Trans[scroll_view].gameObject, mCurPos, cStrength);
    }

    private void OnRightBtnClick()
    {
        mCurPos.x -= cItemOffset;
        ++mCurIndex;
        // Stepping past mItemCount wraps back to 1.
        mCurIndex = mItemCount + 1 == mCurIndex ? 1 : mCurIndex;
        SetHighLightState(mCurIndex);
        RefreshLordTex();
        SpringPanel.Begin(Trans[scroll_view].gameObject, mCurPos, cStrength);
    }

    private void SetGOHighLightState(Transform Trans, bool State)
    {
         Transform HighLight = Trans.Find("hightLight");
         if(null == HighLight)
         {
             Debuger.LogError("RoleCreateWnd SetGOHighLightState No Find High Light GO");
             return;
         }
         HighLight.gameObject.SetActive(State);
    }

    private void OnDragFinished(GameObject GO)
    {
        // Taking the spring target keeps later arrow steps relative to where the drag left the
        // panel.
        mCurPos = mSpringPanel.target;

        DisableAllHighLight();
        SetGOHighLightState(GO.transform, true);

        string Icon = string.Empty;
        UISprite Sprite = GO.GetComponent<UISprite>();
        if(null != Sprite)
        {
            Icon = Sprite.spriteName;
        }
        else
        {
            Debuger.LogError("RoleCreateWnd OnDragFinished() No Find Component UISprite");
        }

        // The icon name picks the table row; an empty name results when the item has no UISprite.
        PlayerImagePB Data = TableDataMgr.GetTable<PlayerImageTable>().GetDataByImageName(Icon);
        Singleton<ResourceMgr>.Instance.LoadAsync<Texture>("Textures/PlayerAllImage/" + Data.Resouce, delegate(AssetResource AssetRes) 
        {
            if(null != AssetRes && null != AssetRes.resObj)
            {
                Texture Tex = AssetRes.resObj as Texture;
                Trans[lord_tex].texture.mainTexture = Tex;
                // The index only changes after the texture loads, so a failed load keeps the
                // previous selection.
                mCurIndex = Data.ID;
            }
            else
            {
                Debuger.LogError("RoleCreateWnd OnDragFinished() No Find Texture {0}", Data.Resouce);
            }
        }, LoadType.Resources);
    }

    private void OnRefreshItem(GameObject GO, int WrapIndex, int RealIndex)
    {
        UISprite Sprite = ComUtil.GetSafeComponent<UISprite>(GO);
        // Wraps RealIndex into 0 to mItemCount-1; e.g. -1 with 5 items gives -1 % 5 = -1, then 4.
        int Index = (RealIndex % mItemCount);
        while(Index < 0)
        {
            Index += mItemCount;
        }
        // The sprite number is padded to two digits, so index 2 gives "lingzhu03" and index 9
        // "lingzhu10".
        Sprite.spriteName = "lingzhu" + (Index + 1).ToString("00");
    }

    private void DisableAllHighLight()
    {
        Transform GridTrans = Trans[grid].transform;
        for(int i = 0, max = GridTrans.childCount; i < max; ++i)
        {
            Transform Child = GridTrans.GetChild(i);
            SetGOHighLightState(Child, false);
        }
    }

    private void SetHighLightState(int Index)
    {
        DisableAllHighLight();

        Transform GridTrans = Trans[grid].transform;
        // Index is 1-based; out of range logs an error and leaves every highlight off, since they
        // were cleared above.
        if(Index < 1 || Index > GridTrans.childCount)
        {
            Debuger.LogError("RoleCreateWnd SetHighLightState() Index Too Great {0}", Index);
            return;
        }

        Transform Child = GridTrans.GetChild(Index - 1);
        SetGOHighLightState(Child, true);
    }

    private void RefreshLordTex()
    {
        string Path = GetTexPath();
        Singleton<ResourceMgr>.Instance.LoadAsync<Texture>(Path, delegate(AssetResource AssetRes)
        {
            if(null != AssetRes && null != AssetRes.resObj)
            {
                Texture Tex = AssetRes.resObj as Texture;
                Trans[lord_tex].texture.mainTexture = Tex;
            }
            else
            {
                Debuger.LogError("RoleCreateWnd OnDragFinished() No Find Texture {0}", Path);
            }
        }, LoadType.Resources);
    }

    private string GetTexPath()
    {
        // e.g. mCurIndex 3 gives "Textures/PlayerAllImage/JS_LingZhu03"; drag selection loads by
        // the row's Resouce field instead.
        return string.Format("Textures/PlayerAllImage/{0}{1}", "JS_LingZhu", mCurIndex.ToString("00"));
    }

    private void Start()
    {
        InitView();
    }

    private void InitView()
    {
        Trans[confirm_lbl].text = UIUtil.XLAT("Confirm", true, true);
        Trans[title_lbl].text = UIUtil.XLAT("CreateRole", true, true);
        Trans[tip_lbl].text = UIUtil.XLAT("LordName_Desc01");
        InitInputColor();
        // A random name is filled before the player types anything.
        RandomName();
        CreateItems();
    }

    private void InitInputColor()
    {
        UIInput Input = Trans[input].input;
        Input.defaultColor = ConstColor.LightYellow;
        Input.activeTextColor = ConstColor.LightYellow;
    }

    private void CreateItems()
    {
        List<PlayerImagePB> ImageDataList = TableDataMgr.GetTable<PlayerImageTable>().GetAllData();
        if(null == ImageDataList || 0 == ImageDataList.Count)
        {
            Debuger.LogError("RoleCreateWnd CreateItems() Get All Data Error");
            return;
        }

        for(int i = 0, max = ImageDataList.Count; i < max; ++i)
        {
            // Clones the template item for each row, parents it under the grid and starts it at
            // minimum scale before Update rescales it.
            GameObject Item = GameObject.Instantiate(Trans[item_path].gameObject);
            Item.SetActive(true);
            ComUtil.AttachIdentity(Trans[grid].transform, Item.transform);
            UISprite SpriteUI = ComUtil.GetSafeComponent<UISprite>(Item);
            SpriteUI.spriteName = ImageDataList[i].Icon;
            Item.transform.localScale = Vector3.one * cMinScale;
        }

        // Lays out the new children so Update and the wrap content see their final positions.
        Trans[grid].grid.Reposition();
    }

    public override void OnPreClose()
    {
        // Broadcasts PreClose to listeners before the window closes.
        Broadcast(PreClose);
    }
}
