/*
 * Full-screen window that shows either the terms of service or the privacy policy as a list of
 * paragraph labels. UpdateView(0) selects the terms of service and any other index selects the
 * privacy text. It uses Chinese text when LocalizationMgr.Type is Chinese and English text
 * otherwise. The paragraph arrays are cached on SetDataMgr. On first use, the matching text file
 * is read from streaming assets, split on "----" and stored back, so later openings skip the file
 * read. Each paragraph is added as a label into a table.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text.RegularExpressions;

public class PrivacyServiceTermsWnd : UIFullScreen
{
    private const string scrollview = "bgTex/setBodySpr/Scroll View";
    private const string titleLbl = "bgTex/setBodySpr/Scroll View/titleLbl";

    private const string NameLabel = "bgTex/Top/NameLabel";
    private const string BackButton = "bgTex/Top/BackButton";
    private const string CloseButton = "bgTex/Top/CloseButton";

    private const string myTable = "bgTex/setBodySpr/Scroll View/Table";//大table


    /// <summary>
    /// The scroll view panel's width is read once in OnInit, so AddPrefab sizes centered labels
    /// from the width at init time.
    /// </summary>
    float my_wide;//组件宽度


    public PrivacyServiceTermsWnd()
    {
    }

    protected override void OnInit()
    {
        Trans.Init(titleLbl, NameLabel, myTable, scrollview, BackButton, CloseButton);

        InitEvent();
        my_wide = Trans[scrollview].panel.width;
    }

    void Start()
    {
	
	}

    public void UpdateView(int index)
    {
        // A null value here means that document and language pair has not been cached yet.
        string[] text = null;
        if(index == 0)//service
        {
            SetTitleName(NameLabel, "SystemService");
            Trans[titleLbl].text = UIUtil.XLAT("TitleService");
            if (LocalizationMgr.Type == LanguageType.Chinese)
            {
                text = Singleton<SetDataMgr>.Instance.TermsServiceChina;
            }
            else
            {
                text = Singleton<SetDataMgr>.Instance.TermsServiceEnglish;
            }
            
        }
        else
        {
            SetTitleName(NameLabel, "SystemPrivacy");
            Trans[titleLbl].text = UIUtil.XLAT("TitlePrivacy");
            if (LocalizationMgr.Type == LanguageType.Chinese)
            {
                text = Singleton<SetDataMgr>.Instance.TermsPrivacyChina;
            }
            else
            {
                text = Singleton<SetDataMgr>.Instance.TermsPrivacyEnglish;
            }
        }
        if(text == null)
        {
            // The path keeps a StreamingAssets/ prefix, which is cut off before joining. For
            // example, "StreamingAssets/Data/TermsServiceChina.txt" becomes
            // Data/TermsServiceChina.txt under Application.streamingAssetsPath.
            string path = string.Empty;
            if (index == 0)
            {
                if (LocalizationMgr.Type == LanguageType.Chinese)
                {
                    path = "StreamingAssets/Data/TermsServiceChina.txt";
                }
                else
                {
                    path = "StreamingAssets/Data/TermsServiceEnglish.txt";
                }
            }
            else
            {
                if (LocalizationMgr.Type == LanguageType.Chinese)
                {
                    path = "StreamingAssets/Data/TermsPrivacyChina.txt";
                }
                else
                {
                    path = "StreamingAssets/Data/TermsPrivacyEnglish.txt";
                }
            }
            // The path is built under Application.streamingAssetsPath; if the file is missing, text stays
            // null and no paragraphs are added.
            string txt_path = System.IO.Path.Combine(Application.streamingAssetsPath, path.Substring("StreamingAssets/".Length));
            FileInfo fileInfo = new FileInfo(txt_path);

            string read_str = string.Empty;

            if (fileInfo.Exists)
            {
                StreamReader reader = new StreamReader(txt_path);
                read_str = reader.ReadToEnd();

                // Splitting "A----B----C" gives three paragraphs, A, B and C. Text without the
                // separator gives one paragraph, and an empty file gives one empty paragraph.
                text = Regex.Split(read_str, "----", RegexOptions.IgnoreCase);
                // The result is stored under the same index and language pair that was looked up,
                // so the next call with that pair uses the cache.
                if (index == 0) 
                {
                    if (LocalizationMgr.Type == LanguageType.Chinese)
                    {
                        Singleton<SetDataMgr>.Instance.TermsServiceChina = text;
                    }
                    else
                    {
                        Singleton<SetDataMgr>.Instance.TermsServiceEnglish = text;
                    }
                }
                else
                {
                    if (LocalizationMgr.Type == LanguageType.Chinese)
                    {
                        Singleton<SetDataMgr>.Instance.TermsPrivacyChina = text;
                    }
                    else
                    {
                        Singleton<SetDataMgr>.Instance.TermsPrivacyEnglish = text;
                    }
                }
            }
        }
        

        // The null check in the loop condition means a missing file adds no labels, but the table
        // is still repositioned.
        for (int i = 0; text != null && i < text.Length; i++)
        {
            // For the Chinese terms of service, the first seven paragraphs are centered. Every
            // other paragraph keeps the prefab's default alignment, and Trim removes the
            // whitespace left around each separator.
            if (index == 0 && LocalizationMgr.Type == LanguageType.Chinese && i<7)
            {
                AddPrefab(text[i].Trim(),true);
            }
            else
            {
                AddPrefab(text[i].Trim());
            }
        }

          // The table is repositioned once, after all paragraphs are attached, so the whole list
          // is laid out together.
          Trans[myTable].table.Reposition();
    }

    /// <summary>
    /// Each paragraph becomes a contentLbl from the ui pool, parented under the table. A centered
    /// label gets width my_wide minus 40, so a 600-wide panel gives 560, and it shrinks its content
    /// to fit.
    /// </summary>
    void AddPrefab(string str,bool is_center = false)
    {
        GameObject go = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Panel/Set/contentLbl", ResourceMgr.PoolType.ui);
        ComUtil.AttachIdentity(Trans[myTable].table.transform, go.transform);//挂点

        UILabel lbl = go.GetComponent<UILabel>();
        lbl.text = str;

        if (is_center)
        {
            lbl.width = (int)my_wide - 40;
            lbl.overflowMethod = UILabel.Overflow.ShrinkContent;
            lbl.alignment = NGUIText.Alignment.Center;
        }
    }


    void InitEvent()
    {
        Trans[BackButton].onClick = OnBackBtnClick;
        Trans[CloseButton].onClick = OnCloseBtnClick;
    }

    public override void OnPreClose()
    {
        Broadcast(PreClose);
    }
}
