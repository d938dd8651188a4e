/*
 * Shows a small searching window whose one label is registered in OnInit and filled in by
 * InitLanguage.
 */
using UnityEngine;

public class SearchingWorldWindow : UIBase {
    
    private const string LABEL = "Label";

    public SearchingWorldWindow() { }
   
    protected override void OnInit() {

        Trans.Init(LABEL);

    }

    public void InitLanguage() {
        // Appends "..." to the localized "Searching" text.
        Trans[LABEL].text = UIUtil.XLAT("Searching") + "...";
    }

    public override void OnPreClose() {
        base.OnPreClose();
        Broadcast(PreClose);
    }
}
