/*
 * Runs a caller-supplied delegate on a new thread with the same idle and cancel event pair as
 * YummyTask. It raises Completed on that thread after the run ends. Derived code polls
 * IsCancellationRequired and uses the two wait helpers to pause or await I/O while still reacting
 * to Stop.
 */
using System.Threading;
using System;

namespace Yummy.Utils;
public class AsyncOperation : IAsyncOperation
{
	private Thread thread;
	private readonly ManualResetEvent threadStopped = new(true);
	private readonly ManualResetEvent cancellationRequired = new(false);

	protected bool IsCancellationRequired => cancellationRequired.WaitOne(0);

	protected bool WaitAsyncComplete(IAsyncResult result, int msCheckingDelay = 0)
	{
		// With the default delay of 0, this loop checks again without sleeping.
		while (!result.AsyncWaitHandle.WaitOne(msCheckingDelay))
		{
			if (IsCancellationRequired)
				return false;
		}
		return true;
	}

	protected bool WaitOperationComplete(int msTimeout, int msCheckingDelay = 200)
	{
		// Returns true when cancellation is seen. For example, 1000 ms in 200 ms slices gives 5
		// checks, each made before a sleep, so a cancel during the last slice is missed and the
		// result is false. With 100 ms in 200 ms slices, count is 0 and the method sleeps once
		// before checking.
		int count = msCheckingDelay > 0 ? msTimeout / msCheckingDelay : 0;
		if (count > 0)
		{
			for (; count > 0; count--)
			{
				if (IsCancellationRequired)
					return true;
				Thread.Sleep(msCheckingDelay);
			}
			return false;
		}
		else
		{
			Thread.Sleep(msTimeout);
			return IsCancellationRequired;
		}
	}


	public event EventHandler Completed;

	protected void OnCompleted()
	{
		Completed?.Invoke(this, EventArgs.Empty);
	}

	public bool IsCompleted => threadStopped.WaitOne(0);
	public void Wait() => threadStopped.WaitOne();

	public void Stop()
	{
		cancellationRequired.Set();
		Wait();
	}
	public void Start(ThreadStart process)
	{
		if (IsCompleted)
		{
			cancellationRequired.Reset();
			threadStopped.Reset();
			thread = new Thread(() =>
			{
				process();
				threadStopped.Set();
				OnCompleted();
			});
			thread.Start();
		}
		else
			throw new InvalidOperationException("AsyncOperation already runned");
	}
}
