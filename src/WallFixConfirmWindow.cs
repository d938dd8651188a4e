/*
 * A popup asking whether to pay gold for an immediate wall repair. Its buttons broadcast FIX or
 * CANCEL and closing broadcasts PreClose, leaving every action to a listener; Start fills the
 * localized texts and the gold cost read from WallProxy.
 */
using UnityEngine;

public class WallFixConfirmWindow : UIPopup
{
	private const string FIX_BUTTON = "SpriteBottomBG/ButtonFix";
	private const string CANCEL_BUTTON = "SpriteBottomBG/ButtonCancel";

	private const string DESC_LABEL = "SpriteBottomBG/LabelDesc";
	private const string FIX_LABEL = "SpriteBottomBG/ButtonFix/LabelFix";
	private const string CANCEL_LABEL = "SpriteBottomBG/ButtonCancel/LabelCancel";
	
	private const string NUM_LABEL = "SpriteBottomBG/ButtonFix/LabelNum";

	public const string FIX = "fix";
	public const string CANCEL = "cancel";

    public WallFixConfirmWindow()
    {
    }

    protected override void OnInit()
    {
		Trans.Init(new string[] { 
			DESC_LABEL,
			FIX_BUTTON, 
			CANCEL_BUTTON,
			FIX_LABEL,
			CANCEL_LABEL,
			NUM_LABEL
		});
		
        Trans[FIX_BUTTON].onClick = OnFixBtnClick;
        Trans[CANCEL_BUTTON].onClick = OnCancelBtnClick;
    }
	
	private void OnFixBtnClick()
	{
		Broadcast(FIX);
	}
	
	private void OnCancelBtnClick()
	{
		Broadcast(CANCEL);
	}

	/// <summary>
	/// Runs the base close logic first, then broadcasts PreClose so a listener can remove its
	/// handlers.
	/// </summary>
	public override void OnPreClose()
	{
		base.OnPreClose();
		Broadcast(PreClose);
	}

	private void Start(){
		Trans[DESC_LABEL].text = LocalizationMgr.GetLanguage("WallText2");
		Trans[FIX_LABEL].text = LocalizationMgr.GetLanguage("PromprlyRepair");
		Trans[CANCEL_LABEL].text = LocalizationMgr.GetLanguage("Cancel");

		WallProxy wallProxy = AppFacade.Instance.RetrieveProxy(WallProxy.NAME) as WallProxy;

		// The cost is read once here, from the args table entry behind GetFixConGoldCoinNum.
		Trans [NUM_LABEL].text = wallProxy.GetFixConGoldCoinNum().ToString ();
	}
}
