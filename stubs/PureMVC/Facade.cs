// Working replacement for PureMVC: the facade that builds the registries and sends notifications.
using System;
using PureMVC.Core;
using PureMVC.Interfaces;
using PureMVC.Patterns.Command;
using PureMVC.Patterns.Observer;

namespace PureMVC.Patterns.Facade
{
    public class Facade
    {
        private Model model;
        private Controller controller;
        private View view;

        /// <summary>
        /// Unlike PureMVC's facade, this is no singleton: each construction builds its own model,
        /// view and controller, and a second one does not throw.
        /// </summary>
        public Facade()
        {
            InitializeModel();
            InitializeController();
            InitializeView();
        }

        protected virtual void InitializeModel()
        {
            if (model == null)
                model = new Model();
        }

        protected virtual void InitializeController()
        {
            if (view == null)
                view = new View();
            if (controller == null)
                controller = new Controller(view);
        }

        protected virtual void InitializeView()
        {
            if (view == null)
                view = new View();
        }

        public void RegisterCommand(string notificationName, Func<SimpleCommand> factory)
        {
            controller.RegisterCommand(notificationName, factory);
        }

        public void RegisterProxy(Proxy.Proxy proxy)
        {
            model.RegisterProxy(proxy);
        }

        public Proxy.Proxy RetrieveProxy(string proxyName)
        {
            return model.RetrieveProxy(proxyName);
        }

        public void RegisterMediator(Mediator.Mediator mediator)
        {
            view.RegisterMediator(mediator);
        }

        public Mediator.Mediator RetrieveMediator(string mediatorName)
        {
            return view.RetrieveMediator(mediatorName);
        }

        public Mediator.Mediator RemoveMediator(string mediatorName)
        {
            return view.RemoveMediator(mediatorName);
        }

        public void NotifyObservers(INotification notification)
        {
            view.NotifyObservers(notification);
        }

        public void SendNotification(string notificationName)
        {
            NotifyObservers(new Notification(notificationName));
        }

        /// <summary>
        /// PureMVC sends a name, a body and a type; here up to three positional arguments go
        /// instead, read back in order through Receive.
        /// </summary>
        public void SendNotification<T>(string notificationName, T arg)
        {
            NotifyObservers(new Notification(notificationName, arg));
        }

        public void SendNotification<T1, T2>(string notificationName, T1 arg1, T2 arg2)
        {
            NotifyObservers(new Notification(notificationName, arg1, arg2));
        }

        public void SendNotification<T1, T2, T3>(string notificationName, T1 arg1, T2 arg2, T3 arg3)
        {
            NotifyObservers(new Notification(notificationName, arg1, arg2, arg3));
        }
    }
}
