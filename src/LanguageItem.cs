/*
 * Shows one selectable language entry. UpdateView loads the LanguageTypeTable row for an index,
 * shows its name and flag, and marks and disables the entry whose index equals the active
 * LocalizationMgr.Type. While enabled, every entry listens for the global "update_language_item"
 * event so all entries can refresh their marks together. Clicking asks for confirmation, then
 * stores the index as using_language, switches the localization type and sends "BackToCity".
 */
using UnityEngine;


public class LanguageItem : UIBase
{
    public const string languageLbl = "languageLbl";
    public const string languageSpr = "languageSpr";
    public const string languageKuangSpr = "languageKuangSpr";

    private SoltaTo.PB.Table.LanguageTypePB language;

    /// <summary>
    /// It is -1 until UpdateView runs, so before then it matches no table index.
    /// </summary>
    private int languageIndex = -1;

    public LanguageItem()
    {
    }

    protected override void OnEnable()
    {

        // The listener is added here and removed in OnDisable, so a hidden entry does not react
        // and the handler is never registered twice.
        Singleton<GlobalEventMgr>.Instance.AddListener("update_language_item", UpdateBtn);
    }

    protected override void OnDisable()
    {

        Singleton<GlobalEventMgr>.Instance.RemoveListener("update_language_item", UpdateBtn);
    }

    protected override void OnInit()
    {
        Trans.Init(languageLbl, languageSpr, languageKuangSpr);

        UITransEvent.Get(gameObject).onClick = OnItemBtn;
    }

    public void UpdateView(int index)
    {
        languageIndex = index;

        language = SoltaTo.PB.Table.TableDataMgr.GetTable<SoltaTo.PB.Table.LanguageTypeTable>().GetData(languageIndex);
        // A missing table row is replaced by an empty entry with ID 0, so UpdateBtn and the
        // confirm dialog never read a null language.
        if (language == null)
        {
            language = new SoltaTo.PB.Table.LanguageTypePB();
            language.ID = 0;
            language.Name = string.Empty;
            language.NationalFlag = string.Empty;
        }
        UpdateBtn();
    }


    void OnItemBtn()
    {
        Singleton<UIMgr>.Instance.MsgBox(string.Format(UIUtil.XLAT("SwitchLanguageCaveat"), language.Name), UIUtil.XLAT("Prompt"), MB.COMMON, string.Empty, string.Empty).OnConfirm(delegate()
        {
            Singleton<SetDataMgr>.Instance.systemSetInfo.using_language = languageIndex;
            // A value of 100 is still stored in using_language, but LocalizationMgr.Type is left
            // unchanged for it.
            if(Singleton<SetDataMgr>.Instance.systemSetInfo.using_language != 100)
            {
                LocalizationMgr.Type = (LanguageType)Singleton<SetDataMgr>.Instance.systemSetInfo.using_language;
            }
            AppFacade.Instance.SendNotification("BackToCity");
        });
    }

    void UpdateBtn()
    {
        // The entry for the language already in use gets its collider and button disabled so it
        // cannot be picked again, and languageSpr is shown on it as the marker.
        if ((int)LocalizationMgr.Type == languageIndex)
        {
            GetComponent<BoxCollider>().enabled = false;
            GetComponent<UIButton>().enabled = false;
            Trans[languageSpr].activeSelf = true;
        }
        else
        {
            GetComponent<BoxCollider>().enabled = true;
            GetComponent<UIButton>().enabled = true;
            Trans[languageSpr].activeSelf = false;
        }
        Trans[languageLbl].text = language.Name;
        GetComponent<UISprite>().spriteName = language.NationalFlag;
    }

   
}
