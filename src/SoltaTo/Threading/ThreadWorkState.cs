using System.Threading;

namespace SoltaTo.Threading
{
	/// <summary>
	/// One work item of a ThreadWorkData batch with the handle signalled when it is done.
	/// </summary>
	public class ThreadWorkState
	{
		public AutoResetEvent WaitHandle { get; set; }

		public IThreadWork ThreadWork { get; set; }

		public bool IsSafeMode { get; set; }
	}
}
