/*
 * Runs one request-response exchange at a time on the worker thread of its YummyTask base. Send
 * stores the request, starts the thread and waits. The thread's Routine hands the request to the
 * subclass's SendRoutine. Response then holds the collected bytes, or null when SendRoutine
 * reports failure.
 */
using System.Collections.Generic;
using System.Threading;
using Yummy.Threading;

namespace Yummy.IO;

public abstract class MessageClient : YummyTask
{
	private bool responseReceived;
	private byte[] request;
	public byte[] Response { get; private set; }

	protected abstract bool SendRoutine(byte[] request, List<byte> response);

	protected MessageClient()
	{
		responseReceived = false;
	}

	protected override void Routine()
	{
		List<byte> response = [];
		responseReceived = SendRoutine(request, response);
		Response = responseReceived ? response.ToArray() : null;
	}

	/// <summary>
	/// Refuses a new request while the previous exchange is still running, so Send returns false
	/// without starting anything.
	/// </summary>
	private bool PrepareRequest(byte[] request)
	{
		if (!IsCompleted)
			return false;
		responseReceived = false;
		this.request = request;
		return true;
	}

	public bool Send(byte[] data, int msTimeout = -1)
	{
		if (!PrepareRequest(data))
			return false;
		Start();
		Wait(msTimeout);
		// Returns the flag as it stands when the wait ends; PrepareRequest cleared it, and only a
		// successful SendRoutine sets it.
		return responseReceived;
	}

	public bool Send(byte[] data, WaitHandle cancellationRequired, int msTimeout = -1)
	{
		if (!PrepareRequest(data))
			return false;
		Start();
		Wait(cancellationRequired, msTimeout);
		return responseReceived;
	}
}
