/*
 * Base class for UI panels built on FindNoder. It tracks a panel type, toggles visibility with
 * OnShow and OnHide hooks that fire only on an actual change, and closes by calling OnPreClose
 * before destroying the GameObject. It can attach a help button when the help table lists a given
 * interface name, and it plays open and close sounds chosen by panel name and type. Listener and
 * broadcast calls are forwarded to a LocalEventCenter that each panel owns.
 */
using System;
using UnityEngine;
using SoltaTo.PB.Table;

/// <summary>
/// 所有UI面板的基类
/// </summary>
public abstract class UIBase : FindNoder
{
    public UIType mUIType;

    public const string PreClose = "PreClose";
    /// <summary>
    /// This is an instance field, so every panel has its own LocalEventCenter.
    /// </summary>
    private LocalEventCenter EventCenter = new LocalEventCenter();

    /// <summary>
    /// 执行关闭
    /// </summary>
    public void Close()
    {
        OnPreClose();
        // Subclass cleanup in OnPreClose runs before the destroy request.
        UnityEngine.Object.Destroy(gameObject);
    }

    public void Show()
    {
        // Checking activeSelf keeps OnShow from firing when the panel is already active.
        if (gameObject.activeSelf == false)
        {
            gameObject.SetActive(true);
            OnShow();
        }
    }

    public void Hide()
    {
        if (gameObject.activeSelf == true)
        {
            gameObject.SetActive(false);
            OnHide();
        }
    }

    protected virtual void OnHide()
    {

    }

    protected virtual void OnShow()
    {
        
    }
    
    public virtual void OnPreClose()
    {

    }

    public virtual void OnCreate()
    {


    }

    public virtual void InitHelp(string name)
    {
        // The button is added only when HelpTable has an entry for name; otherwise the panel is
        // left unchanged.
        if (TableDataMgr.GetTable<HelpTable>().IsExsitByInterfaceName(name))
        {
            UnityEngine.Object prefab = Singleton<ResourceMgr>.Instance.Load<UnityEngine.Object>("Prefabs/UI/Panel/Help/HelpBtn", LoadType.Resources);
            GameObject help = UnityEngine.GameObject.Instantiate(prefab) as GameObject;
       
            if (help != null)
            {
                // The button is parented under this panel, drawn at depth 1000 and anchored to the
                // parent's top-right corner, spanning 173 to 119 pixels left of the right edge and
                // 62 to 12 below the top.
                ComUtil.AttachIdentity(transform, help.transform);
                help.GetComponent<UISprite>().depth = 1000;
                help.GetComponent<UISprite>().SetAnchor(help.transform.parent.gameObject, 1.00f, -173, 1f, -62, 1f, -119, 1f, -12);
                help.GetComponent<UISprite>().MakePixelPerfect();
                // The closure captures name, so a click opens help for the same interface name
                // that was checked above.
                UITransEvent.Get(help).onClick = () => {
                    AppFacade.Instance.SendNotification<string>("ShowHelpWindow", name);
                };
            }
        }
    }

    //--------------------播放窗口开关音效---------------------
    //播放窗口打开声音
    public void PlaySoundOpenWindow(UIBase uibase)
    {
        // Two names get their own sound, and the logo and hot-fix panels return silently. Every
        // other panel then falls through to the Full check, so a Full panel with a special sound
        // plays both sounds.
        switch (uibase.name)
        {
            case "LionSkillUpgrade Popup"://狮子技能点分配面板
                SingletonMB<AudioManager>.Instance.PlaySound(GameSoundEnum.CITY_LION_SKILL_ASSIGN);
                break;
            case "UpgradePrompt Panel"://升级面板
                SingletonMB<AudioManager>.Instance.PlaySound(GameSoundEnum.HERO_LEVEL_UP);
                break;
            case "Logo Panel"://logo面板不需要声音
                return;
            case "ResHotFix Panel"://热更面板不需要声音
                return;
        }
        if (uibase.mUIType == UIType.Full) {
			SingletonMB<AudioManager>.Instance.PlaySound (GameSoundEnum.CITY_CLICK);
		}
    }

    /// <summary>
    /// 播放窗口关闭声音
    /// </summary>
    /// <param name="uibase"></param>
    public void PlaySoundCloseWindow(UIBase uibase)
	{
		// Only Full panels play a close sound.
		if(uibase.mUIType == UIType.Full){
			SingletonMB<AudioManager>.Instance.PlaySound(GameSoundEnum.CITY_CLICK);
		} 
	}

	//---------------------------优化事件-------------------

	public void AddListener(string eventType, Callback handler)
	{
		// These wrappers forward unchanged to this panel's own event center.
		EventCenter.AddListener(eventType, handler);
	}

	public void AddListener<T>(string eventType, Callback<T> handler)
	{
		EventCenter.AddListener<T>(eventType, handler);
	}

	public void AddListener<T, U>(string eventType, Callback<T, U> handler)
	{
		EventCenter.AddListener<T, U>(eventType, handler);
	}

	public void AddListener<T, U, V>(string eventType, Callback<T, U, V> handler)
	{
		EventCenter.AddListener<T, U, V>(eventType, handler);
	}

	//--------------------移除监听

	public void RemoveListener(string eventType, Callback handler)
	{
		EventCenter.RemoveListener(eventType, handler);
	}

	public void RemoveListener<T>(string eventType, Callback<T> handler)
	{
		EventCenter.RemoveListener<T>(eventType, handler);
	}

	public void RemoveListener<T, U>(string eventType, Callback<T, U> handler)
	{
		EventCenter.RemoveListener<T, U>(eventType, handler);
	}

	public void RemoveListener<T, U, V>(string eventType, Callback<T, U, V> handler)
	{
		EventCenter.RemoveListener<T, U, V>(eventType, handler);
	}

	//--------------------广播操作
	public void Broadcast(string eventType)
	{
		EventCenter.Broadcast(eventType);
	}

	public void Broadcast<T >(string eventType, T arg1)
	{
		EventCenter.Broadcast(eventType, arg1);
	}

	public void Broadcast<T, U>(string eventType, T arg1, U arg2)
	{
		EventCenter.Broadcast(eventType, arg1, arg2);
	}

	public void Broadcast<T, U, V>(string eventType, T arg1, U arg2, V arg3)
	{
		EventCenter.Broadcast(eventType, arg1, arg2, arg3);
	}
}
