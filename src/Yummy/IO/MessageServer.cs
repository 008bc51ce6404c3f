/*
 * Base for a server that listens on its YummyTask worker thread. Routine passes the subclass's
 * ListenRoutine a creation flag by reference and an event. ListenRoutine must write the flag and
 * then set the event, and WaitCreate blocks on that event before reading the flag. The
 * RequestHandler receives each request and appends its reply bytes to the response list.
 */
using System.Collections.Generic;
using System.Threading;
using Yummy.Threading;
using Yummy.Threading.Extensions;

namespace Yummy.IO;

public abstract class MessageServer : YummyTask
{
	public delegate void RequestHandler(MessageServer source, object param, byte[] request, List<byte> response);

	private readonly RequestHandler requestHandler;
	private readonly object handlerParam;
	private readonly ManualResetEvent hasCreateResult;
	private bool createResult;

	protected abstract void ListenRoutine(ManualResetEvent hasCreateResult, ref bool createResult, RequestHandler handler, object handlerParam);
	protected MessageServer(RequestHandler handler, object handlerParam)
	{
		hasCreateResult = new ManualResetEvent(false);
		createResult = false;
		this.requestHandler = handler;
		this.handlerParam = handlerParam;
	}

	/// <summary>
	/// Returns false on timeout as well as on failed creation; the cancellation overload also
	/// returns false when that handle fires first.
	/// </summary>
	public bool WaitCreate(int msTimeout = -1)
	{
		if (!hasCreateResult.WaitOne(msTimeout))
			return false;
		return createResult;
	}
	public bool WaitCreate(WaitHandle cancellationRequired, int msTimeout = -1)
	{
		if (!hasCreateResult.Wait(cancellationRequired, msTimeout))
			return false;
		return createResult;
	}

	protected override void Routine()
	{
		ListenRoutine(hasCreateResult, ref createResult, requestHandler, handlerParam);
	}
}
