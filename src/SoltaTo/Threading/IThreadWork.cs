/*
 * Declares the thread-work interface, which pairs running a unit of work with aborting it.
 * Alongside it are delegate shapes for completion callbacks, per-item executors and dispatched
 * calls that return nothing or an object.
 */
namespace SoltaTo.Threading
{
    /// <summary>接口线程工作
    /// </summary>
    public interface IThreadWork
    {
        /// <summary>线程命令
        /// </summary>
        void ExecuteThreadWork();

        /// <summary>中断线程
        /// </summary>
        void AbortThreadWork();
    }

    /// <summary>
    /// ThreadComplete and ThreadWorkComplete take IThreadWork; the generic forms take any work type
    /// T, and MultiThreadWorkComplete also passes firstIndex and lastIndex.
    /// </summary>
    public delegate void ThreadComplete(IThreadWork[] threadWorks);
    public delegate void MultiThreadComplete<T>(T[] WorkLoads);
    public delegate void MultiThreadWorkComplete<T>(T[] WorkLoads, int firstIndex, int lastIndex);
    public delegate void ThreadWorkComplete(IThreadWork threadWork);

    /// <summary>
    /// Executor variants differ only in the extra index and argument parameters.
    /// </summary>
    public delegate void ThreadWorkExecutor<T>(T threadWork);
    public delegate void ThreadWorkExecutorIndex<T>(T threadWork, int index);
    public delegate void ThreadWorkExecutorArg<T>(T threadWork, object argument);
    public delegate void ThreadWorkExecutorArgIndex<T>(T threadWork, int index, object argument);

    public delegate void ThreadDispatcherDelegate();
    public delegate object ThreadDispatcherDelegateReturn();

    public delegate void ThreadDispatcherDelegateArg(object arg);
    public delegate object ThreadDispatcherDelegateArgReturn(object arg);
}
