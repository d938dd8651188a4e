/*
 * xUnit tests drive the engine layer through its static frame loop. Each test calls
 * EngineLoop.Reset, builds GameObjects, and steps frames with Run or RunFrame. It then checks
 * activation, cloning, coroutines, scene loading, deferred destroy and resource loading.
 * CityScene's static transform fields show whether a component has woken.
 */
using System.Collections;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world: tests that use it run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class EngineTests
{
    /// <summary>
    /// Builds a "City" root with children Area, AreaGroup and Build, either active or inactive;
    /// passing false to SetParent keeps the children's local values.
    /// </summary>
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
        // BuildTrans is static and may still hold a value from an earlier test, so the check only
        // requires that it does not yet point into this inactive root.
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
        // The static fields now point at the clone's children, which shows that waking the copy
        // replaced what the original's wake had set.
        Assert.Same(copy.transform.Find("Area"), CityScene.AreaTrans);
        Assert.Equal(new Vector3(1, 2, 3), CityScene.AreaTrans.localPosition);
        Assert.NotSame(original.transform.Find("Area"), CityScene.AreaTrans);
    }

    [Fact]
    public void CoroutineWaitsItsSecondsInTheFrameLoop()
    {
        EngineLoop.Reset();
        var effect = new GameObject("Effect");
        new GameObject("Texture", typeof(UITexture)).transform.SetParent(effect.transform, false);
        effect.AddComponent<MarchResultEffect>();

        // Scale is read after each stepped frame: 1 after the first, above 3 after the second, and
        // back to 1 (to two decimals) after forty more.
        EngineLoop.Run(1);
        Assert.Equal(1f, effect.transform.localScale.x);
        EngineLoop.Run(1);
        Assert.True(effect.transform.localScale.x > 3f);
        EngineLoop.Run(40);
        Assert.Equal(1f, effect.transform.localScale.x, 2);
    }

    [Fact]
    public void SceneLoadKeepsOnlyWhatIsKeptOnLoad()
    {
        EngineLoop.Reset();
        // The test expects a GameObject named TimeMgr to survive the load while the City root is
        // cleared.
        new TimeMgr();
        var city = CityRoot(true);

        var load = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("Map");
        // The load finishes only when a frame runs.
        Assert.False(load.isDone);
        EngineLoop.RunFrame();
        Assert.True(load.isDone);
        Assert.True(city == null);
        Assert.NotNull(GameObject.Find("TimeMgr"));
        Assert.Equal("Map", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void DestroyTakesEffectAtTheEndOfTheFrame()
    {
        EngineLoop.Reset();
        var root = CityRoot(true);
        var child = root.transform.Find("Area").gameObject;
        Object.Destroy(root);
        // Destroy is deferred, so the child still converts to true until the frame ends.
        Assert.True(child);
        EngineLoop.RunFrame();
        Assert.True(child == null);
        Assert.False(child);
        Assert.Null(GameObject.Find("City"));
    }
}

public class ResourcesTests
{
    [Fact]
    public void ViewFileGivesAHierarchyAndMissingArtAPlaceholder()
    {
        EngineLoop.Reset();
        string dir = System.IO.Path.Combine(Application.dataPath, "Resources", "TestViews");
        System.IO.Directory.CreateDirectory(dir);
        // Each line names a component or a child path; "Build/Slot 1 BoxCollider" yields a nested
        // child carrying a BoxCollider.
        System.IO.File.WriteAllText(System.IO.Path.Combine(dir, "City.prefab"), "CityScene\nArea\nAreaGroup\nBuild/Slot 1 BoxCollider\n");
        try
        {
            var prefab = Resources.Load<GameObject>("TestViews/City");
            Assert.NotNull(prefab.GetComponent<CityScene>());
            Assert.NotNull(prefab.transform.Find("Build/Slot 1").GetComponent<BoxCollider>());

            var city = (GameObject)Object.Instantiate(Resources.Load("TestViews/City"));
            Assert.Same(city.transform.Find("Build"), CityScene.BuildTrans);
            // A missing GameObject asset still loads as a placeholder, but a missing TextAsset
            // gives null.
            Assert.NotNull(Resources.Load<GameObject>("Effects/NoSuchArt"));
            Assert.Null(Resources.Load<TextAsset>("TestViews/NoSuchText"));
        }
        finally { System.IO.Directory.Delete(dir, true); }
    }
}
