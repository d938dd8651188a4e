/*
 * Popup that hosts the emoji pager: OnInit binds exNode and builds the pager, InitView fills it,
 * and closing releases the pages and then sends the close notification.
 */
using UnityEngine;

public class ChatExtendWindow : UIPopup,IPoolRelease {

	const string exNode = "exNode";

    private ChatExPageForFace mExFace;

	public static string PrefabPath = "Prefabs/UI/Chat/ChatExend Panel";

	public ChatExtendWindow(){
	}

	protected override void OnInit(){
		Trans.Init (new string[]{ exNode});

		mExFace = new ChatExPageForFace (Trans[exNode].transform);
	}

	public void InitView(){
		mExFace.InitView ();
	}

	public override void OnPreClose(){

        ReleaseToPool();
        AppFacade.Instance.SendNotification("CloseChatExtendWindow");
	}

	public void ReleaseToPool(){
		if (mExFace != null) {
			mExFace.ReleaseToPool ();
		}
		// Nulling makes a repeated call do nothing.
		mExFace = null;
	}
}
