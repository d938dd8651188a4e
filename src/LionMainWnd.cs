/*
 * Full-screen lion window. It shows the current lion's name, level, experience bar, power and
 * model, and lets the player drag to rotate the model. The player can also pick a character-type
 * toggle to read its attributes, ask to switch character, spend free experience or open quick buy.
 * OnInit binds the nodes, places the model and wires the events. OnShow calls Refresh, which
 * repaints everything from LionDataCenter's current lion and then calls ChangeModelTexture and
 * RefreshCharacterRelated. The toggles and switchBtns dictionaries share 1-based keys taken from
 * child order, and activeIndex links those keys to the last digit of the lion's role id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.PB.Table;

public class LionMainWnd : UIFullScreen
{
    private const string closeBtn = "Top/CloseButton";
    private const string backBtn = "Top/BackButton";
    private const string titleSpr = "Top/NameLabel";
    private const string expProgress = "expProgress";
    private const string foreground = "expProgress/foreground";
    private const string powerLab = "power/powerLab";
    private const string LvArt = "expProgress/level/LvArt";
    private const string modelTexture = "modelArea/modelTexture";
    private const string progressLab = "expProgress/progressLab";
    private const string skillBtn = "skillBtn";
    private const string modelArea = "modelArea";
    private const string setNameBtn = "nameNode/setNameBtn";
    private const string nameLabel = "nameNode/nameLabel";
    private const string lvLab = "expProgress/level/lvLab";
    private const string modelLion = "sz_bg/Camera/bind/Lion";
    private const string modelCamera = "sz_bg/Camera";
    private const string freeDevBtn = "freeDevBtn";
    private const string typeGrid = "typeGrid";
    private const string typeDesc = "selectedDesc/typeDesc";
    private const string typeStateLabel = "selectedDesc/typeStateLabel";
    private const string lvDetailBtn = "lvDetailBtn";
    private const string switches = "switches";
    private static Color activeColor = Color.white;
    /// <summary>
    /// Toggles of types other than the active one get this half-brightness tint in
    /// RefreshCharacterRelated; the active toggle gets activeColor.
    /// </summary>
    private static Color deactiveColor = new Color(0.5f, 0.5f, 0.5f, 1f);
    private GameObject LionModel;
    private Animator ani;

    private float rotateSpeed = 1.0f;
    /// <summary>
    /// Stays 3 until RefreshCharacterRelated sets it from the lion's role id. Switch clicks compare
    /// against it so the current type is never requested again.
    /// </summary>
    private int activeIndex = 3;
    /// <summary>
    /// This rotation, together with oriPos and oriScale, is applied to the model by InitLionRPS.
    /// </summary>
    Quaternion oriRotate = Quaternion.Euler(8, -164, 0.88f);
    Vector3 oriPos = new Vector3(0.2f, 1.8f, 0);
    Vector3 oriScale = new Vector3(3, 3, 3);
    /// <summary>
    /// Refresh overwrites this with curLion.freeTimes. OnFreeExp uses a value above zero to choose
    /// the free request over quick buy.
    /// </summary>
    int freeCount = 10;
    /// <summary>
    /// last and cur track the toggle whose effect is shown. CheckBox uses them, and OnPreClose
    /// clears them.
    /// </summary>
    GameObject last;
    GameObject cur;
    Dictionary<int, Texture> textureDic = new Dictionary<int, Texture>();
    Dictionary<int, GameObject> toggles = new Dictionary<int, GameObject>();
    Dictionary<int, GameObject> switchBtns = new Dictionary<int, GameObject>();
    /// <summary>
    /// Item id handed to the use-item confirmation when the player switches character.
    /// </summary>
    int changeRolePropId = 1103075;//变身卡
    internal void RefreshCurrentRole(int character_id)
    {

    }


    protected override void OnInit()
    {
        Trans.Init(closeBtn, backBtn, titleSpr,
            expProgress, foreground, powerLab, LvArt, modelTexture,
            progressLab, skillBtn, modelArea,
            setNameBtn, nameLabel, lvLab, modelLion, modelCamera, freeDevBtn, 
            typeGrid, typeDesc, typeStateLabel, lvDetailBtn, switches);
        LionModel = transform.Find(modelLion).gameObject;
        // The model and all its children are moved to the "Model" layer. OnShow applies the layer
        // again on every show.
        NGUITools.SetChildLayer(LionModel.transform, LayerMask.NameToLayer("Model"));
        ani = LionModel.GetComponentInChildren<Animator>();
        InitEvent();
        InitLionRPS();
    }
    protected override void OnShow()
    {
        NGUITools.SetChildLayer(LionModel.transform, LayerMask.NameToLayer("Model"));
        Refresh();
    }

    public override void OnCreate()
    {
        PlayAni();
        PlaySound();
    }

    void PlaySound()
    {
        SingletonMB<AudioManager>.Instance.PlaySound(GameSoundEnum.LION_ROAR, null);
    }

    private void PlayAni()
    {
        if (ani != null)
        {
            ani.CrossFade("Raor", -1);
        }
    }

    private void InitLionRPS()
    {
        Trans[modelLion].transform.localPosition = oriPos;
        Trans[modelLion].transform.localRotation = oriRotate;
        Trans[modelLion].transform.localScale = oriScale;
    }

    private void Start()
    {
        SetTitleName(titleSpr, "Lion");
        Trans[lvLab].text = UIUtil.GetBoldBBCodeString("LEVEL");
        Trans[skillBtn].text = UIUtil.XLAT("LionSkill", true, true);
    }

    private void InitEvent()
    {
        UITransContainer container = Trans;
        container[closeBtn].onClick = base.OnCloseBtnClick;
        container[backBtn].onClick = base.OnBackBtnClick;
        container[setNameBtn].onClick = () =>
        {
            AppFacade.Instance.SendNotification("ShowLionChangeName");
        };
        container[skillBtn].onClick = () =>
        {
            AppFacade.Instance.SendNotification("ShowLionSkill");
        };
        // Dragging over modelArea rotates the model through OnDragEvent.
        UIEventListener.Get(container[modelArea].gameObject).onDrag = OnDragEvent;
        Transform typeTran = Trans[typeGrid].transform;
        // Toggles are keyed from 1 in child order. Each one starts with its effect hidden and gets
        // the sprite "SZ_TX0" plus its key, so key 2 uses "SZ_TX02". tempIndex keeps the key for
        // the click callback.
        for (int i = 0; i < typeTran.childCount; i++)
        {
            toggles[i + 1] = typeTran.GetChild(i).gameObject;
            var tempIndex = i + 1;
            UITransEvent.Get(toggles[tempIndex]).AddClickEx(OnCLickEX, tempIndex);
            SimulateDeActive(toggles[tempIndex], false);
            toggles[tempIndex].GetComponent<UISprite>().spriteName = "SZ_TX0" + tempIndex;
        }
        // 切换角色
        typeTran = Trans[switches].transform;
        // Switch buttons use the same 1-based keys, so switchBtns[k] and toggles[k] stand for the
        // same character type.
        for (int i = 0; i < typeTran.childCount; i++)
        {
            switchBtns[i + 1] = typeTran.GetChild(i).gameObject;
            UITransEvent.Get(switchBtns[i + 1]).AddClickEx(OnSwitchCLickEX, i + 1);
        }

        container[freeDevBtn].onClick = OnFreeExp;
        container[lvDetailBtn].onClick = OnLvDetailBtn;
    }

    private void OnSwitchCLickEX(GameObject go, int para)
    {
        if (activeIndex == para)
	    {
            return;
	    }
        // Builds the target config id the same way as elsewhere: para 2 gives 202.
        int targetRoleCfg = Int32.Parse("20" + para);
        // Opens the use-item confirmation with the change-role card. The callback it passes sends
        // the change-role request for targetRoleCfg.
        AppFacade.Instance.SendNotification<int, System.Action>("use_item_sub_ensure", changeRolePropId, () => {
            BaseProxy<LionProxy>.Instance.SendLionChangeRoleReq(targetRoleCfg);
        });
        LionCharacterPB lionCfg = GetLionCharacterById(targetRoleCfg);
        string desc = UIUtil.XLAT("CharacterChangeDesc");
        // If the localized text has no {0} placeholder, the character name is appended after a
        // colon; otherwise the name is substituted into the placeholder.
        if (!desc.Contains("{0}"))
	    {
            desc = desc + ":" + UIUtil.XLAT(lionCfg.Name);
        }else
	    {
	        desc = string.Format(desc, UIUtil.XLAT(lionCfg.Name));
        }
        // Replaces the description on the confirmation popup that was just requested.
        BaseMediator<UseItemSubEnsureMediator, UseItemSubEnsurePopup>.Instance.ResetDesc(desc);
    }

    private void OnLvDetailBtn()
    {
        Singleton<UIMgr>.Instance.PushUI<LionLvPlusPopup>("Prefabs/UI/Panel/Lion/LionLvPlus Popup", UIMgr.Layer.UI);
    }

    void OnFreeExp()
    {
        // With free uses left, sends the free-experience request and greys the button; Refresh
        // un-greys it. With none left, opens quick buy seeded with the lion's level, exp and
        // MaxExp.
        if (freeCount > 0)
        {
            BaseProxy<LionProxy>.Instance.SendUseFreeExpReq();
            UIUtil.SetBtnGray(Trans[freeDevBtn], true);
        }
        else
        {
            var lion = Singleton<LionDataCenter>.Instance.GetCurLion();
            if (lion == null)
            {
                Debuger.LogError("OnFreeExp curLion is null!");
                return;
            }
            var qb = new QuickBuyMsgBody(QuickBuyUseSubType.lion, true);
            qb.lvlUpVO.Init(lion.level, lion.exp, lion.MaxExp);
            AppFacade.Instance.SendNotification<QuickBuyMsgBody>("open_quickbuyuse_window", qb);
        }
    }

    void OnCLickEX(GameObject go, int data)
    {
        // Highlights the clicked toggle first, then shows that type's information.
        CheckBox(go);
        OnSwitchSelectCharacter(data);
    }

    public LionCharacterPB GetLionCharacterById(int id)
    {
        return TableDataMgr.GetTable<LionCharacterTable>().GetData(id);
    }


    /// <summary>
    /// Index 3 gives config 203. The tip reads green "Button28" text when the index is the active
    /// one and red "NotActivation" otherwise. Attribute rows that are missing from the attribute
    /// table, or are Power or LionPower, are skipped. Each remaining row is appended after a space,
    /// and the leading space is trimmed at the end.
    /// </summary>
    private void OnSwitchSelectCharacter(int index)
    {
        //选择当前的，显示角色信息
        UITransContainer container = Trans;
        int character_id = Int32.Parse("20" + index);
        LionCharacterPB lionInfo = GetLionCharacterById(character_id);
        string tip = index == activeIndex ? string.Format("[30d78b]({0})[-]", UIUtil.XLAT("Button28")) : string.Format("[d25555]({0})[-]", UIUtil.XLAT("NotActivation"));
        container[typeStateLabel].text = string.Format("[b]{0} {1}[-]", UIUtil.XLAT(lionInfo.Name), tip);

        List<AddAttributeField> list = lionInfo.Attribute.Attributes;
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        for (int i = 0; i < list.Count; i++)
        {
            AttributePB attr = TableDataMgr.GetTable<AttributeTable>().GetDataByIndex(list[i].Name);
            if (attr == null || attr.Index == "Power" || attr.Index == "LionPower")
            {
                continue;
            }
            string valueString = UIUtil.GetAttrString(attr.Index, list[i].Value);
            string str = "[f5f0b7]" + UIUtil.XLAT(attr.Name) + "[-] [30d78b]+" + valueString + "[-]";
            sb.Append(" " + str);
        }
        container[typeDesc].text = sb.ToString().TrimStart();

    }

    void OnDragEvent(GameObject go, Vector2 delta)
    {
        // Only horizontal drag is used: with rotateSpeed 1, a drag of -10 on x turns the model +10
        // degrees around the up axis.
        Trans[modelLion].transform.Rotate(Vector3.up, -delta.x / rotateSpeed);
    }

    public override void OnPreClose()
    {
        Broadcast(PreClose);
        // Clearing these makes the next CheckBox call start as a first selection.
        last = null;
        cur = null;
    }

    public void Refresh()
    {
        //刷新幻欧基本数据
        LionData curLion = Singleton<LionDataCenter>.Instance.GetCurLion();
        if (curLion == null)
        {
            return;
        }
        UITransContainer container = Trans;
        container[nameLabel].text = UIUtil.GetBoldBBCodeString(curLion.name);
        container[LvArt].text = curLion.level.ToString();
        container[expProgress].label.text = string.Format("{0}/{1}", curLion.exp, curLion.MaxExp);
        // The fill ratio is exp over MaxExp, so 50 out of 200 gives 0.25.
        container[expProgress].slider.value = (curLion.exp * 1.0f) / curLion.MaxExp;
        container[powerLab].text = DataUtil.NumberFormat(curLion.Power);
        ChangeModelTexture();
        RefreshCharacterRelated();
        // Un-greys the free button that OnFreeExp greyed after a request.
        UIUtil.SetBtnGray(Trans[freeDevBtn], false);
        freeCount = curLion.freeTimes;
        // Produces text such as "Free 3/10" followed by a newline and "Experience", using the
        // localized words.
        Trans[freeDevBtn].text = UIUtil.XLAT("Free", true, true) + " " + freeCount + "/10\n" + UIUtil.XLAT("Experience", true, true);
    }

    // 刷新角色变身相关信息
    private void RefreshCharacterRelated()
    {
        // Every toggle and switch button is reset first, so only the current type ends up marked.
        foreach (var item in toggles)
        {
            SimulateDeActive(item.Value, false);
            item.Value.GetComponent<UISprite>().color = deactiveColor;
        }
        
        // switches
        foreach (var item in switchBtns)
        {
            UIUtil.SetUIColor<UISprite>(item.Value, Color.white);
            item.Value.transform.GetComponentInChildren<UILabel>().text = UIUtil.XLAT("Switch", true, true);
            item.Value.transform.GetComponent<BoxCollider>().enabled = true;
        } 
        LionData curLion = Singleton<LionDataCenter>.Instance.GetCurLion();
        if (curLion == null)
	    {
            return;
	    }
        // A roleCfgId of 204 gives activeIndex 4. Without a toggle for that key, everything stays
        // in the reset state.
        activeIndex = curLion.roleCfgId % 10;
        if (!toggles.ContainsKey(activeIndex))
	    {
            return;
	    }
        // Selects the active type as a click would, which also fills the type description.
        OnCLickEX(toggles[activeIndex].gameObject, activeIndex);
        toggles[activeIndex].GetComponent<UISprite>().color = activeColor;
        // The current type's switch button is labelled Current, tinted black and has its collider
        // disabled so it cannot be clicked. The loop above re-enables all the other buttons.
        switchBtns[activeIndex].GetComponentInChildren<UILabel>().text = UIUtil.XLAT("Current", true, true);
        UIUtil.SetUIColor<UISprite>(switchBtns[activeIndex], Color.black);
        switchBtns[activeIndex].GetComponent<BoxCollider>().enabled = false;
    }

    
    /// <summary>
    /// On the first call last is null, so the effect on the same object is turned off and then on
    /// again. After that, the previous toggle's effect is turned off before the new one is turned
    /// on, so clicking the same toggle twice leaves its effect showing.
    /// </summary>
    private void CheckBox(GameObject obj)
    {
        if (last == null)
        {
            last = obj;
        }
        cur = obj;
        SimulateDeActive(last, false);
        SimulateDeActive(cur, true);
        last = cur;

    }
    private void SimulateDeActive(GameObject obj, bool active = true)
    {
        // Only the "effectBind" child is shown or hidden; objects without that child are left
        // unchanged.
        Transform child = obj.transform.Find("effectBind");
        if (child)
        {
            child.gameObject.SetActive(active);
        }
    }

    public void ChangeModelTexture()
    {
        LionData curLion = Singleton<LionDataCenter>.Instance.GetCurLion();
        if (curLion == null)
        {
            return;
        }
        LionCharacterPB lionCharacterPB = curLion.GetEvilTypeByCalc();
        if (lionCharacterPB == null)
        {
            return;
        }
        if (LionModel == null)
        {
            return;
        }
        // Inactive children are included. Each renderer with at least one shared material takes
        // its main texture from LionDataCenter.textureDic, keyed by the character row ID. If the
        // dictionary has no entry for that ID, the texture stays as it is.
        SkinnedMeshRenderer[] skins = LionModel.GetComponentsInChildren<SkinnedMeshRenderer>(true);
        for (int j = 0; j < skins.Length; j++)
        {
            Material[] materials = skins[j].sharedMaterials;
            if (materials.Length > 0)
            {
                int texturePath = lionCharacterPB.ID;
                if (Singleton<LionDataCenter>.Instance.textureDic.ContainsKey(texturePath))
                {
                    skins[j].material.mainTexture = Singleton<LionDataCenter>.Instance.textureDic[texturePath];
                }

            }
        }
    }
}
