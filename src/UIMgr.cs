/*
 * Manages NGUI windows as stacks in four layers, each with its own depth band, and keeps one
 * name-to-instance dictionary across all layers. PushUI and its async form raise a cached window
 * with Top, or load, instantiate, register and hide a new one and pass it to the layer's InitUI,
 * which assigns panel depths and shows it. PopUI and the CloseAll variants remove windows from
 * both the layer list and the dictionary, then renumber the depths that remain. The manager also
 * finds or creates the persistent UI root and builds toasts and message boxes on the System layer.
 */
using System.Collections.Generic;
using UnityEngine;
public class UIMgr : Singleton<UIMgr> {
    /// <summary>
    /// The values index the layers array directly, so their order matches the base depths set in
    /// the constructor: Scene 500, UI 1000, NewbieGuide 1500, System 2000.
    /// </summary>
    public enum Layer {
        Scene = 0,
        UI,
        NewbieGuide,
        System,
    }
    /// <summary>
    /// One stack of windows: the last node of uiList is the top window, and panel depths are handed
    /// out from BaseDepth upward in list order.
    /// </summary>
    class UILayer {
        public UILayer() {
        }
        LinkedList<UIBase> uiList = new LinkedList<UIBase>();
        LinkedList<UIBase> uiRemoveList = new LinkedList<UIBase>();
        /// <summary>
        /// -1 marks a layer that has not assigned any depth yet; SetDepth then starts from
        /// BaseDepth.
        /// </summary>
        int nextDepth = -1;
        Transform uiParent;
        /// <summary>
        /// Each panel takes two depth steps, so a layer at 1000 whose first window has panels at
        /// 1000 and 1002 starts the next window at 1004.
        /// </summary>
        const int delta = 2;
        public int BaseDepth { get; set; }
        public Transform Parent {
            get {
                // Falls back to the UI root on first use, so windows attach there unless Parent is
                // set.
                if (null == uiParent) {
                    uiParent = Singleton<UIMgr>.Instance.uiRoot.transform;
                }
                return uiParent;
            }
            set {
                uiParent = value;
            }
        }
        public void InitUI(UIBase uiBase) {
            // A window already in this layer is only raised, never added a second time.
            if (uiList.Count > 0 && uiList.Find(uiBase) != null) {
                Top(uiBase);
                return;
            }
            UIPanel[] panels = uiBase.gameObject.GetComponentsInChildren<UIPanel>(true);
            if (panels.Length == 0) {
                Debuger.LogError("panel is not found------>" + uiBase.name);
                return;
            }
            // Sorting by current depth keeps the prefab's relative panel order when SetDepth
            // renumbers the panels from the layer's next free depth.
            System.Array.Sort(panels, (p1, p2) => {
                return p1.depth - p2.depth;
            });
            SetDepth(panels);
            ComUtil.Attach(Parent, uiBase.transform);
            UIBase preuiBase = null;
            // Only a Full-type window hides the previous top; other types open over it and leave
            // it visible.
            if (uiList.Count > 0 && uiBase.mUIType == UIType.Full) {
                preuiBase = uiList.Last.Value;
            }
            uiList.AddLast(uiBase);
            uiBase.Show();
            if (preuiBase != null) {
                preuiBase.Hide();
            }
        }
        private void SetDepth(UIPanel[] panels) {
            // Depths continue from where the last call stopped, so callers that renumber a whole
            // layer first reset nextDepth to BaseDepth.
            if (nextDepth == -1) {
                nextDepth = BaseDepth;
            }
            for (int i = 0; i < panels.Length; i++) {
                panels[i].depth = nextDepth;
                nextDepth += delta;
            }
        }
        private void RevertDepth(UIBase uiBase) {
            UIPanel[] panels = uiBase.gameObject.GetComponentsInChildren<UIPanel>(true);
            System.Array.Sort(panels, (p1, p2) => {
                return p1.depth - p2.depth;
            });
            nextDepth = panels[0].depth;
        }
        public void PopUI(UIBase uiBase) {
            if (uiList.Find(uiBase) == null) {
                Debuger.LogError("out of control error!--------->" + uiBase.name);
                return;
            }
            // The window leaves the list and the dictionary before Close runs, so a later PushUI
            // with the same path creates a fresh instance.
            uiList.Remove(uiBase);
            Singleton<UIMgr>.Instance.RemoveFromDic(uiBase);
            uiBase.Close();
            // Every remaining window is renumbered from BaseDepth so the band stays packed; only
            // the new top is then shown, and windows under it keep their current visibility.
            nextDepth = BaseDepth;
            foreach (var item in uiList) {
                UIPanel[] panels = item.gameObject.GetComponentsInChildren<UIPanel>(true);
                SetDepth(panels);
            }
            if (uiList.Count > 0) {
                UIBase lastui = uiList.Last.Value;
                lastui.Show();
            }
        }
        public void CloseAll() {
            // Nothing is removed while iterating; the list is cleared afterwards, and nextDepth
            // goes back to the unused marker.
            foreach (var ui in uiList) {
                ui.Close();
                Singleton<UIMgr>.Instance.RemoveFromDic(ui);
            }
            uiList.Clear();
            nextDepth = -1;
        }
        public void CloseAllExcept(UIBase exceptUI) {
            // Windows to close are collected first, because removing from uiList while enumerating
            // it would throw.
            if (uiRemoveList.Count > 0) {
                uiRemoveList.Clear();
            }
            foreach (var ui in uiList) {
                if (ui != exceptUI) {
                    uiRemoveList.AddLast(ui);
                }
            }
            foreach (var ui in uiRemoveList) {
                ui.Close();
                uiList.Remove(ui);
                Singleton<UIMgr>.Instance.RemoveFromDic(ui);
            }
            uiRemoveList.Clear();
            // The kept window is renumbered from BaseDepth as the layer's only member, and then
            // OnPreClose is called on it.
            nextDepth = BaseDepth;
            UIPanel[] panels = exceptUI.gameObject.GetComponentsInChildren<UIPanel>(true);
            SetDepth(panels);
            exceptUI.OnPreClose();
        }
        public void Top(UIBase uiBase) {
            if (null == uiBase) {
                Debuger.LogError("UIMgr UILayer Top() param uibase is null!");
                return;
            }
            if (uiList.Find(uiBase) == null) {
                Debuger.LogError("UIMgr UILayer Top() param uibase" + uiBase.name + " not in DepthLst null!");
                return;
            }
            // Moving the node to the end makes it the top; the loop then renumbers every window
            // from BaseDepth, hiding each one except the new top, which is shown.
            uiList.Remove(uiBase);
            uiList.AddLast(uiBase);
            nextDepth = BaseDepth;
            foreach (var item in uiList) {
                UIPanel[] panels = item.gameObject.GetComponentsInChildren<UIPanel>(true);
                SetDepth(panels);
                if (item != uiList.Last.Value) {
                    item.Hide();
                }
                else {
                    item.Show();
                }
            }
        }
        public void ShowAll() {
            foreach (var ui in uiList) {
                ui.Show();
            }
        }
        public void HideAll() {
            foreach (var ui in uiList) {
                ui.Hide();
            }
        }
    }
    /// <summary>
    /// Indexed by Layer; all four entries are filled in the constructor.
    /// </summary>
    UILayer[] layers = new UILayer[4];
    UIRoot _uiroot;
    /// <summary>
    /// Keyed by the last path segment of the prefab path, which is also assigned as the GameObject
    /// name so RemoveFromDic can find entries by name; all layers share it, so two prefabs with the
    /// same file name map to one entry.
    /// </summary>
    Dictionary<string, UIBase> uiDic = new Dictionary<string, UIBase>();
    public UIMgr() {
        layers[0] = new UILayer();
        layers[0].BaseDepth = 500;
        layers[1] = new UILayer();
        layers[1].BaseDepth = 1000;
        layers[2] = new UILayer();
        layers[2].BaseDepth = 1500;
        layers[3] = new UILayer();
        layers[3].BaseDepth = 2000;
        // Creates the UI root up front if the scene has none; the uiRoot property looks it up
        // again when it is needed.
        GetUIRoot();
    }
    public UIRoot uiRoot {
        get {
            if (_uiroot == null) {
                _uiroot = GetUIRoot();
            }
            return _uiroot;
        }
    }
    public T PushUI<T>(string uiPath, Layer layer = Layer.UI) where T : UIBase {
        // A notification named "OpenPanel" goes out before the window is created or raised.
        AppFacade.Instance.SendNotification("OpenPanel");
        return CreateUI<T>(uiPath, layer);
    }
    public void PushUIAsync<T>(string uiPath, Callback<T> callback, Layer layer = Layer.UI) where T : UIBase {
        AppFacade.Instance.SendNotification("OpenPanel");
        CreateUIAsync<T>(uiPath, callback, layer);
    }
    public void PopUI(UIBase uiBase, Layer layer = Layer.UI) {
        if (null == uiBase) {
            Debuger.LogError("UIMgr PopUI() param uiBase is null!");
            return;
        }
        // The layer must be the one the window was pushed into; otherwise that layer's PopUI logs
        // an error and the window stays open, though the close sound still plays.
        layers[(int)layer].PopUI(uiBase);
        uiBase.PlaySoundCloseWindow(uiBase);
    }
    public T ChangeUI<T>(string uiPath, Layer layer = Layer.UI) where T : UIBase {
        string name = ComUtil.GetFileName(uiPath);
        UIBase uibase = null;
        // If the window already exists, all other windows in the layer are closed and it stays;
        // otherwise the whole layer is closed. PushUI then raises the kept window or loads a new
        // one.
        uiDic.TryGetValue(name, out uibase);
        if (uibase != null) {
            layers[(int)layer].CloseAllExcept(uibase);
        }
        else {
            layers[(int)layer].CloseAll();
        }
        return PushUI<T>(uiPath, layer);
    }
    public void ChangeUIAsync<T>(string uiPath, Callback<T> callback, Layer layer = Layer.UI) where T : UIBase {
        string name = ComUtil.GetFileName(uiPath);
        UIBase uibase = null;
        uiDic.TryGetValue(name, out uibase);
        // When the window already exists, the layer is trimmed to it and the push raises it and
        // hands it to the callback, as ChangeUI does.
        if (uibase != null) {
            layers[(int)layer].CloseAllExcept(uibase);
        }
        else {
            layers[(int)layer].CloseAll();
        }
        PushUIAsync<T>(uiPath, callback, layer);
    }
    private T CreateUI<T>(string uiPath, Layer layer = Layer.UI) where T : UIBase {
        string name = ComUtil.GetFileName(uiPath);
        UIBase uibase = null;
        uiDic.TryGetValue(name, out uibase);
        // A cached window plays its open sound and is raised in the given layer; the result is
        // cast with as, so a T that does not match the stored type gives null.
        if (uibase != null) {
            uibase.PlaySoundOpenWindow(uibase);
            layers[(int)layer].Top(uibase);
            return uibase as T;
        }
        // Loaded synchronously from Resources by the full path.
        var asset = Singleton<ResourceMgr>.Instance.Load<Object>(uiPath, LoadType.Resources);
        if (asset != null) {
            var go = Object.Instantiate(asset) as GameObject;
            go.name = name;
            // Uses the prefab's UIBase or adds a plain one, registers it, and runs OnCreate and
            // Hide before InitUI, so the window first appears when the layer shows it with its
            // depths already set.
            uibase = ComUtil.GetSafeComponent<UIBase>(go);
            uiDic[name] = uibase;
            uibase.OnCreate();
            uibase.Hide();
            uibase.InitHelp(uibase.name);
            uibase.PlaySoundOpenWindow(uibase);
            layers[(int)layer].InitUI(uibase);
            return uibase as T;
        }
        else {
            Debuger.LogError("asset is not found------>" + uiPath);
            return null;
        }
    }
    private void CreateUIAsync<T>(string uiPath, Callback<T> callback, Layer layer = Layer.UI) where T : UIBase {
        // Without a callback nothing is loaded, since the result could not be delivered.
        if (callback == null) {
            Debug.LogError("callback is null");
            return;
        }
        string uiname = ComUtil.GetFileName(uiPath);
        UIBase uibase = null;
        uiDic.TryGetValue(uiname, out uibase);
        // A cached window is raised and delivered at once; only new windows wait for the
        // asynchronous load.
        if (uibase != null) {
            layers[(int)layer].Top(uibase);
            callback(uibase as T);
            uibase.PlaySoundOpenWindow(uibase);
        }
        else {
            Singleton<ResourceMgr>.Instance.LoadAsync(uiPath, (asset) => {
                if (asset != null) {
                    var go = Object.Instantiate(asset.resObj) as GameObject;
                    go.name = uiname;
                    uibase = ComUtil.GetSafeComponent<UIBase>(go);
                    uiDic[uiname] = uibase;
                    uibase.OnCreate();
                    uibase.Hide();
                    uibase.InitHelp(uibase.name);
                    layers[(int)layer].InitUI(uibase);
                    callback(uibase as T);
                    uibase.PlaySoundOpenWindow(uibase);
                }
                else {
                    // A missing asset still calls back, with null, so callers must handle that
                    // case.
                    callback(null);
                    Debuger.LogError("asset is not found------>" + uiPath);
                }
            }, LoadType.Resources);
        }
    }
    public void RemoveFromDic(UIBase uibase) {
        if (null == uibase) {
            Debuger.LogError("UIMgr RemoveFromDic() uibase is null!");
            return;
        }
        // Removal is by GameObject name, which CreateUI set to the dictionary key.
        if (uiDic.ContainsKey(uibase.name)) {
            uiDic.Remove(uibase.name);
        }
        else {
            Debuger.LogError("UIMgr RemoveFromDic() no uiBase " + uibase.name);
        }
    }
    public void Top(UIBase uibase, Layer layer = Layer.UI) {
        layers[(int)layer].Top(uibase);
    }
    public void ShowUI(UIBase ui) {
        if (ui != null) {
            ui.Show();
        }
    }
    public void ShowUI(string uiPath) {
        string name = ComUtil.GetFileName(uiPath);
        UIBase uibase;
        uiDic.TryGetValue(name, out uibase);
        // Only windows that already exist are affected; an unknown path does nothing and loads
        // nothing.
        if (uibase) {
            uibase.Show();
        }
    }
    public void HideUI(UIBase ui) {
        if (ui != null) {
            ui.Hide();
        }
    }
    public void HideUI(string uiPath) {
        string name = ComUtil.GetFileName(uiPath);
        UIBase uibase;
        uiDic.TryGetValue(name, out uibase);
        if (uibase) {
            uibase.Hide();
        }
    }
    public void HideLayerAll(Layer layer = Layer.UI) {
        layers[(int)layer].HideAll();
    }
    /// <summary>
    /// The NewbieGuide layer is left unchanged here, while CloseAll below also covers it.
    /// </summary>
    public void HideAll() {
        layers[(int)Layer.Scene].HideAll();
        layers[(int)Layer.UI].HideAll();
        layers[(int)Layer.System].HideAll();
    }
    public void CloseLayerAll(Layer layer = Layer.UI) {
        layers[(int)layer].CloseAll();
    }
    public void CloseAll() {
        layers[(int)Layer.Scene].CloseAll();
        layers[(int)Layer.UI].CloseAll();
        layers[(int)Layer.NewbieGuide].CloseAll();
        layers[(int)Layer.System].CloseAll();
    }
    public void Toast(string msg) {
        // The key is the file name of the toast path; the toast window is created once in the
        // System layer and reused for later messages.
        string uipath = ComUtil.GetFileName(UIFramePath.ToastPath);
        UIBase uibase = null;
        uiDic.TryGetValue(uipath, out uibase);
        if (null == uibase) {
            uibase = PushUI<Toast>(UIFramePath.ToastPath, Layer.System);
        }
        (uibase as Toast).ShowToastLabel(msg);
    }
    public MsgBoxBase MsgBox(string msg, byte boxType = MB.COMMON, string strConfirm = "", string strCancel = "") {
        MsgBoxBase msgBox = SetMsg(msg, boxType, strConfirm, strCancel, false);
        if (null == msgBox) {
            Debuger.LogError("UIMgr MsgBox() title msgBox is null!");
            return null;
        }
        // When the message equals the localized text for key "AltarText10", a charge request is
        // also sent through ThirdSDKMgr with a null argument.
        if(msg== LocalizationMgr.GetLanguage("AltarText10")) {
            Singleton<ThirdSDKMgr>.Instance.OnChargeRequest(null);           
        }
        return msgBox;
    }
    public MsgBoxBase MsgBox(string msg, string title, byte boxType = MB.COMMON, string strConfirm = "", string strCancel = "") {
        MsgBoxBase msgBox = SetMsg(msg, boxType, strConfirm, strCancel, true);
        if (null == msgBox) {
            Debuger.LogError("UIMgr MsgBox() title msgBox is null!");
            return null;
        }
        // The title is set after SetMsg has chosen one of the titled prefabs.
        msgBox.SetTitle(title);
        return msgBox;
    }
    private MsgBoxBase SetMsg(string msg, byte boxType, string strConfirm, string strCancel, bool bTitle) {
        MsgBoxBase msgBox = null;
        // boxType is a bit set: with both Yes and No set, the two-button prefab gets confirm and
        // cancel labels; with Yes alone, the one-button prefab gets only the confirm label. bTitle
        // picks the titled or untitled prefab in each case.
        if ((boxType & (byte)EMessageBoxType.Yes) > 0 && (boxType & (byte)EMessageBoxType.No) > 0) {
            if (bTitle) {
                msgBox = PushUI<MsgBoxBase>(UIFramePath.MsgBoxPathTitleTwoButton, Layer.System);
            }
            else {
                msgBox = PushUI<MsgBoxBase>(UIFramePath.MsgBoxPathNoTitleTwoButton, Layer.System);
            }
            if (null == msgBox) {
                Debuger.LogError("UIMgr MsgBox() msgBox is null!");
                return null;
            }
            msgBox.SetMsg(msg);
            msgBox.SetConfirmLabel(strConfirm);
            msgBox.SetCancelLabel(strCancel);
        }
        else if ((boxType & (byte)EMessageBoxType.Yes) > 0) {
            if (bTitle) {
                msgBox = PushUI<MsgBoxBase>(UIFramePath.MsgBoxPathTitle, Layer.System);
            }
            else {
                msgBox = PushUI<MsgBoxBase>(UIFramePath.MsgBoxPathNoTitle, Layer.System);
            }
            msgBox.SetMsg(msg);
            msgBox.SetConfirmLabel(strConfirm);
        }
        var blurBgObj = msgBox.AddBlurObj();
        if (null == blurBgObj) {
            Debuger.LogError("UIMgr SetMsg() blurBgObj is null!");
            return null;
        }
        // The blur background must carry a BoxCollider, which the flags below configure.
        BoxCollider boxCollider = blurBgObj.GetComponent<BoxCollider>();
        if (null == boxCollider) {
            Debuger.LogError("UIMgr SetMsg() boxCollider is null!");
            return null;
        }
        // ForbidColliderUntilOpened turns the background collider off, so it takes no clicks.
        if ((boxType & (byte)EMessageBoxType.ForbidColliderUntilOpened) > 0) {
            boxCollider.enabled = false;
        }
        if ((boxType & (byte)EMessageBoxType.ClickScreenClose) > 0) {
            // ClickScreenClose makes a click on the background pop this box from the System layer;
            // the handler captures the local msgBox.
            UITransEvent.Get(blurBgObj).onClick = () => {
                Singleton<UIMgr>.Instance.PopUI(msgBox, Layer.System);
            };
        }
        return msgBox;
    }
    public Camera GetUICamera() {
        // Expects a direct child named "Camera" under the UI root that carries a Camera component.
        return uiRoot.transform.Find("Camera").GetComponent<Camera>();
    }
    UIRoot GetUIRoot() {
        // An existing object named "UI Root" is reused; otherwise the prefab is loaded and kept
        // across scene loads with DontDestroyOnLoad, so later lookups by name find it.
        var go = GameObject.Find("UI Root");
        if (go == null) {
            Object prefab = Singleton<ResourceMgr>.Instance.Load<Object>("Prefabs/UI/Frame/UI Root", LoadType.Resources);
            if (prefab != null && prefab is GameObject) {
                go = GameObject.Instantiate(prefab as GameObject);
                go.name = "UI Root";
                GameObject.DontDestroyOnLoad(go);
            }
        }
        return go.GetComponent<UIRoot>();
    }

    private const string redWarningPath = "Prefabs/Effect/Scene/City/RedWarning";
    private GameObject redWarningObj;
    public void ShowRedWarning()
    {
        // Only one warning effect exists at a time; repeated calls are ignored until
        // HideRedWarning runs.
        if (redWarningObj != null) return;
        redWarningObj = Singleton<ResourceMgr>.Instance.LoadObject(redWarningPath, ResourceMgr.PoolType.ui,LoadType.Resources);
        ComUtil.AttachIdentity(uiRoot.transform, redWarningObj.transform);
        // The first child's widget is anchored to the root with zero offsets, so it stretches over
        // the whole UI root.
        UIWidget widget = redWarningObj.transform.GetChild(0).GetComponent<UIWidget>();
        widget.SetAnchor(uiRoot.gameObject, 0, 0, 0, 0);
    }
    public void HideRedWarning()
    {
        if(redWarningObj!=null) {
            // The object is returned to the UI pool instead of being destroyed, and the field is
            // cleared so the next ShowRedWarning loads it again.
            Singleton<ResourceMgr>.Instance.ReleaseObj(redWarningObj, ResourceMgr.PoolType.ui);
            redWarningObj = null;
        }        
    }


}
