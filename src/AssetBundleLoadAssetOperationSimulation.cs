/*
 * Stands in for a bundle load by wrapping an object already in hand: it reports done at once and
 * casts that object on request.
 */
using UnityEngine;

public class AssetBundleLoadAssetOperationSimulation : AssetBundleLoadAssetOperation
{
	Object m_SimulatedObject;

	public AssetBundleLoadAssetOperationSimulation(Object simulatedObject) { m_SimulatedObject = simulatedObject; }

	public override T GetAsset<T>() { return m_SimulatedObject as T; }
	public override bool Update() { return false; }
	public override bool IsDone() { return true; }
}
