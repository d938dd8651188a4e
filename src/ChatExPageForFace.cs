/*
 * Fills the extension panel with 105 emoji cells, 21 per page, loading each from the pool and
 * keying it by its zero-padded index, then shows one dot per page.
 */
using UnityEngine;

public class ChatExPageForFace : ChatExPageBase {
	static int emojiNum = 105;
    static int maxCount = 21;

	public ChatExPageForFace(Transform node) : base(node){
        

    }

	public override void InitView(){
		int count = 0;

		GameObject obj = null;
		UIGrid pageGrid = null;

		obj = SpawnPage ();
		pageGrid = obj.transform.Find ("grid").GetComponent<UIGrid> ();
        SetGrid(pageGrid);

		pageList.Add (obj);

        for (int i = 0; i < emojiNum; i++)
		{
			count ++;
            // On the 22nd item the page is closed, a new one spawned, count reset and i
            // decremented so the same emoji goes first on the new page; 105 items give 5 pages.
            if (count <= maxCount) {

               GameObject eftObj = ResourceMgr.Instance.LoadObject(ChatFace.PrefabPath,ResourceMgr.PoolType.ui,LoadType.Resources);

               ComUtil.AttachIdentity(pageGrid.transform, eftObj.transform);
               ChatFace chatSprite = eftObj.GetComponent<ChatFace>();

               string key = i.ToString("000");

               chatSprite.Set(null, key);
            }
            else {
                pageGrid.Reposition();

                obj = SpawnPage ();
                pageGrid = obj.transform.Find ("grid").GetComponent<UIGrid> ();
                SetGrid(pageGrid);

                pageList.Add (obj);
                count = 0;
                i--;
            }
        }

		pageGrid.Reposition ();
        this.pageGrid.Reposition();

		InitDot (pageList.Count);
	}

    /// <summary>
    /// Moves the class's own page grid to the scroll view's y plus its clip offset y, minus 126.
    /// </summary>
    public override void SetGrid(UIGrid grid)
    {
        Vector3 pPos = this.pageGrid.transform.localPosition;
        pPos.y = this.scrollView.transform.localPosition.y + this.scrollView.panel.clipOffset.y - 126 ;
        this.pageGrid.transform.localPosition = pPos;
    }
}
