/*
 * Popup with an empty constructor and an empty initialization hook.
 */
using UnityEngine;

public class TechAttrDetailPopup : UIPopup
{
    public TechAttrDetailPopup() : base()
    {

    }

    protected override void OnInit()
    {
    }
}
