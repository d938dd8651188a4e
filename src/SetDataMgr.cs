/*
 * Singleton holding the player's system settings. Init stores the received SystemSetInfo and then
 * applies sound, audio, volume and language in that order. SetVolume must come after the two
 * loaders because it reads the flags they set. Sound and audio flags come from PlayerPrefs keys
 * prefixed with the current user ID. The class also holds the terms text arrays and the game
 * server that SetServers picks from UserDataMgr's list.
 */
using UnityEngine;
using SoltaTo.PB.Proto;


public class SetDataMgr : Singleton<SetDataMgr>
{
    public GameServer Servers;
    public SoltaTo.PB.Proto.SystemSetInfo systemSetInfo { get; set; }
    int is_sound = 0;
    int is_audio = 0;
    private string[] termsServiceChina;                         //服务条款中文
    private string[] termsPrivacyChina;                         //隐私政策中文
    private string[] termsServiceEnglish;                       //服务条款英文
    private string[] termsPrivacyEnglish;                       //隐私政策英文
    public int Is_sound
    {
        set
        {
            is_sound = value;

        }
        get
        {
            return is_sound;
        }
    }

    public int Is_audio
    {
        set
        {
            is_audio = value;
        }
        get
        {
            return is_audio;
        }
    }


    /// <summary>
    /// 初始化系统设置数据
    /// </summary>
    public void Init(SoltaTo.PB.Proto.SystemSetInfo systemSetInfo)
    {
        this.systemSetInfo = systemSetInfo;
        SetSound();
        SetAudio();
        SetVolume();
        SetLanguage();
    }


    //获取声音设置本地存储
    public void SetSound()
    {
        // The key is per user, so user ID 42 reads "42_sound"; without a saved key the current
        // value is kept.
        if (PlayerPrefs.HasKey(Singleton<UserDataMgr>.Instance.UserID + "_sound"))
        {
            Is_sound = PlayerPrefs.GetInt(Singleton<UserDataMgr>.Instance.UserID + "_sound");
        }
    }

    //获取音效设置本地存储
    public void SetAudio()
    {
        if (PlayerPrefs.HasKey(Singleton<UserDataMgr>.Instance.UserID + "_audio"))
        {
            Is_audio = PlayerPrefs.GetInt(Singleton<UserDataMgr>.Instance.UserID + "_audio");
        }
    }



    //设置音量
    public void SetVolume()
    {
        // Only a value of 1 changes anything, and then only by setting that volume to 0; other
        // values leave the current volumes as they are.
        if (Is_sound == 1)
        {
            SingletonMB<AudioManager>.Instance.MusicVolume = 0;
        }

        if (Is_audio == 1)
        {
            SingletonMB<AudioManager>.Instance.SoundVolume = 0;
        }
    }

    public void SetLanguage()
    {
        // The value 100 selects English; any other number is cast straight to LanguageType.
        if (systemSetInfo.using_language != 100)
        {
           LocalizationMgr.Type = ((LanguageType)systemSetInfo.using_language);
       }
       else
       {
          LocalizationMgr.Type = LanguageType.English;
        }
      
    }


    public string[] TermsServiceChina
    {
        get { return termsServiceChina; }
        set { termsServiceChina = value; }
    }

    public string[] TermsPrivacyChina
    {
        get { return termsPrivacyChina; }
        set { termsPrivacyChina = value; }
    }

    public string[] TermsServiceEnglish
    {
        get { return termsServiceEnglish; }
        set { termsServiceEnglish = value; }
    }

    public string[] TermsPrivacyEnglish
    {
        get { return termsPrivacyEnglish; }
        set { termsPrivacyEnglish = value; }
    }

    /// <summary>
    /// 服务器的分配
    /// </summary>
    public void SetServers(int id)
    {
        // Scans the whole list, so if several servers share the id, the last one wins.
        for (int i = 0; i < Singleton<UserDataMgr>.Instance.Servers.Count; i++)
        {
            if (Singleton<UserDataMgr>.Instance.Servers[i].id == id)
            {
               Servers = Singleton<UserDataMgr>.Instance.Servers[i];
            }
        }

        // The fallback runs only while Servers is null, so it picks the first server in the list
        // when no id matched and nothing was set before.
        if (Servers == null)
        {
            Servers = Singleton<UserDataMgr>.Instance.Servers[0];
        }
    }
}
