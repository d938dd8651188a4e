// Working replacement for PureMVC: the command base; a new instance runs for each notification it is registered for.
using PureMVC.Interfaces;

namespace PureMVC.Patterns.Command
{
    public class SimpleCommand
    {
        public virtual void Execute(INotification notification)
        {
        }
    }
}
