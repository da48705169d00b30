/*
 * Returns a task that completes once after the given delay, using a single-shot timer.
 */
using System.Threading.Tasks;

namespace DorreLia.Services
{
	public static class DelayService
	{
		/// <summary>
		/// A zero or negative value throws when it is assigned to Interval.
		/// </summary>
		public static Task Delay(double milliseconds)
		{
			var tcs = new TaskCompletionSource<bool>();
			var timer = new System.Timers.Timer();
			timer.Elapsed += (obj, args) =>
			{
				// TrySetResult is used because the task must complete only once.
				tcs.TrySetResult(true);
			};
			timer.Interval = milliseconds;
			timer.AutoReset = false;
			timer.Start();
			return tcs.Task;
		}
	}
}
