/*
 * Loads effect prefabs through ResourceMgr and attaches them as children of a given Transform,
 * named after the load path with its slashes stripped. A child that already has that name is
 * reused instead of being instantiated again. PlayOnceEffect and RemoveEffect hide effects rather
 * than destroy them, so later AddEffect calls find and restart the same object.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class EffectMgr : SingletonMB<EffectMgr>
{
    // 播放一次后会隐藏Effect
    public void PlayOnceEffect(string name, Transform tf, Vector3 position, float time)
    {
        GameObject obj = AddEffect(name, tf, position);
        // The delayed callback hides whatever AddEffect returned; if that was null it does
        // nothing.
        Singleton<TimeDataMgr>.Instance.DelayedExecute(time, delegate()
        {
            if (null != obj)
            {
                // 将Effect销毁改成隐藏
                obj.SetActive(false);
            }
        });
    }

    // 读取特效
    public GameObject AddEffect(string name, Transform tf, Vector3 position)
    {
        GameObject resObj = null;
        Singleton<ResourceMgr>.Instance.LoadAsync<GameObject>(name,
            delegate(AssetResource asset)
            {
                if (asset.resObj != null)
                {
                    // The child name is the path without slashes, e.g.
                    // "Prefabs/Effect/UI/HarvestFood" becomes "PrefabsEffectUIHarvestFood";
                    // RemoveEffect looks children up the same way.
                    Transform tempTf = tf.Find(name.Replace("/", String.Empty));

                    // 如果该名称的特效不存在
                    if (tempTf == null)
                    {
                        GameObject obj = Instantiate(asset.resObj) as GameObject;
                        obj.name = name.Replace("/", String.Empty);
                        obj.transform.parent = tf;
                        obj.transform.localPosition = position;
                        obj.transform.localScale = Vector3.one;
                        obj.SetActive(true);

                        resObj = obj;
                    }
                    else // 特效存在 将此特效的位置设置到tf
                    {
                        GameObject obj = tempTf.gameObject;
                        obj.transform.localPosition = position;
                        // Turning the object off and on again makes it go through deactivation and
                        // activation even if it was already active.
                        obj.SetActive(false);
                        obj.SetActive(true);

                        resObj = obj;
                    }
                }

            }, LoadType.Resources);

        return resObj;
    }

    public GameObject AddEffect(string name)
    {
        GameObject resObj = null;
        Singleton<ResourceMgr>.Instance.LoadAsync<GameObject>(name,
            delegate(AssetResource asset)
            {
                if (asset.resObj != null)
                {
                    // This overload hands back the loaded prefab asset itself, not an instance, as
                    // assigned by the load callback.
                    resObj = asset.resObj as GameObject;
                }

            }, LoadType.Resources);

        return resObj;
    }

    // 移除特效
    public void RemoveEffect(string name, Transform trans)
    {
        if (name == null)
        {
            return;
        }

        Transform tf = trans.Find(name.Replace("/", String.Empty));
        // The second check keeps trans itself from being hidden.
        if (tf != null && tf != trans)
        {
            GameObject obj = tf.gameObject;

            obj.SetActive(false);
        }
    }
}
