/*
 * Holds per-item state for a batch of IThreadWork items: each item gets a ThreadWorkState with its
 * own unsignaled AutoResetEvent and the shared safe-mode flag, alongside a cap on concurrent
 * worker threads. Dispose closes every wait handle and drops the references.
 */
using System.Threading;
using UnityEngine;


namespace SoltaTo.Threading {
	public class ThreadWorkData{
		
		public ThreadWorkData(IThreadWork[] threadWorks,bool isSafeMode=true,int maxWorkingThreads=-1)
		{
			// With null input, WorkStates stays null and MaxWorkingThreads stays 0.
			if(threadWorks == null)
				return;

			WorkStates = new ThreadWorkState[threadWorks.Length];

			for (int i = 0; i < threadWorks.Length; i++) {
				ThreadWorkState workState = new ThreadWorkState();
				workState.WaitHandle =new AutoResetEvent(false);
				workState.ThreadWork = threadWorks[i];
				workState.IsSafeMode = isSafeMode;
				WorkStates[i] = workState;
			}
			// A non-positive cap defaults to processor count minus one, but at least 1: 8 cores
			// give 7, and 1 core gives 1.
			if(maxWorkingThreads<=0)
				MaxWorkingThreads = Mathf.Max(SystemInfo.processorCount-1,1);
			else
				MaxWorkingThreads = maxWorkingThreads;
		}
		
		
		public ThreadWorkState[] WorkStates{get;set;}
		
		public int MaxWorkingThreads{get;set;}
		
		//正式的Dispose在这里
		public void Dispose(){
			//清除WorkStates
			if( WorkStates != null)
			{
				for (int i = 0; i < WorkStates.Length; i++)
				{
					ThreadWorkState workState = WorkStates[i];
					if(workState.WaitHandle != null){
						workState.WaitHandle.Close();
					}
					workState.WaitHandle = null;
					workState.ThreadWork = null;
				}
			}
			WorkStates = null;
		}
		
	}
}
