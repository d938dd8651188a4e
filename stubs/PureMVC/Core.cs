// Working replacement for PureMVC: the Model (proxies), View (mediators and observers) and Controller (commands) registries.
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns.Command;
using PureMVC.Patterns.Mediator;
using PureMVC.Patterns.Proxy;

namespace PureMVC.Core
{
    public class Model
    {
        private readonly Dictionary<string, Proxy> proxyMap = new Dictionary<string, Proxy>();

        public void RegisterProxy(Proxy proxy)
        {
            proxyMap[proxy.ProxyName] = proxy;
            proxy.OnRegister();
        }

        public Proxy RetrieveProxy(string proxyName)
        {
            Proxy proxy;
            return proxyMap.TryGetValue(proxyName, out proxy) ? proxy : null;
        }
    }

    public class View
    {
        private readonly Dictionary<string, Mediator> mediatorMap = new Dictionary<string, Mediator>();
        // Observers of each notification name, in the order they were registered.
        private readonly Dictionary<string, List<KeyValuePair<object, Action<INotification>>>> observerMap =
            new Dictionary<string, List<KeyValuePair<object, Action<INotification>>>>();

        public void RegisterObserver(string notificationName, object context, Action<INotification> notify)
        {
            List<KeyValuePair<object, Action<INotification>>> observers;
            if (!observerMap.TryGetValue(notificationName, out observers))
                observerMap[notificationName] = observers = new List<KeyValuePair<object, Action<INotification>>>();
            observers.Add(new KeyValuePair<object, Action<INotification>>(context, notify));
        }

        public void NotifyObservers(INotification notification)
        {
            List<KeyValuePair<object, Action<INotification>>> observers;
            if (!observerMap.TryGetValue(notification.Name, out observers))
                return;
            // A copy, so that an observer may register or remove mediators while being notified.
            foreach (var observer in observers.ToArray())
                observer.Value(notification);
        }

        /// <summary>
        /// Removes every observer with this context for the name, where PureMVC's public
        /// RemoveObserver removes only the first match; here it is private and runs only from
        /// RemoveMediator.
        /// </summary>
        private void RemoveObserver(string notificationName, object context)
        {
            List<KeyValuePair<object, Action<INotification>>> observers;
            if (!observerMap.TryGetValue(notificationName, out observers))
                return;
            observers.RemoveAll(o => o.Key == context);
            if (observers.Count == 0)
                observerMap.Remove(notificationName);
        }

        public void RegisterMediator(Mediator mediator)
        {
            if (mediatorMap.ContainsKey(mediator.MediatorName))
                return;
            mediatorMap[mediator.MediatorName] = mediator;
            IList<string> interests = mediator.ListNotificationInterests();
            if (interests != null)
            {
                foreach (string name in interests)
                    RegisterObserver(name, mediator, mediator.HandleNotification);
            }
            mediator.OnRegister();
        }

        public Mediator RetrieveMediator(string mediatorName)
        {
            Mediator mediator;
            return mediatorMap.TryGetValue(mediatorName, out mediator) ? mediator : null;
        }

        public Mediator RemoveMediator(string mediatorName)
        {
            Mediator mediator;
            if (!mediatorMap.TryGetValue(mediatorName, out mediator))
                return null;
            mediatorMap.Remove(mediatorName);
            IList<string> interests = mediator.ListNotificationInterests();
            if (interests != null)
            {
                foreach (string name in interests)
                    RemoveObserver(name, mediator);
            }
            mediator.OnRemove();
            return mediator;
        }
    }

    public class Controller
    {
        private readonly View view;
        private readonly Dictionary<string, Func<SimpleCommand>> commandMap = new Dictionary<string, Func<SimpleCommand>>();

        public Controller(View view)
        {
            this.view = view;
        }

        // Each notification of the name runs a new command from the factory.
        public void RegisterCommand(string notificationName, Func<SimpleCommand> factory)
        {
            if (!commandMap.ContainsKey(notificationName))
                view.RegisterObserver(notificationName, this, ExecuteCommand);
            commandMap[notificationName] = factory;
        }

        private void ExecuteCommand(INotification notification)
        {
            Func<SimpleCommand> factory;
            if (commandMap.TryGetValue(notification.Name, out factory))
                factory().Execute(notification);
        }
    }
}
