/*
 * Shows one line of text; InitView writes the given string into the ItemLabel widget.
 */
using UnityEngine;

public class DescriptionItem : UIBase
{
    protected const string ItemLabel = "ItemLabel";
    protected override void OnInit()
    {
        Trans.Init(ItemLabel);
    }

    public void InitView(string text)
    {
        Trans[ItemLabel].text = text;
    }
}
