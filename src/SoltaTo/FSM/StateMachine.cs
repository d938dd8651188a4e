/*
 * Generic finite state machine keyed by an enum-like struct T, with U the concrete machine type
 * handed to each state. States are registered with AddState, then Initialize binds them to the
 * machine, runs their Initialize and enters the start state. After that, ChangeState exits the
 * current state and enters the target when the current state allows it, and UpdateState runs the
 * current state's Execute each time it is called. LastState records the state left by the most
 * recent change.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.FSM;

namespace SoltaTo.FSM
{
	/// <summary>
	/// 状态机基类
	/// </summary>
	public abstract class StateMachine<T, U> where T : struct,  IConvertible, IComparable where U : StateMachine<T, U>
	{
        /// <summary>
        /// 状态机数据
        /// </summary>
		private Dictionary<T, State<T, U>> states = new Dictionary<T, State<T, U>>();

        /// <summary>
        /// 获取当前状态
        /// </summary>
        public State<T, U> CurrentState { get; private set; }

        /// <summary>
        /// 获取上一状态
        /// </summary>
        public State<T, U> LastState { get; private set; }

        /// <summary>
        /// 初始化状态机
        /// </summary>
        /// <param name="state"></param>
        /// <param name="machine"></param>
        /// <param name="args"></param>
        public void Initialize(T state, U machine, params object[] args)
        {
            // Only states added before this call get Machine set and Initialize run, so AddState
            // must come first.
            foreach (var value in states)
            {
                value.Value.Machine = machine;
				value.Value.Initialize();
            }

            CurrentState = GetState(state);
            // Start and last state are the same until the first ChangeState.
            LastState = CurrentState;
            if(CurrentState != null)
			    CurrentState.Enter(args);
		}
        /// <summary>
        /// 添加状态基类
        /// </summary>
        /// <param name="state"></param>
        public void AddState<W>(W state) where W : State<T, U>
        {
            // A second state with the same SelfState is ignored; the first registration stays.
            if (!states.ContainsKey(state.SelfState))
                states.Add(state.SelfState, state);
        }
        /// <summary>
        /// 改变状态
        /// </summary>
        /// <param name="state"></param>
        public virtual void ChangeState(T state, params object[] args)
        {
            if (!states.ContainsKey(state) || states[state] == null)
            {
                Debuger.LogError("状态机查找不到状态：" + state.ToString());
                return;
            }

            // Requires Initialize to have set a current state; the current state's IsTransition
            // decides, allowing any target when its Transition flag is off.
            if (!CurrentState.IsTransition(state))
            {
                Debuger.LogError("状态机查找不到状态转换条件：" + state.ToString());
                return;
            }

            // Changing to the state already current still runs its Exit and then Enter, and both
            // receive the same args.
            LastState = CurrentState;
            CurrentState.Exit(args);
            CurrentState = states[state];
            CurrentState.Enter(args);
        }

        /// <summary>
        /// 更新状态
        /// </summary>
        /// <param name="args"></param>
        public void UpdateState(params object[] args)
        {
            if (CurrentState != null)
            {
                CurrentState.Execute(args);
            }
        }

        /// <summary>
        /// 查询状态
        /// </summary>
        /// <returns></returns>
        public State<T, U> GetState(T state)
        {
            if (!states.ContainsKey(state)) {
				Debuger.LogError (state + " Not Find");
                return null;
            }
            return states[state];
        }

        /// <summary>
        /// 当前是否处于某种状态
        /// </summary>
        /// <returns></returns>
        public bool IsCurrentState(T state)
        {
            if (CurrentState.SelfState.CompareTo(state) == 0)
                return true;

            return false;
        }

        /// <summary>
        /// 上一状态是否为某种状态
        /// </summary>
        /// <returns></returns>
        public bool IsLastState(T state)
        {
            if (LastState.SelfState.CompareTo(state) == 0)
                return true;

            return false;
        }

        /// <summary>
        /// 当前是否处于某种状态
        /// </summary>
        /// <returns></returns>
        public bool IsCurrentState(State<T, U> state)
        {
            // Compares by reference, so only the registered State instance itself matches.
            if (CurrentState == state)
                return true;
            return false;
        }
    }
}
