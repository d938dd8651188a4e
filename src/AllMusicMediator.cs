/*
 * Passes two notifications on to an AllMusicControl component found on the scene object named
 * "Audio Source". Registering the mediator looks that component up. "play audio" and "play
 * background music" then hand their string clip name to the view's PlayAudio or PlayMusic.
 * Notifications that arrive while no view was found are dropped without error.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Utils;

public class AllMusicMediator : BaseMediator<AllMusicMediator, AllMusicControl>
{
    public AllMusicMediator() : base()
    {

    }

    public override void OnRegister()
    {
        base.OnRegister();
        InitView();
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> list = new List<string>();

        list.Add("play audio");
        list.Add("play background music");

        return list;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "play audio":
                {
                    notification.Receive<string>(HandlePlayAudio);
                }
                break;
            case "play background music":
                {
                    notification.Receive<string>(HandlePlayMusic);
                }
                break;
        }
    }

    void HandlePlayAudio(string clipName)
    {
        if (View)
        {
            View.PlayAudio(clipName);
        }
    }

    void HandlePlayMusic(string clipName)
    {
        if (View)
        {
            View.PlayMusic(clipName);
        }
    }


    /// <summary>
    /// The lookup runs only while View is null, so a view found once is kept. When the object is
    /// missing, an error is logged and View stays null.
    /// </summary>
    public void InitView()
    {
        if (View == null)
        {
            if (GameObject.Find("Audio Source"))
            {
                View = GameObject.Find("Audio Source").GetComponent<AllMusicControl>();
            }
            else
            {
                Debuger.LogError("AllMusicMediator No Find Audio Source");
            }
        }
    }
}
