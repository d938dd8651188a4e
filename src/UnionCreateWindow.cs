/*
 * Full-screen form for creating a union, with inputs for the full name, the short name and the
 * announcement. Every edit, submit or loss of focus in these inputs broadcasts an event with the
 * field's current text. A listener validates the text and answers through UpdateNameView,
 * UpdateShortNameView and UpdateCreateBtn. The create button starts disabled in Start and stays
 * that way until the listener enables it. Pressing it broadcasts commit with the announcement
 * text.
 */
using UnityEngine;
using SoltaTo.PB.Table;

public class UnionCreateWindow:UIFullScreen
{
    private const string NameLabel = "bgSpr/Top/NameLabel";
    private const string closeButton = "bgSpr/Top/CloseButton";
    private const string BackButton = "bgSpr/Top/BackButton";
    private const string nameInput = "bgSpr/nameLbl/nameInput";
    private const string nameLbl = "bgSpr/nameLbl";
    private const string createLbl = "bgSpr/createBtn/createLbl";
    private const string shortNameLbl = "bgSpr/shortNameLbl";
    private const string announceLbl = "bgSpr/announce/nameLbl";
    private const string shortNameInput = "bgSpr/shortNameLbl/shortNameInput";
    private const string announceInput = "bgSpr/announce/announceInput";
    private const string createBtn = "bgSpr/createBtn";
    private const string consumeGoldLbl = "bgSpr/createBtn/consumeGoldSpr/consumeGoldLbl";	
    /// <summary>
    /// Event names broadcast to the listener; each carries the related input's current text.
    /// </summary>
    public const string full_name_change = "full_name_change";
    public const string full_name_call_back = "full_name_call_back";
    public const string abbr_change = "abbr_change";
    public const string abbr_call_back = "abbr_call_back";
    public const string announcement_change = "announcement_change";
    public const string commit = "commit";

    protected override void OnInit()
    {
        Trans.Init(nameInput, shortNameInput, announceInput, createBtn, consumeGoldLbl, closeButton, BackButton,
            NameLabel, createLbl, shortNameLbl,nameLbl,announceLbl);
        SetTitleName(NameLabel, "BuildGuild");
        Trans[closeButton].onClick = OnCloseBtnClick;
        Trans[BackButton].onClick = OnBackBtnClick;
        Trans[nameInput].inputOnChange = OnInputFullNameChange;
        Trans[nameInput].inputOnSubmit = OnInputFullNameCallBack;
        Trans[shortNameInput].inputOnChange = OnInputAbbrChange;
        Trans[shortNameInput].inputOnSubmit = OnInputAbbrCallBack;
        Trans[announceInput].inputOnChange = OnInputAnnounceChange;
        Trans[createBtn].onClick = OnCommit;
        // onSelect with false means the field lost focus; this is treated like a submit, so the
        // name is still reported when the user leaves the field without pressing Enter.
        UIEventListener.Get(Trans[nameInput].gameObject).onSelect = OnInputFullNameOutfocus;
        UIEventListener.Get(Trans[shortNameInput].gameObject).onSelect = OnInputAbbrOutfocus;
    }

    void Start()
    {
        // Prefixes the creation cost with X, e.g. a cost of 500 shows X500.
        Trans[consumeGoldLbl].text = string.Format("X{0}", BaseProxy<UnionProxy>.Instance.GetCurConsumeGold().ToString());
        Trans[nameInput].input.defaultText = UIUtil.XLAT("LetterComposition");
        Trans[shortNameInput].input.defaultText = UIUtil.XLAT("DigitalComposition");
        Trans[announceInput].input.defaultText = UIUtil.XLAT("EnterManifesto");
        Trans[nameLbl].text = UIUtil.XLAT("AllianceName",true,true);
        Trans[shortNameLbl].text = UIUtil.XLAT("AllianceShortName",true,true);
        Trans[createLbl].text = UIUtil.XLAT("BuildGuild", true, true);
        Trans[announceLbl].text = UIUtil.XLAT("Declaration", true, true);
        // The create button stays disabled until the listener calls UpdateCreateBtn(true).
        UpdateCreateBtn(false);
    }

    protected void OnInputFullNameChange()
    {
        Broadcast(full_name_change, Trans[nameInput].input.value);
    }

    protected void OnInputFullNameCallBack()
    {
        Broadcast(full_name_call_back, Trans[nameInput].input.value);
    }
    /// <summary>
    /// Only focus loss (status false) reports the value; gaining focus does nothing.
    /// </summary>
    protected void OnInputFullNameOutfocus(GameObject obj, bool status)
    {
        if (!status)
        {
            Broadcast(full_name_call_back, Trans[nameInput].input.value);
        }
    }

    protected void OnInputAbbrChange()
    {
        Broadcast(abbr_change, Trans[shortNameInput].input.value);
    }

    protected void OnInputAbbrCallBack()
    {
        Broadcast(abbr_call_back, Trans[shortNameInput].input.value);
    }
    /// <summary>
    /// Same focus-loss rule as for the full name, for the short name.
    /// </summary>
    protected void OnInputAbbrOutfocus(GameObject obj, bool status)
    {
        if (!status)
        {
            Broadcast(abbr_call_back, Trans[shortNameInput].input.value);
        }
    }

    protected void OnInputAnnounceChange()
    {
        Broadcast(announcement_change, Trans[announceInput].input.value);
    }

    /// <summary>
    /// Carries only the announcement; the name and short name reach the listener through their own
    /// events.
    /// </summary>
    protected void OnCommit()
    {
        Broadcast(commit, Trans[announceInput].input.value);
    }



    /// <summary>
    /// Lets the listener write back a corrected name into the input.
    /// </summary>
    public void UpdateNameView(string strName)
    {
        Trans[nameInput].input.value = strName;
    }

    public void UpdateShortNameView(string strShortName)
    {
        Trans[shortNameInput].input.value = strShortName;
    }

    /// <summary>
    /// Sets both the button state, for its look, and the box collider, so a disabled button also
    /// stops taking clicks.
    /// </summary>
    public void UpdateCreateBtn(bool bState)
    {
       if (bState)
        {
            Trans[createBtn].button.state = UIButtonColor.State.Normal;
            Trans[createBtn].boxcollider.enabled = true;
        }
        else
        {
            Trans[createBtn].button.state = UIButtonColor.State.Disabled;
            Trans[createBtn].boxcollider.enabled = false;
        }
    }

    public override void OnPreClose()
    {
        base.OnPreClose();
        Broadcast(PreClose);
    }
}
