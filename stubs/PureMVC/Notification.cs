// Working replacement for PureMVC: a named notification carrying up to three typed arguments.
using System;
using PureMVC.Interfaces;

namespace PureMVC.Patterns.Observer
{
    public class Notification : INotification
    {
        private readonly object[] args;

        public Notification(string name, params object[] args)
        {
            Name = name;
            this.args = args ?? new object[0];
        }

        public string Name { get; private set; }

        // A missing argument reads as the type's default; a wrong type throws InvalidCastException.
        private T Arg<T>(int index)
        {
            object value = index < args.Length ? args[index] : null;
            return value == null ? default(T) : (T)value;
        }

        public void Receive(Action handler)
        {
            handler();
        }

        public void Receive<T>(Action<T> handler)
        {
            handler(Arg<T>(0));
        }

        public void Receive<T1, T2>(Action<T1, T2> handler)
        {
            handler(Arg<T1>(0), Arg<T2>(1));
        }

        public void Receive<T1, T2, T3>(Action<T1, T2, T3> handler)
        {
            handler(Arg<T1>(0), Arg<T2>(1), Arg<T3>(2));
        }
    }
}
