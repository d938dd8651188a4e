using UnityEngine;
using Xunit;

public class UiTests
{
    static void RunSeconds(float seconds)
    {
        for (float t = 0f; t < seconds; t += EngineLoop.FrameTime) EngineLoop.RunFrame();
    }

    // The march result art pops in from four times its size and, after a hold, fades out: the
    // DOTween tweens have to reach their end values in the frame loop.
    [Fact]
    public void MarchResultEffectPopsInThenFadesOut()
    {
        EngineLoop.Reset();
        var root = new GameObject("MarchResult");
        var art = new GameObject("Texture");
        art.transform.SetParent(root.transform, false);
        UITexture tex = art.AddComponent<UITexture>();
        root.AddComponent<MarchResultEffect>();

        RunSeconds(0.1f);
        Assert.True(root.transform.localScale.x > 3f);

        RunSeconds(1.5f);
        Assert.Equal(1f, root.transform.localScale.x, 3);
        Assert.Equal(1f, tex.color.a, 3);

        RunSeconds(3f);
        Assert.Equal(1.1f, root.transform.localScale.x, 3);
        Assert.Equal(0f, tex.color.a, 3);
    }

    // Asked again for a window that is already open, ChangeUIAsync raises and shows it and hands
    // it to the callback, as ChangeUI returns it.
    [Fact]
    public void ChangeUIAsyncHandsBackAndShowsAWindowAlreadyOpen()
    {
        EngineLoop.Reset();
        UIMgr ui = Singleton<UIMgr>.Instance;
        ui.CloseAll();
        var got = new System.Collections.Generic.List<Loading>();
        ui.ChangeUIAsync<Loading>("Prefabs/UI/Panel/Scene/Loading Panel", got.Add);
        Assert.Single(got);
        got[0].Hide();

        ui.ChangeUIAsync<Loading>("Prefabs/UI/Panel/Scene/Loading Panel", got.Add);
        Assert.Equal(2, got.Count);
        Assert.Same(got[0], got[1]);
        Assert.True(got[1].gameObject.activeSelf);
        ui.CloseAll();
    }
}
