/*
 * Help popup that shows a localised text for a given key under a localised "Help" title.
 */
using UnityEngine;

class HelpWindow : UIPopup
{
    //对话内容
    private const string helpLabel = "ScrollView/helpLabel";
    private const string titleLabel = "Title/Label";

    protected override void OnInit()
    {
        Trans.Init(helpLabel);
    }
    public void InitWindow(string strDec)
    {
        // strDec is a localisation key, the NoteKey from HelpTable, passed through XLAT.
        Trans[helpLabel].text = UIUtil.XLAT(strDec);
        Trans[titleLabel].text = UIUtil.XLAT("Help",true);
    }
}
