using System.Collections;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world: tests that use it run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class EngineTests
{
    static GameObject CityRoot(bool active)
    {
        var root = new GameObject("City");
        root.SetActive(active);
        foreach (var name in new[] { "Area", "AreaGroup", "Build" })
            new GameObject(name).transform.SetParent(root.transform, false);
        return root;
    }

    [Fact]
    public void AwakeRunsWhenTheObjectFirstBecomesActive()
    {
        EngineLoop.Reset();
        var root = CityRoot(false);
        root.AddComponent<CityScene>();
        var before = CityScene.BuildTrans;
        Assert.True(before == null || before.parent != root.transform);

        root.SetActive(true);
        Assert.Same(root.transform.Find("Build"), CityScene.BuildTrans);
        Assert.Null(root.transform.Find("Build/Missing"));
    }

    [Fact]
    public void InstantiateCopiesTheHierarchyAndWakesTheCopy()
    {
        EngineLoop.Reset();
        var original = CityRoot(true);
        original.transform.Find("Area").localPosition = new Vector3(1, 2, 3);
        original.AddComponent<CityScene>();

        var copy = Object.Instantiate(original);
        Assert.Equal("City(Clone)", copy.name);
        Assert.Same(copy.transform.Find("Area"), CityScene.AreaTrans);
        Assert.Equal(new Vector3(1, 2, 3), CityScene.AreaTrans.localPosition);
        Assert.NotSame(original.transform.Find("Area"), CityScene.AreaTrans);
    }

    [Fact]
    public void DestroyTakesEffectAtTheEndOfTheFrame()
    {
        EngineLoop.Reset();
        var root = CityRoot(true);
        var child = root.transform.Find("Area").gameObject;
        Object.Destroy(root);
        Assert.True(child);
        EngineLoop.RunFrame();
        Assert.True(child == null);
        Assert.False(child);
        Assert.Null(GameObject.Find("City"));
    }
}
