/*
 * Sends one framed request over a named pipe and reads one framed reply. Each frame is a 4-byte
 * length in BitConverter byte order, followed by that many bytes, the same framing
 * PipeMessageServer uses. Every asynchronous step goes through WaitComplete, so a cancellation
 * request abandons the step and the send returns false. The using declaration disposes the pipe on
 * every exit.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;

namespace Yummy.IO;

public class PipeMessageClient : MessageClient
{
	private readonly string serverName;
	private readonly string pipeName;
	private const int ReadChunkSize = 65536;

	public PipeMessageClient(string serverName, string pipeName)
	{
		this.serverName = serverName;
		this.pipeName = pipeName;
	}

	protected override bool SendRoutine(byte[] request, List<byte> response)
	{
		using NamedPipeClientStream pipeClient = new(serverName, pipeName, PipeDirection.InOut, PipeOptions.Asynchronous);
		// A 500 ms connect timeout ends the send with false; any other exception is ignored, and
		// the loop retries unless cancellation was requested.
		while (!pipeClient.IsConnected)
		{
			try
			{
				pipeClient.Connect(500);
			}
			catch (TimeoutException)
			{
				return false;
			}
			catch { }

			if (IsCancellationRequired)
				return false;
		}

		IAsyncResult asyncResult;

		byte[] b = BitConverter.GetBytes(request.Length);

		asyncResult = pipeClient.BeginWrite(b, 0, b.Length, null, pipeClient);
		if (!WaitComplete(asyncResult))
			return false;
		pipeClient.EndWrite(asyncResult);

		asyncResult = pipeClient.BeginWrite(request, 0, request.Length, null, pipeClient);
		if (!WaitComplete(asyncResult))
			return false;
		pipeClient.EndWrite(asyncResult);
		pipeClient.Flush();


		b = new byte[4];
		asyncResult = pipeClient.BeginRead(b, 0, b.Length, null, pipeClient);
		if (!WaitComplete(asyncResult))
			return false;
		// Zero bytes read means the server closed the pipe without a response.
		if (pipeClient.EndRead(asyncResult) <= 0)
			return false;

		int length = BitConverter.ToInt32(b, 0);
		// A zero length is a valid empty reply and leaves response empty.
		if (length == 0)
			return true;
		if (!ReadBlock(pipeClient, length, out b))
			return false;

		response.AddRange(b);

		return true;
	}

	private bool ReadBlock(PipeStream pipe, int length, out byte[] data)
	{
		data = null;
		// A negative length header is rejected before any buffer is allocated.
		if (length < 0)
			return false;
		using MemoryStream buffer = new();
		// Chunks hold at most 64 KiB, so a 150000-byte block is read as 65536, 65536 and 18928
		// bytes. A read may return fewer bytes, and the loop keeps going until the full length has
		// arrived.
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
