/*
 * Runs the subclass's Routine on a new thread and tracks it with two manual-reset events. stopped
 * is set while idle and after Routine returns; cancellationRequired is set by Stop and polled by
 * the routine. Because stopped starts set, a fresh task counts as completed and can be started.
 * Start throws while a run is in progress.
 */
using System;
using System.Threading;
using Yummy.Threading.Extensions;

namespace Yummy.Threading;
public abstract class YummyTask
{	
	private Thread thread;


	protected readonly ManualResetEvent stopped = new ManualResetEvent(true);
	protected readonly ManualResetEvent cancellationRequired = new ManualResetEvent(false);

	protected abstract void Routine();

	public void Start()
	{
		if (IsCompleted)
		{
			cancellationRequired.Reset();
			stopped.Reset();
			thread = new Thread(() =>
			{
				Routine();
				stopped.Set();
			});
			thread.Start();
		}
		else
			throw new InvalidOperationException("Task already runned.");
	}

	public void Stop()
	{
		cancellationRequired.Set();
		Wait();
	}

	public bool IsCancellationRequired => cancellationRequired.WaitOne(0);
	public bool IsCompleted => stopped.WaitOne(0);

	public bool Wait(WaitHandle cancellationRequired, int msTimeout = -1) =>
		stopped.Wait(cancellationRequired, msTimeout);

	/// <summary>
	/// Waits for an asynchronous I/O operation or for cancellation; false means cancellation or the
	/// timeout came first.
	/// </summary>
	protected bool WaitComplete(IAsyncResult asyncOperation, int msTimeout = -1) =>
		asyncOperation.AsyncWaitHandle.Wait(cancellationRequired, msTimeout);

	public bool Wait(int msTimeout = -1) => stopped.WaitOne(msTimeout);
}
