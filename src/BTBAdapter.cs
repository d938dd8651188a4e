/*
 * Sizes a title bar: OnInit records the node's starting width once, and SetTitle sets the label
 * text, then stretches both side sprites into the space the label leaves.
 */
using UnityEngine;

public class BTBAdapter : FindNoder
{
    const string leftSpr = "leftSpr";
    const string rightSpr = "rightSpr";
    const string centerLab = "centerLab";

    int oriW = 0;
    int offsetX = 10;

    public BTBAdapter()
    {
    }

    protected override void OnInit()
    {
        Trans.Init(leftSpr, rightSpr, centerLab);
        CalcWidth();
    }

    private void CalcWidth()
    {
        Bounds b = NGUIMath.CalculateRelativeWidgetBounds(transform, string.Empty);
        oriW = (int)b.size.x;
    }

    public void SetTitle(string content)
    {
        UITransContainer t = Trans;
        t[leftSpr].transform.localScale = new Vector3(-1, 1, 1);
        t[rightSpr].transform.localScale = new Vector3(1, 1, 1);
        t[centerLab].text = content;

        // Each side gets half the leftover width minus offsetX; with oriW 300 and a 100-wide
        // label, (300 - 100) * 0.5 - 10 = 90.
        int width = (int)((oriW - t[centerLab].label.width) * 0.5f - offsetX);
        t[leftSpr].sprite.width = width;
        t[rightSpr].sprite.width = width;
    }
}
