/*
 * Wraps loading waits as IEnumerator objects so a coroutine can yield one: Unity calls MoveNext
 * each frame, and it returns true while IsDone is false, so the coroutine resumes only once the
 * subclass reports completion. The level simulation variant reports done at once, and the asset
 * variant adds a typed GetAsset accessor.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// AssetBundleLoadOperation：加载流程的等待的封装
/// AssetBundleLoadLevelSimulationOperation：场景加载流程的等待
/// AssetBundleLoadAssetOperation：资源加载流程的等待
/// </summary>
public abstract class AssetBundleLoadOperation : IEnumerator
{
    public object Current
    {
        get
        {
            return null;
        }
    }
    public bool MoveNext()
    {
        return !IsDone();
    }

    public void Reset()
    {
    }

    public abstract bool Update();

    public abstract bool IsDone();
}


/// <summary>
/// 加载场景的等待，直接返回true
/// </summary>
public class AssetBundleLoadLevelSimulationOperation : AssetBundleLoadOperation
{
    public AssetBundleLoadLevelSimulationOperation()
    {
    }

    public override bool Update()
    {
        return false;
    }

    public override bool IsDone()
    {
        return true;
    }
}


/// <summary>
/// 加载资源的等待
/// </summary>
public abstract class AssetBundleLoadAssetOperation : AssetBundleLoadOperation
{
    public abstract T GetAsset<T>() where T : UnityEngine.Object;
}
