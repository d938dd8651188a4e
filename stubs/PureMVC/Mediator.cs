// Working replacement for PureMVC: the mediator base of the project's screens.
using System.Collections.Generic;
using PureMVC.Interfaces;

namespace PureMVC.Patterns.Mediator
{
    public class Mediator
    {
        public Mediator(string mediatorName, object viewComponent = null)
        {
            MediatorName = mediatorName;
            ViewComponent = viewComponent;
        }

        public string MediatorName { get; protected set; }

        public object ViewComponent { get; set; }

        // The notification names that reach HandleNotification, read once at registration.
        public virtual IList<string> ListNotificationInterests()
        {
            return new List<string>();
        }

        public virtual void HandleNotification(INotification notification)
        {
        }

        public virtual void OnRegister()
        {
        }

        public virtual void OnRemove()
        {
        }
    }
}
