// Working replacement for PureMVC: the notification interface that mediators and commands receive.
using System;

namespace PureMVC.Interfaces
{
    public interface INotification
    {
        string Name { get; }

        void Receive(Action handler);
        void Receive<T>(Action<T> handler);
        void Receive<T1, T2>(Action<T1, T2> handler);
        void Receive<T1, T2, T3>(Action<T1, T2, T3> handler);
    }
}
