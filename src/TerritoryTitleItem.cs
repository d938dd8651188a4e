/*
 * Header row for one union building type. Refresh sets the localized type name and links the list
 * object the header controls, and each click on the root toggles that object and rotates the
 * arrow.
 */
using UnityEngine;
using SoltaTo.Map;

public class TerritoryTitleItem : FindNoder {

    const string lbl = "lbl";

    const string btn = "arrowBtn";

    GameObject mConnectedGO;

    /// <summary>
    /// Starts false, so the first click shows the linked list and sets the arrow to 0 degrees.
    /// </summary>
    bool mState;


    protected override void OnInit()
    {
        Trans.Root.onClick = OnBtnClick;
    }

    public void Refresh(SoltaTo.Map.UnionBuildType Type,GameObject GO)
    {
        Trans[lbl].text = Singleton<TerritoryMgr>.Instance.GetTypeName((int)Type);
        mConnectedGO = GO;
    }

	void OnBtnClick()
	{
		if (mState)
		{
            Trans[btn].transform.localRotation = Quaternion.Euler(0, 0, 90);
            mConnectedGO.SetActive(false);
        }
        else
		{
            Trans[btn].transform.localRotation = Quaternion.Euler(0, 0, 0);
            mConnectedGO.SetActive(true);
		}
        mState = !mState;

		// Sent after every toggle, because the set of visible rows has changed.
		AppFacade.Instance.SendNotification("RefreshTerritoryItem");
	}
}
