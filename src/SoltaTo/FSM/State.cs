using System;
using System.Collections.Generic;

namespace SoltaTo.FSM
{
    /// <summary>
    /// 状态机状态基类
    /// </summary>
    public class State<T, U> where T : struct,  IConvertible, IComparable where U : StateMachine<T, U>
    {
        /// <summary>
        /// SelfState is the key StateMachine.AddState registers this state under, so it must be
        /// unique within one machine.
        /// </summary>
        public State(T state)
        {
            SelfState = state;
        }

        /// <summary>
        /// 所属状态机
        /// </summary>
        public U Machine { get; set; }

        /// <summary>
        /// 自己状态标学
        /// </summary>
        public T SelfState { get; set; }

        /// <summary>
        /// 是否开启状态条件转换
        /// </summary>
        public bool Transition { get; set; }

        /// <summary>
        /// 装载状态转换条件资源
        /// </summary>
        private List<T> list = new List<T>();

        /// <summary>
        /// 添加转换条件状态
        /// </summary>
        /// <param name="state"></param>
        public void AddTransition(T state)
        {
            // Duplicates are ignored, so the list holds each target once.
            if (list.Contains(state))
                return;

            list.Add(state);
        }

        /// <summary>
        /// 移除转换条件状态
        /// </summary>
        /// <param name="state"></param>
        public void DeleteTransition(T state)
        {
            // Removing a target that was never added does nothing.
            if (!list.Contains(state))
                return;

            list.Remove(state);
        }

        /// <summary>
        /// 可以转换该状态
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public bool IsTransition(T state)
        {
            // With Transition off, any target is allowed. With it on, only targets added through
            // AddTransition are allowed.
            if (!Transition || (Transition && list.Contains(state)))
                return true;

            return false;
        }

		/// <summary>
		/// 初始化状态
		/// </summary>
		public virtual void Initialize()
		{
		}

        /// <summary>
        /// 进入状态方法
        /// </summary>
        /// <param name="args"></param>
        public virtual void Enter(params object[] args)
        {

        }

        /// <summary>
        /// 状态机进入该状态后，每帧执行的方法
        /// </summary>
        /// <param name="args"></param>
        public virtual void Execute(params object[] args)
        {

        }

        /// <summary>
        /// 退出该状态执行的方法
        /// </summary>
        /// <param name="args"></param>
        public virtual void Exit(params object[] args)
        {

        }
    }

}
