/*
 * Keeps a horizontal strip of forge items in a table inside a scroll view. Each item is created
 * from a template child on first request and reused by name afterwards. The width of the first
 * item created sets the step for the back and forward buttons. One frame after Start, MoveRelative
 * repeats those steps moveGrid times. Clicking an item clears every selection marker in the table
 * and broadcasts the chosen part.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ForgeScrollWindow : UIBase {

    private const string table = "scrollView/table";
    private const string scrollView = "scrollView";
    private const string goBack = "goBack";
    private const string goForward = "goForward";

    /// <summary>
    /// The template is the child "forgeListItem" of the scroll view, not of the table, so name
    /// lookups in the table never return it.
    /// </summary>
    private ForgeItem prefabBand;

    
    /// <summary>
    /// Both offsets stay zero until GetForgeItem instantiates its first item, so button clicks move
    /// nothing until then.
    /// </summary>
    private Vector3 goBackSize = Vector3.zero;
    private Vector3 goForwardSize = Vector3.zero;

    private Vector3 uiSize = Vector3.zero;


    public  int moveGrid {
        get;
        set;
    }

    protected override void OnInit(){

        Trans.Init(new string[] {

            table,
            scrollView,
            goBack,
            goForward
        });

        this.prefabBand = Trans[scrollView].transform.Find("forgeListItem").GetComponent<ForgeItem>();
        Trans[goBack].onClick = this.ClickGoBack;
        Trans[goForward].onClick = this.ClickGoForward;

    }

	void Start () {

        this.StartCoroutine(this.MoveScrollView());
	}


    /// <summary>
    /// An existing child of the table with this name is reactivated and returned first, so calling
    /// again with the same name never creates a duplicate.
    /// </summary>
    public ForgeItem GetForgeItem(string upperName){
        Transform trans = Trans[table].transform.Find(upperName);
        if (trans != null){
            trans.gameObject.SetActive(true);
            return trans.GetComponent<ForgeItem>();
        }

        ForgeItem go = GameObject.Instantiate<ForgeItem>(this.prefabBand);
        if (go == null){ 
            return null;
        }
        go.name = upperName;

        go.OnClickItem = new Callback<EquipPartID>(this.OnClickItemHappen);

        go.gameObject.SetActive(true);
        ComUtil.AttachIdentity(Trans[table].transform, go.transform);

        ForgeItem obj = go.GetComponent<ForgeItem>();

        // Example: an item 120 wide gives goForward (-120,0,0) and goBack (120,0,0), so forward
        // shifts the content left by one item.
        if (uiSize == Vector3.zero){
            uiSize = obj.GetUISize();

            this.goForwardSize = new Vector3(-1 * uiSize.x, 0, 0);
            this.goBackSize    = new Vector3(1 * uiSize.x, 0, 0);

        }
        return obj;

    }

    private void OnClickItemHappen(EquipPartID type){

        // This only clears the markers; the clicked item's own marker is not set here.
        for (int i=0; i<Trans[table].transform.childCount; i++){
            Transform child = Trans[table].transform.GetChild(i);
            child.Find("ForgeIcon/Selected").gameObject.SetActive(false);
        }

        AppFacade.Instance.SendNotification<EquipPartID>("UPDATE_FORGE_EQUIP_LIST", type);

    }

    private void ClickGoBack(){

        Trans[scrollView].scrollView.MoveRelative(this.goBackSize);
        Trans[scrollView].scrollView.RestrictWithinBounds(true);
    }

    private void ClickGoForward(){

        Trans[scrollView].scrollView.MoveRelative(this.goForwardSize);
        Trans[scrollView].scrollView.RestrictWithinBounds(true);
    }

    private IEnumerator MoveScrollView(){

        // Yielding a plain value waits one frame, so the scroll uses whatever moveGrid holds by
        // then.
        yield return 1;
        this.MoveRelative ();
    }

    public void MoveRelative(){
        // Example: moveGrid 3 calls ClickGoForward three times, moveGrid -2 calls ClickGoBack
        // twice, and zero does nothing.
        int steps = System.Math.Abs(moveGrid);
        for (int i=0; i< steps; i++){
            if (moveGrid < 0){
                this.ClickGoBack();
            }

            if (moveGrid > 0){
                this.ClickGoForward();
            }
        }
    }

    public void RePosition(){
        Trans[table].table.Reposition();
    }

}
