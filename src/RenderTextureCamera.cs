/*
 * Shows one pooled model under a persistent object instantiated from a Resources prefab. Init
 * instantiates the prefab, and the copy's Awake publishes it as Instance and takes its first child
 * as the mount point. StartRender activates the object and loads the model asynchronously; the
 * load callback takes an instance from the entity pool, parents it to the mount and poses it by
 * tag and name. EndRender hands the model back to the pool and deactivates the object, which lets
 * the next StartRender go ahead.
 */
using UnityEngine;
using SoltaTo.ObjectPool;

public class RenderTextureCamera : MonoBehaviour {

    public static string PrefabPath = "Prefabs/UI/Frame/RenderTextureCamera";
    public static RenderTextureCamera Instance { get; private set; }

    /// <summary>
    /// Instance is set only when the copy's Awake runs; calling Init again creates another copy
    /// that takes over Instance.
    /// </summary>
    public static void Init()
    {
        GameObject prefab = ResourceMgr.Instance.Load<GameObject>(PrefabPath,LoadType.Resources);
        prefab = GameObject.Instantiate(prefab) as GameObject;
        prefab.name = "RenderTextureCamera";
    }

	void Awake()
    {
        Instance = this;
        // The first child is the mount for loaded models, so the prefab needs at least one child.
        modelBind = this.transform.GetChild(0);
        GameObject.DontDestroyOnLoad(this);
    }
    public GameObject modalObj;
    private Transform modelBind;
    /// <summary>
    /// 创建实体模型
    /// </summary>
    public bool StartRender(string path)
    {
        // Refuses while a model is shown; EndRender must run before another model can load.
        if (modalObj != null)
        {
            return false;
        }
        Reset();
        ResourceMgr.Instance.LoadAsync(path, LoadResCompleteOfModal, LoadType.Resources );
        return true;
    }

    private void Reset()
    {
        gameObject.SetActive(true);
    }

    public void EndRender()
    {
        Release();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Returns the model to the entity pool instead of destroying it.
    /// </summary>
    private void Release()
    {
        if (modalObj)
        {
            PoolMgr.Instance.ReleasePool(modalObj, PoolType.Entity);
        }
        modalObj = null;
    }

    private void LoadResCompleteOfModal(AssetResource  asset)
    {
        // A failed load logs the path when it is known and leaves no model shown.
        if (asset == null || asset.resObj == null)
        {
            Debuger.LogError("Entity ResLoad Error" + (asset == null ? "" : asset.path));
            return;
        }
        // The pooled instance is reset to the mount's origin with unit scale before any per-model
        // pose is applied.
        modalObj = PoolMgr.Instance.InitPool(asset.resObj, PoolType.Entity);
        modalObj.transform.parent = modelBind;
        modalObj.transform.localPosition = Vector3.zero;
        modalObj.transform.localRotation = Quaternion.identity;
        modalObj.transform.localScale = Vector3.one;
        // Models tagged MapEntity3D get a fixed pose from the first name prefix that matches, in
        // this order, and their child named shadow is hidden; a name matching no prefix keeps the
        // reset pose.
        if (modalObj.tag == "MapEntity3D")
        {
            if (modalObj.name.StartsWith("dilong"))
            {
                modalObj.transform.localPosition = new Vector3(-0.03f, -0.02f, -0.14f);
                modalObj.transform.localRotation = Quaternion.Euler(38.70f, -45.16f, -5.26f);
                modalObj.transform.Find("shadow").gameObject.SetActive(false);
            }
            else if (modalObj.name.StartsWith("banrenma"))
            {
                modalObj.transform.localPosition = new Vector3(0.12f, 0.16f, -0.36f);
                modalObj.transform.localRotation = Quaternion.Euler(19f, 70.1f, -0.34f);
                modalObj.transform.Find("shadow").gameObject.SetActive(false);
            }
            else if (modalObj.name.StartsWith("lang"))
            {
                modalObj.transform.localPosition = new Vector3(0.07f, 0.12f, -0.61f);
                modalObj.transform.localRotation = Quaternion.Euler(27.05f, 93.25f, 13.35f);
                modalObj.transform.Find("shadow").gameObject.SetActive(false);
            }
            else if (modalObj.name.StartsWith("shawang"))
            {
                modalObj.transform.localPosition = new Vector3(-0.04f, 0.20f, -0.46f);
                modalObj.transform.localRotation = Quaternion.Euler(-8.59f, -11.2f, 27.9f);
                modalObj.transform.Find("shadow").gameObject.SetActive(false);
            }
            else if (modalObj.name.StartsWith("shizi"))
            {
                modalObj.transform.localPosition = new Vector3(0.09f, 0.14f, -0.18f);
                modalObj.transform.localRotation = Quaternion.Euler(25.4f, 82.76f, -18.8f);
                modalObj.transform.Find("shadow").gameObject.SetActive(false);
            }
            else if (modalObj.name.StartsWith("shujing"))
            {
                modalObj.transform.localPosition = new Vector3(0.00f, 0.26f, -0.63f);
                modalObj.transform.localRotation = Quaternion.Euler(22.38f, -12.13f, 2.38f);
                modalObj.transform.Find("shadow").gameObject.SetActive(false);
            }
            else if (modalObj.name.StartsWith("xiongzhanshi"))
            {
                modalObj.transform.localPosition = new Vector3(0.06f, 0.19f, -0.61f);
                modalObj.transform.localRotation = Quaternion.Euler(24.38f, 67.9f, 9.65f);
                modalObj.transform.Find("shadow").gameObject.SetActive(false);
            }
        }
        else
        {
            // Every other model is only raised to a fixed local offset and keeps the reset
            // rotation.
            modalObj.transform.localPosition = new Vector3(0.02f, 0.229f, 0f);
        }
    }
}
