/*
 * Base pager for the chat extension panel: it binds a scroll view, page grid, slider bar and dot
 * row under the given node, spawns pooled page prefabs into the grid, and sizes the bar to the
 * page count. Subclasses fill pages and add them to pageList. ReleaseToPool empties pageList by
 * returning each page and its grid contents to the UI pool.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChatExPageBase : IPoolRelease {
    protected UIScrollView scrollView;
    protected UIGrid pageGrid;
    protected UISlider bar;
    protected UIWidget barFg;
    protected Transform dots;

	protected List<GameObject> pageList = new List<GameObject>();
	public ChatExPageBase(Transform node){
        scrollView = node.Find ("scrollView").GetComponent<UIScrollView>();
        pageGrid = node.Find ("scrollView/pageGrid").GetComponent<UIGrid>();
        bar = node.Find ("bar").GetComponent<UISlider>();
        barFg = node.Find ("bar/fg").GetComponent<UIWidget>();
        dots = barFg.transform.Find ("dots");
	}

	/// <summary>
	/// Does not add the page to pageList; the caller must, or ReleaseToPool will not return it.
	/// </summary>
	public virtual GameObject SpawnPage(){
		GameObject obj = ResourceMgr.Instance.LoadObject ("Prefabs/UI/Chat/ChatExPage",ResourceMgr.PoolType.ui,LoadType.Resources);
		ComUtil.AttachIdentity (pageGrid.transform, obj.transform);

        // 刷新UIDragScrollView
        UIDragScrollView dsv = obj.GetComponent<UIDragScrollView>();
        dsv.ReFind();

		return obj;
	}

	public virtual void InitView(){

	}

	public virtual void SetGrid(UIGrid grid){
	}

	/// <summary>
	/// Needs children dot1 to dotN under dots. For 5 pages the foreground is 43*4 = 172 wide,
	/// left-pivoted at x -64.
	/// </summary>
	public virtual void InitDot(int count){
		if (count <= 1) {
			bar.gameObject.SetActive (false);
			return;
		} else {
			bar.gameObject.SetActive (true);
		}

		for (int i = 0; i < count; i++) {
			dots.Find (string.Format("dot{0}",i+1)).gameObject.SetActive(true);
		}

		Vector3 pos = new Vector3 (-64, 0, 0);
		int w = 43 * (count - 1);

		barFg.pivot = UIWidget.Pivot.Left;
		barFg.transform.localPosition = pos;
		barFg.width = w;
		barFg.height = 16;
	}

	protected void HideBar(){
		bar.gameObject.SetActive (false);
		for (int i = 0; i < dots.childCount; i++) {
			dots.GetChild (i).gameObject.SetActive (false);
		}
	}

	public virtual void ReleaseToPool(){
		HideBar ();

		if (pageList.Count == 0) {
			return;
		}

		for(int i=0;i<pageList.Count;++i){
			UIUtil.ReleaseUIObj(pageList [i].transform.Find ("grid"),false);

		    ResourceMgr.Instance.ReleaseObj (pageList [i],ResourceMgr.PoolType.ui);
		}
		pageList.Clear ();
	}
}
