/*
 * Serves requests on a single-instance named pipe, one client at a time, with the same
 * length-prefixed framing as PipeMessageClient. The constructor starts the worker immediately.
 * ListenRoutine creates the pipe and reports the outcome through the create handshake. It then
 * loops until cancellation is requested: wait for a client, read the request frame, pass it to the
 * handler, write the reply frame and disconnect.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Threading;

namespace Yummy.IO;
public class PipeMessageServer : MessageServer
{
	private readonly string pipeName;
	private const int ReadChunkSize = 65536;

	public PipeMessageServer(string pipeName, RequestHandler handler, object handlerParam = null) : base(handler, handlerParam)
	{
		this.pipeName = pipeName;
		Start();
	}

	protected override void ListenRoutine(ManualResetEvent hasCreateResult, ref bool createResult, RequestHandler handler, object handlerParam)
	{
		NamedPipeServerStream pipeServer = null;
		try
		{
			pipeServer = new NamedPipeServerStream(pipeName, PipeDirection.InOut,
				1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
			createResult = true;
		}
		catch
		{
			createResult = false;
		}
		// Also set when creation fails, so WaitCreate returns false instead of waiting.
		hasCreateResult.Set();
		if (pipeServer == null)
			return;

		do
		{
			try
			{
				IAsyncResult asyncResult = pipeServer.BeginWaitForConnection(null, pipeServer);
				// With no timeout, WaitComplete fails only on cancellation; continue in a do-while
				// jumps to the loop test, which then ends the loop.
				if (!WaitComplete(asyncResult))
					continue;
				pipeServer.EndWaitForConnection(asyncResult);
				if (!pipeServer.IsConnected)
					continue;

				byte[] request = new byte[4];
				asyncResult = pipeServer.BeginRead(request, 0, request.Length, null, pipeServer);
				if (!WaitComplete(asyncResult))
				{
					// Each path that continues must disconnect here, because continue skips the
					// Disconnect after the try block.
					pipeServer.Disconnect();
					continue;
				}
				// Zero bytes read means the client closed the pipe without a request.
				if (pipeServer.EndRead(asyncResult) <= 0)
				{
					pipeServer.Disconnect();
					continue;
				}

				int length = BitConverter.ToInt32(request, 0);
				if (!ReadBlock(pipeServer, length, out request))
				{
					pipeServer.Disconnect();
					continue;
				}

				List<byte> response = [];
				// Without a handler the reply is an empty frame with length 0.
				if (handler != null)
					handler(this, handlerParam, request, response);

				// The request variable is reused to hold the reply bytes.
				request = response.ToArray();

				byte[] b = BitConverter.GetBytes(request.Length);
				asyncResult = pipeServer.BeginWrite(b, 0, b.Length, null, pipeServer);
				if (!WaitComplete(asyncResult))
				{
					pipeServer.Disconnect();
					continue;
				}
				pipeServer.EndWrite(asyncResult);

				asyncResult = pipeServer.BeginWrite(request, 0, request.Length, null, pipeServer);
				if (!WaitComplete(asyncResult))
				{
					pipeServer.Disconnect();
					continue;
				}
				pipeServer.EndWrite(asyncResult);
				pipeServer.Flush();
			}
			catch { }
			// Reached after a full exchange or a caught exception; it frees the single pipe
			// instance for the next client.
			pipeServer.Disconnect();
		}
		while (!IsCancellationRequired);

		pipeServer.Dispose();
	}

	private bool ReadBlock(PipeStream pipe, int length, out byte[] data)
	{
		data = null;
		if (length < 0)
			return false;
		using MemoryStream buffer = new();
		// A zero-length request skips the loop and yields an empty array.
		byte[] chunk = new byte[Math.Min(length, ReadChunkSize)];
		while (buffer.Length < length)
		{
			int count = (int)Math.Min(chunk.Length, length - buffer.Length);
			IAsyncResult asyncResult = pipe.BeginRead(chunk, 0, count, null, pipe);
			if (!WaitComplete(asyncResult))
				return false;
			int read = pipe.EndRead(asyncResult);
			if (read <= 0)
				return false;
			buffer.Write(chunk, 0, read);
		}
		data = buffer.ToArray();
		return true;
	}

}
