/*
 * Wraps a task made by the TaskMgr singleton, forwarding start, stop and pause calls to it and
 * relaying its completion, with the manual flag, through Finished.
 */
using System.Collections;
using UnityEngine;

public class CoroutineTask
{
	public delegate void FinishedHandler(bool manual);

	private TaskMgr.TaskState task;

	public bool Running => task.Running;

	public bool Paused => task.Paused;

	public event FinishedHandler Finished;

	public CoroutineTask(IEnumerator c, bool autoStart = true)
	{
		task = SingletonMB<TaskMgr>.Instance.CreateTask(c);
		// TaskFinished reads Finished only when the task ends, so handlers added after
		// construction still run.
		task.Finished += TaskFinished;
		if (autoStart)
		{
			Start();
		}
	}

	public void Start()
	{
		task.Start();
	}

	public void Stop()
	{
		task.Stop();
	}

	public void Pause()
	{
		task.Pause();
	}

	public void Unpause()
	{
		task.Unpause();
	}

	private void TaskFinished(bool manual)
	{
		this.Finished?.Invoke(manual);
	}
}
