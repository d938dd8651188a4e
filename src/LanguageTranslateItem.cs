/*
 * Represents a row built on a UIScrollBar. UpdateView writes the given index into the bar's value
 * and sets the label text. Any change to the bar's value invokes UseOrDisable through the bar's
 * onChange list, which was registered in OnInit.
 */
using UnityEngine;
using SoltaTo.PB.Table;

public class LanguageTranslateItem : UIBase
{
    const string label = "label";

    public LanguageTranslateItem()
    {
    }

    protected override void OnInit()
    {
        Trans.Init(label);

        UIScrollBar sliderSprite = GetComponent<UIScrollBar>();
        // Registered once in OnInit, so later value changes, including the one made in UpdateView,
        // reach UseOrDisable.
        EventDelegate.Add(sliderSprite.onChange, UseOrDisable);
    }

    public void UpdateView(int index)
    {
        GetComponent<UIScrollBar>().value = index;
        Trans[label].text = UIUtil.XLAT("");
    }


    void UseOrDisable()
    {

    }
}
