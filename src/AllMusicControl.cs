/*
 * Plays background music on the AudioSource of the scene object named MainObj: OnInit caches that
 * source and keeps this component across scene loads, and PlayMusic loads a clip from Audio/ and
 * plays it.
 */
using UnityEngine;

public class AllMusicControl : UIBase
{
    private AudioSource BgMusic;

    protected override void OnInit()
    {
        BgMusic = GameObject.Find("MainObj").GetComponent<AudioSource>();

        DontDestroyOnLoad(this);
    }

    public void PlayAudio(string str) {
    }

    public void PlayMusic(string str) {
        Singleton<ResourceMgr>.Instance.LoadAsync<AudioClip>("Audio/" + str, (AssetResource asset) =>
        {
            // The clip replaces whatever was playing only if the load produced an AudioClip;
            // otherwise the current music keeps playing.
            if (asset.resObj != null && asset.resObj is AudioClip)
            {
                BgMusic.clip = asset.resObj as AudioClip;
                BgMusic.Play();
            }
        }, LoadType.Resources);
    }

}
