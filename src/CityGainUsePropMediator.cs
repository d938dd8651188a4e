/*
 * Opens the city gain prop window for one buff type and keeps it current when global buffs change.
 * "showCityGainSubWin" stores the requested type and pushes the window asynchronously. Once the
 * window loads, it hooks PreClose and fills the window for that type. "globalBuffChange" redraws
 * the open window only when the changed buff's config type matches the stored one. A -1 id, a
 * closed window or an unknown buff id are ignored.
 */
using System.Collections.Generic;

public class CityGainUsePropMediator : BaseMediator<CityGainUsePropMediator, CityGainUsePropWindow>
{
    /// <summary>
    /// Kept across notifications so that buff changes can be matched against the type being shown.
    /// </summary>
    private BuffType curType = BuffType.None;

    public CityGainUsePropMediator() : base(null) { }

    // 添加相应按钮监听事件
    private void AddEvent()
    {
        if (View)
        {
            View.AddListener(PreClose, OnPreClose);
        }
    }
    // 移除相应按钮监听事件
    private void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener(PreClose, OnPreClose);
        }
    }

    // Window前置关闭事件
    private void OnPreClose()
    {
        RemoveEvent();
        View = null;
    }

    public override IList<string> ListNotificationInterests()
    {
        return new List<string>()
        {
            "showCityGainSubWin",
            "globalBuffChange"
        };
    }

    public override void HandleNotification(PureMVC.Interfaces.INotification notification)
    {
        switch (notification.Name)
        {
            case "showCityGainSubWin":
                notification.Receive<BuffType>(HandleShowCityGainUseProp);
                break;
            case "globalBuffChange":
                notification.Receive<int>(HandleGlobalBuffChange);
                break;
            default:
                break;
        }
    }

    #region Handle_method

	private void HandleShowCityGainUseProp(BuffType type)
    {
        curType = type;

        Singleton<UIMgr>.Instance.PushUIAsync<CityGainUsePropWindow>("Prefabs/UI/Panel/CityGain/CityGainUseProp Panel",
            (a) =>
            {
                if (a != null)
                {
                    View = a;
                    AddEvent();
                    // Reads curType rather than the handler's parameter, so if a second request
                    // arrives before loading finishes, the window fills for the newest type.
                    a.RefreshView(curType);
                }
            }, UIMgr.Layer.UI);
    }

    private void HandleGlobalBuffChange(int changedId)
    {
        if (changedId == -1)
            return;

        if (View == null)
            return;

        GlobalBuff globalBuff = Singleton<GlobalBuffMgr>.Instance.GetGlobalBuff(changedId);
        if (globalBuff == null)
        {
            return;
        }

        if (globalBuff.cfgTable.Type == (int)curType)
        {
            View.RefreshView(curType);
        }
    }
    #endregion
}
