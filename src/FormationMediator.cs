/*
 * Answers the "update_formation" notification, but only while the active scene is named City. On
 * the first such call it finds the object tagged CityFormation and keeps its Formation component
 * as View. After that it reuses View and calls its UpdateFormation, which adds or removes soldier
 * models to match current counts.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

public class FormationMediator : BaseMediator<FormationMediator, Formation>
{
    public FormationMediator()
        : base(null)
    {

    }
    public override IList<string> ListNotificationInterests()
    {
        List<string> notiList = new List<string>();
        notiList.Add("update_formation");
        return notiList;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "update_formation":
                notification.Receive(UpdateFormation);
                break;
            default:
                break;
        }
    }

    private void UpdateFormation()
    {
        if (!SceneManager.GetActiveScene().name.Equals("City"))
        {
            return;
        }
        // The lookup runs only while View is unset. A found component is reused on later
        // notifications.
        if (View == null)
        {
            UnityEngine.GameObject formationObj = UnityEngine.GameObject.FindGameObjectWithTag("CityFormation");
            if (formationObj == null)
            {
                Debuger.LogError("FormationMediator UpdateFormation() No Find Formation Object");
                return;
            }

            View = formationObj.GetComponent<Formation>();
            if (View == null)
            {
                Debuger.LogError("FormationMediator UpdateFormation() No Find Formation Component");
                return;
            }
        }
        View.UpdateFormation();
    }
}
