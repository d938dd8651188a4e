/*
 * Runs named callbacks on background pool threads and hands their completion callbacks to
 * whichever thread calls Update. RunAsync registers a ThreadModel under a unique name in
 * _ThreadDic and queues ThreadHelperStart on the ThreadPool, which starts a Task for BeginCallBack
 * and chains ThreadFinishCallBack after it. That continuation marks the model finished and, under
 * a lock, enqueues either the EndCallBack or a removal of the entry into _ImmediatelyThreadList,
 * which Update drains and invokes in order. Entries with an EndCallBack stay registered after they
 * finish, so RunThreadAgain can rerun them; entries without one disappear once Update has run.
 */
using System;
using System.Threading;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// 线程工具类
/// </summary>
public class ThreadHelper
{
    /// <summary>
    /// Lazily created singleton; every RunAsync and RunThreadAgain overload returns it rather than
    /// this.
    /// </summary>
    private static ThreadHelper instance;

    /// <summary>
    /// Callbacks waiting for Update; pool threads and MainThreadCallBack add to it, always while
    /// locking the queue itself.
    /// </summary>
    private Queue<ImmediatelyThread> _ImmediatelyThreadList = new Queue<ImmediatelyThread>();

    private Dictionary<string, ThreadModel> _ThreadDic = new Dictionary<string, ThreadModel>();    

	public ThreadHelper() { }

    public static ThreadHelper Instance
    {
        get
        {
            // The first access creates the singleton and makes sure a GameObject named "_Theard"
            // with a ThreadHelperLoop exists; only an object created here is marked
            // DontDestroyOnLoad, and a ThreadHelper built with the public constructor skips this
            // setup.
            if (instance == null)
            {
                instance = new ThreadHelper();
                GameObject obj = GameObject.Find("_Theard");

                if (obj == null)
                {
                    obj = new GameObject("_Theard");
                    UnityEngine.Object.DontDestroyOnLoad(obj);

                    obj.AddComponent<ThreadHelperLoop>();
                }
                else
                {
                    ThreadHelperLoop loop = obj.GetComponent<ThreadHelperLoop>();
                    if (loop == null)
                    {
                        obj.AddComponent<ThreadHelperLoop>();
                    }
                }
            }

            return instance;
        }
    }

    /// <summary>
    /// 在子线程中运行方法
    /// </summary>
    /// <param name="threadName">线程名称，不能为空，不能相同</param>
    /// <param name="fun">线程执行的方法</param>
    /// <param name="args">线程执行方法中的参数</param>
    public ThreadHelper RunAsync(string threadName, ThreadCallBack fun, object args)
    {
        // Passes null for the end callback, so after the run the entry is removed by Update
        // instead of kept for RunThreadAgain.
        return RunAsync(threadName, fun, args, null, null);
    }

    /// <summary>
    /// 在子线程中运行方法
    /// </summary>
    /// <param name="threadName">线程名称，不能为空，不能相同</param>
    /// <param name="fun">线程执行的方法</param>
    /// <param name="beginArgs">线程执行方法中的参数</param>
    /// <param name="callBack">线程执行完后在主线程执行的方法(可以为空)</param>
    /// <param name="endArgs">主线程执行方法中的参数</param>
    public ThreadHelper RunAsync(string threadName, ThreadCallBack fun, object beginArgs, ThreadCallBack callBack, object endArgs)
    {        
        // A finished entry of the same name is rerun with its stored callbacks and arguments, and
        // the values passed here are ignored: after "load" finished with f1 and was kept,
        // RunAsync("load", f2, x) runs f1 again with its old arguments.
        if (_ThreadDic.ContainsKey(threadName))
        {
            if (_ThreadDic[threadName].IsOver) //该线程标识的线程已经执行完毕
            {
                Debug.LogWarning("正在重复执行名字为：" + threadName + "的线程！");
                _ThreadDic[threadName].IsStart = true;
                ThreadPool.QueueUserWorkItem(ThreadHelperStart, _ThreadDic[threadName]);           
            }
            else
            {
                // A name whose run has not finished is rejected, including one whose BeginCallBack
                // was null and which therefore never finishes.
                throw new Exception("名字为：" + threadName + "的线程已经存在");
            }            
        }
        else
        {
            _ThreadDic.Add(threadName, new ThreadModel()
            {
                BeginCallBack = fun,
                BeginArgs = beginArgs,
                EndCallBack = callBack,
                EndArgs = endArgs,
                Name = threadName
            });

            _ThreadDic[threadName].IsStart = true;
            ThreadPool.QueueUserWorkItem(ThreadHelperStart, _ThreadDic[threadName]);                     
        }        
        
        return Instance;
    }

    /// <summary>
    /// Requeues a finished entry unchanged; an unfinished one only logs an error, and an unknown
    /// name throws, which also happens once Update has removed a finished entry that had no
    /// EndCallBack.
    /// </summary>
    public ThreadHelper RunThreadAgain(string threadName)
    {
        if (_ThreadDic.ContainsKey(threadName))
        {
            if (_ThreadDic[threadName].IsOver)
            {               
                _ThreadDic[threadName].IsStart = true;
                ThreadPool.QueueUserWorkItem(ThreadHelperStart, _ThreadDic[threadName]);
            }
            else
            {
                Debug.LogError("名字为：" + threadName + "的线程还没有执行完毕，请等待其执行完毕！");
            }                            
        }
        else
        {
            throw new Exception("名字为：" + threadName + "的线程不存在！");
        }

        return Instance;
    }

    public ThreadHelper RunThreadAgain(string threadName, object args)
    {
        if (_ThreadDic.ContainsKey(threadName))
        {
            if (_ThreadDic[threadName].IsOver)
            {
                // Only the begin argument is replaced; the begin callback, end callback and end
                // argument stay as stored.
                _ThreadDic[threadName].BeginArgs = args;
                _ThreadDic[threadName].IsStart = true;
                ThreadPool.QueueUserWorkItem(ThreadHelperStart, _ThreadDic[threadName]);
            }
            else
            {
                Debug.LogError("名字为：" + threadName + "的线程还没有执行完毕，请等待其执行完毕！");
            }
        }
        else
        {
            throw new Exception("名字为：" + threadName + "的线程不存在！");
        }

        return Instance;
    }

    public ThreadHelper RunThreadAgain(string threadName, ThreadCallBack callBack, object beginArgs, object endArgs)
    {
        if (_ThreadDic.ContainsKey(threadName))
        {
            if (_ThreadDic[threadName].IsOver)
            {
                // The end callback and both arguments are replaced, but the entry keeps its
                // original BeginCallBack; passing a null callBack makes Update remove the entry
                // after this run.
                _ThreadDic[threadName].EndCallBack = callBack;
                _ThreadDic[threadName].BeginArgs = beginArgs;
                _ThreadDic[threadName].EndArgs = endArgs;
                _ThreadDic[threadName].IsStart = true;
                ThreadPool.QueueUserWorkItem(ThreadHelperStart, _ThreadDic[threadName]);
            }
            else
            {
                Debug.LogError("名字为：" + threadName + "的线程还没有执行完毕，请等待其执行完毕！");
            }
        }
        else
        {
            throw new Exception("名字为：" + threadName + "的线程不存在！");
        }

        return Instance;
    }

    /// <summary>
    /// 在主线程中调用
    /// </summary>    
    /// <param name="callBack">需要在主线程中运行的时候调用的方法</param>
    /// <param name="args">参数</param>
    public ThreadHelper MainThreadCallBack(ThreadCallBack callBack, object args)
    {
        lock (_ImmediatelyThreadList)
        {
            _ImmediatelyThreadList.Enqueue(new ImmediatelyThread() 
            {
                CallBack = callBack,
                Args = args
            });
        }

        return Instance;
    }

    /// <summary>
    /// 判断线程是否执行完毕
    /// </summary>
    /// <param name="threadName">线程名称</param>
    public bool IsOver(string threadName)
    {
        // Entries without an EndCallBack are removed by Update after finishing, so polling them
        // after that throws instead of returning true.
        if (_ThreadDic.ContainsKey(threadName))
        {
            return _ThreadDic[threadName].IsOver;
        }
        else
        {
            throw new Exception("名字为：" + threadName + "的线程不存在！");
        }
    }

    /// <summary>
    /// 判断线程是否存在
    /// </summary>
    public bool IsContains(string threadName)
    {
        return _ThreadDic.ContainsKey(threadName);
    }

    /// <summary>
    /// 清除线程
    /// </summary>
    public void RemoveThread(string threadName)
    {
        if (_ThreadDic.ContainsKey(threadName))
        {
            // Only finished entries are removed; one still marked unfinished just logs a warning
            // and stays registered.
            if (_ThreadDic[threadName].IsOver)
            {
                lock (this)
                {
                    _ThreadDic.Remove(threadName);
                }
            }
            else
            {
                Debug.LogWarning("名字为：" + threadName + "的线程正在执行！");
            }
        }
        else
        {
            Debug.LogWarning("名字为：" + threadName + "的线程不存在，或者已执行完成！");
        }     
    }

    /// <summary>
    /// 清除所有线程
    /// </summary>
    public void RemoveThreadAll()
    {
        // Running entries are cleared too; their continuations still run and queue their
        // callbacks.
        _ThreadDic.Clear();
    }

    private void ThreadHelperStart(object state)
    {
        // Runs on a ThreadPool thread and only starts the Task, so BeginCallBack runs on a second
        // pool thread. When BeginCallBack is null nothing runs and IsOver stays false, so the name
        // stays blocked until RemoveThreadAll.
        ThreadModel model = (ThreadModel)state;

        if (model.BeginCallBack != null)
        {            
            // The delegate runs on a pool thread (delegate BeginInvoke is not supported on .NET),
            // then ThreadFinishCallBack is called with the model as AsyncState.
            System.Threading.Tasks.Task task = System.Threading.Tasks.Task.Factory.StartNew(m => model.BeginCallBack(model.BeginArgs), model);
            // With no options the continuation runs whether the task completed or faulted, so
            // IsOver is set in both cases.
            task.ContinueWith(ThreadFinishCallBack);
            model.CallBackResult = task;
        }        
    }

    /// <summary>
    /// 线程执行结束后的方法
    /// </summary>    
    /// <param name="ar">线程执行的方法的对象</param>
    private void ThreadFinishCallBack(IAsyncResult ar)
    {        
        //获取传递过来的参数
        ThreadModel model = (ThreadModel)ar.AsyncState;
        bool failed = false;
        try
        {
            // ar is the Task that ran BeginCallBack (see ThreadHelperStart); Wait rethrows its exception.
            ((System.Threading.Tasks.Task)ar).Wait();
        }
        catch (Exception e)
        {
            Debug.LogException(e);
            failed = true;
        }
        // IsOver becomes true before the end callback is queued, so the entry can be rerun before
        // this run's EndCallBack has executed on Update.
        model.IsOver = true;

        if (model.EndCallBack != null)
        {
            // A failed run with an end callback queues nothing, so the entry stays registered as
            // finished and its EndCallBack is skipped for that run.
            if (!failed)
            lock (_ImmediatelyThreadList)
            {
                _ImmediatelyThreadList.Enqueue(new ImmediatelyThread()
                {
                    CallBack = model.EndCallBack,
                    Args = model.EndArgs
                });
            }
        }
        else
        {
            // The entry is removed on the main thread by Update, where the dictionary is used.
            lock (_ImmediatelyThreadList)
            {
                // The removal goes by name, so it deletes whatever entry holds that name when
                // Update runs, including a newer one registered after a RemoveThreadAll.
                _ImmediatelyThreadList.Enqueue(new ImmediatelyThread()
                {
                    CallBack = delegate { _ThreadDic.Remove(model.Name); },
                    Args = null
                });
            }
        }
    }

    public void Update()
    {
        // Each callback runs while the queue lock is held, so finishing pool threads wait for it,
        // and a callback that calls MainThreadCallBack re-enters the lock and has its item run in
        // this same loop. A callback that throws ends the call and leaves later items for the next
        // Update.
        while (_ImmediatelyThreadList.Count > 0)
        {
            lock (_ImmediatelyThreadList)
            {
                ImmediatelyThread model = _ImmediatelyThreadList.Dequeue();
                if (model.CallBack != null)
                {                    
                    model.CallBack(model.Args);
                }
            }
        }
    }

    private class ThreadModel
    {
        public ThreadModel()
        {
            IsStart = false;
            BeginCallBack = null;
            EndCallBack = null;
            IsOver = false;
        }

        /// <summary>
        /// 线程名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 是否执行结束
        /// </summary>
        public bool IsOver { get; set; }

        /// <summary>
        /// 线程是否开始
        /// </summary>
        public bool IsStart { get; set; }

        /// <summary>
        /// 线程中需要执行的方法
        /// </summary>
        public ThreadCallBack BeginCallBack { get; set; }

        /// <summary>
        /// 线程执行之后的操作
        /// </summary>
        public IAsyncResult CallBackResult { get; set; }

        /// <summary>
        /// 线程执行结束后在主线程中执行的方法
        /// </summary>
        public ThreadCallBack EndCallBack { get; set; }

        /// <summary>
        /// 线程需要的参数
        /// </summary>
        public object BeginArgs { get; set; }

        /// <summary>
        /// 线程执行结束后当在主线程中执行方法的参数
        /// </summary>
        public object EndArgs { get; set; }
    }

    /// <summary>
    /// 需要在主线程中立即执行的线程
    /// </summary>
    private class ImmediatelyThread
    {
        public ImmediatelyThread()
        {
        }

        public ThreadCallBack CallBack { get; set; }

        public object Args { get; set; }
    }
}
