/*
 * Full-screen language settings window. OnInit caches systemSetInfo and paints the
 * current-language flag and the auto-translate switch. Start fills the labels and builds one
 * LanguageItem and one TranslateSliderItem per LanguageTypeTable row. The auto-translate click
 * only broadcasts AUTOMATIC_TRANSLATION; the window itself changes no setting. The display changes
 * only when UpdateView or UpdateTranslation is called again.
 */
using UnityEngine;

public class LanguageSetWindow : UIFullScreen
{
    private const string closeBtn = "bgTex/Top/CloseButton";
    private const string BackButton = "bgTex/Top/BackButton";
    private const string NameLabel = "bgTex/Top/NameLabel";
    private const string presentLanguageLbl = "bgTex/languagesSpr/presentLanguageLbl";
    private const string userLanguageSpr = "bgTex/languagesSpr/presentLanguageLbl/userLanguageSpr";
    private const string translateGrid = "bgTex/translateSpr/translateScrollView/translateGrid";
    private const string ScrollView = "bgTex/languagesSpr/Scroll View";
    private const string translateScrollView = "bgTex/translateSpr/translateScrollView";
    private const string Grid = "bgTex/languagesSpr/Scroll View/Grid";

    private const string title2Lbl = "bgTex/translateSpr/title2Lbl";
    private const string title1Lbl = "bgTex/translateSpr/title1Lbl";
    private const string autoTranslateSlider = "bgTex/translateSpr/autoTranslateSlider";
    private const string label = "bgTex/translateSpr/autoTranslateSlider/label";

    /// <summary>
    /// This is cached in OnInit, and UpdateView reads using_language from it.
    /// </summary>
    private SoltaTo.PB.Proto.SystemSetInfo info;

    public const string CLOSE_WND = "close_wnd";
    public const string AUTOMATIC_TRANSLATION = "automatic_translation";

    public LanguageSetWindow()
    {
    }

    protected override void OnInit()
    {
        Trans.Init(userLanguageSpr, translateGrid, ScrollView, translateScrollView, closeBtn, presentLanguageLbl, Grid, title2Lbl, title1Lbl, autoTranslateSlider, label, NameLabel);

        // This must be set before InitEvent, because InitEvent calls UpdateView, which reads info.
        info = Singleton<SetDataMgr>.Instance.systemSetInfo;

        InitEvent();
    }

    void Start()
    {
        SetTitleName(NameLabel, "Language");

        Trans[label].text = UIUtil.XLAT("Translation_Txt");

        Trans[title1Lbl].text = UIUtil.XLAT("TranslationOption", true);
        Trans[title2Lbl].text = UIUtil.XLAT("TranslationSetUp");

        Trans[presentLanguageLbl].text = UIUtil.XLAT("CurrentLanguage", true)+":";

        UpdateItem();
    }

    void InitEvent()
    {
        UpdateView();

        Trans[closeBtn].onClick = OnCloseBtnClick;
        Trans[BackButton].onClick = OnBackBtnClick;
        Trans[autoTranslateSlider].onClick = OnAutomaticTranslationBtn;
    }

    void OnCloseBtn()
    {
        Broadcast(CLOSE_WND);
    }

    void OnAutomaticTranslationBtn()
    {
        Broadcast(AUTOMATIC_TRANSLATION);
    }

    public override void OnPreClose()
    {
        Broadcast(PreClose);
    }



    void UpdateItem()
    {
        SoltaTo.PB.Table.LanguageTypeTable languageTable = SoltaTo.PB.Table.TableDataMgr.GetTable<SoltaTo.PB.Table.LanguageTypeTable>();
        if (languageTable == null)
        {
            Debuger.Log("==>LanguageTypeTable is null");
            return;
        }

        // Indexes run from 1 to the row count, for example a five-row table gives 1, 2, 3, 4, 5,
        // and each is passed to an item as its table key.
        for(int i=1; i<languageTable.GetAllData().Count+1; i++)
        {
            AddLanguageItem(i);
        }

        for (int i = 1; i < languageTable.GetAllData().Count+1; i++)
        {
            AddTranslateItem(i);
        }

        // Both grids are repositioned once, after every child is attached, so each lays out the
        // full set in one pass.
        Trans[Grid].grid.Reposition();
        Trans[translateGrid].grid.Reposition();
    }


    void AddLanguageItem(int index)
    {
        // The item comes from the ui pool, is attached under the grid, and only then receives its
        // index through UpdateView.
        GameObject go = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Panel/Set/LanguageItem", ResourceMgr.PoolType.ui);
        ComUtil.AttachIdentity(Trans[Grid].grid.transform, go.transform);//挂点
        ComUtil.GetSafeComponent<LanguageItem>(go).UpdateView(index);
    }

    void AddTranslateItem(int index)
    {
        GameObject go = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Panel/Set/TranslateSliderItem", ResourceMgr.PoolType.ui);
        ComUtil.AttachIdentity(Trans[translateGrid].grid.transform, go.transform);//挂点
        ComUtil.GetSafeComponent<TranslateSliderItem>(go).UpdateView(index);
    }


    public void UpdateView()
    {
        // A using_language of 100 shows the YuYan_English sprite directly. Any other value uses
        // the table row's flag, and the sprite is left unchanged when no row exists for it.
        if(info.using_language == 100)
        {
            Trans[userLanguageSpr].sprite.spriteName = "YuYan_English";
        }
        else
        {
            SoltaTo.PB.Table.LanguageTypePB language = SoltaTo.PB.Table.TableDataMgr.GetTable<SoltaTo.PB.Table.LanguageTypeTable>().GetData(info.using_language);
            if (language != null)
            {
                Trans[userLanguageSpr].sprite.spriteName = language.NationalFlag;
            }
        }

        UpdateTranslation();
        
    }

    public void UpdateTranslation()
    {
        // Only an is_translation of exactly 1 shows the switch on; 0 or any other value shows it
        // off.
        if (Singleton<SetDataMgr>.Instance.systemSetInfo.is_translation == 1)
        {
            Trans[autoTranslateSlider].sprite.spriteName = "TY_SwitchOn";
        }
        else
        {
            Trans[autoTranslateSlider].sprite.spriteName = "TY_SwitchOff";
        }
    }
}
