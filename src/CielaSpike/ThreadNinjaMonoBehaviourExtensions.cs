/*
 * Wraps an IEnumerator routine in a Task and starts that Task as a Unity coroutine on the
 * behaviour; one overload also hands the Task back through out.
 */
using System.Collections;
using UnityEngine;

namespace CielaSpike
{
	public static class ThreadNinjaMonoBehaviourExtensions
	{
		public static Coroutine StartCoroutineAsync(this MonoBehaviour behaviour, IEnumerator routine, out Task task)
		{
			task = new Task(routine);

			return behaviour.StartCoroutine(task);
		}
		
		public static Coroutine StartCoroutineAsync(this MonoBehaviour behaviour, IEnumerator routine)
		{
			Task task;
			
			return behaviour.StartCoroutineAsync(routine, out task);
		}
	}
}
