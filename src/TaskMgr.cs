using System;
using System.Collections;

/// <summary>
/// Runs coroutines as tasks that can be paused, resumed and stopped, and tell when they finish.
/// </summary>
public class TaskMgr : SingletonMB<TaskMgr>
{
    public class TaskState
    {
        private TaskMgr owner;
        private IEnumerator coroutine;
        private bool stopped;

        /// <summary>
        /// Raised once when the coroutine ends; the argument is true when Stop ended it.
        /// </summary>
        public event Action<bool> Finished;

        public bool Running { get; private set; }

        public bool Paused { get; private set; }

        public TaskState(TaskMgr owner, IEnumerator coroutine)
        {
            this.owner = owner;
            this.coroutine = coroutine;
        }

        public void Start()
        {
            if (Running)
                return;
            Running = true;
            owner.StartCoroutine(Run());
        }

        public void Stop()
        {
            stopped = true;
            Running = false;
        }

        public void Pause()
        {
            Paused = true;
        }

        public void Unpause()
        {
            Paused = false;
        }

        // Steps the coroutine one yield per frame while it runs, waiting in place while paused.
        private IEnumerator Run()
        {
            while (Running)
            {
                if (Paused)
                    yield return null;
                else if (coroutine != null && coroutine.MoveNext())
                    yield return coroutine.Current;
                else
                    Running = false;
            }
            if (Finished != null)
                Finished(stopped);
        }
    }

    public TaskState CreateTask(IEnumerator coroutine)
    {
        return new TaskState(this, coroutine);
    }
}
