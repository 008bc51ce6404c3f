/*
 * Waits for a handle or for cancellation. It returns true when handle is signalled, even if
 * cancellation is also set, because WaitAny reports the lowest index.
 */
using System.Threading;

namespace Yummy.Threading.Extensions;

public static class WaitHandleExtensions
{
	public static bool Wait(this WaitHandle handle, WaitHandle cancellationRequired, int msTimeout = -1) =>
		WaitHandle.WaitAny([handle, cancellationRequired], msTimeout) == 0;
}
