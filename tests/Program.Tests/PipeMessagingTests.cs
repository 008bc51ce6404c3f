/*
 * Exercises named-pipe messaging end to end. A PipeMessageServer hands each request's bytes, with
 * its construction parameter, to a handler that fills a response list. PipeMessageClient.Send
 * reports whether a reply came back and exposes that reply in Response. The tests cover repeated
 * and large requests, a duplicate server on one name, a null handler, stopping, a throwing handler
 * and a pipe that was never created.
 */
using Yummy.IO;
using Yummy.Utils;

namespace Program.Tests;

public class PipeMessagingTests
{
    /// <summary>
    /// A fresh GUID per test keeps tests running at the same time from sharing a pipe.
    /// </summary>
    static string PipeName() => "tests-" + Guid.NewGuid().ToString("N");

    /// <summary>
    /// Replies with "param:TEXT", the text upper-cased, then the data's length and the data, so the
    /// client can check every field.
    /// </summary>
    static void Answer(MessageServer source, object param, byte[] request, List<byte> response)
    {
        var decoder = new VDecoder(request);
        string text = decoder.ReadString();
        byte[] data = decoder.ReadData();
        response.AddRange(new VEncoder().Add($"{param}:{text.ToUpperInvariant()}").Add(data.Length).Add(data).ToArray());
    }

    [Fact]
    public void TheServersHandlerAnswersEachRequest()
    {
        string name = PipeName();
        var server = new PipeMessageServer(name, Answer, "srv");
        try
        {
            // The client is created only once the server reports within five seconds that its pipe
            // exists.
            Assert.True(server.WaitCreate(5000));
            var client = new PipeMessageClient(".", name);
            for (int i = 0; i < 3; i++)
            {
                Assert.True(client.Send(new VEncoder().Add("ping" + i).Add(new byte[] { (byte)i }).ToArray(), 10000));
                var answer = new VDecoder(client.Response);
                Assert.Equal("srv:PING" + i, answer.ReadString());
                Assert.Equal(1, answer.ReadInt());
                Assert.Equal(new[] { (byte)i }, answer.ReadData());
            }

            // A 200,000-byte payload, filled from a fixed seed so runs repeat, checks that a large
            // request and reply arrive whole.
            var payload = new byte[200_000];
            new Random(5).NextBytes(payload);
            Assert.True(client.Send(new VEncoder().Add("big").Add(payload).ToArray(), 10000));
            var big = new VDecoder(client.Response);
            Assert.Equal("srv:BIG", big.ReadString());
            Assert.Equal(payload.Length, big.ReadInt());
            Assert.Equal(payload, big.ReadData());
        }
        finally
        {
            // Stopping in finally frees the pipe name even when an assertion fails.
            server.Stop();
        }
    }

    [Fact]
    public void SecondServerMissingPipeAndStop()
    {
        string name = PipeName();
        var server = new PipeMessageServer(name, null);
        Assert.True(server.WaitCreate(5000));
        var second = new PipeMessageServer(name, Answer);
        // A second server on a taken name fails to create its pipe yet still completes, so Wait
        // returns true.
        Assert.False(second.WaitCreate(5000));
        Assert.True(second.Wait(5000));

        var client = new PipeMessageClient(".", name);
        Assert.True(client.Send(new byte[] { 1 }, 10000));
        // With a null handler the server still answers, with an empty response.
        Assert.Empty(client.Response);

        server.Stop();
        Assert.True(server.IsCompleted);
        // Once the server is stopped, Send fails and Response becomes null.
        Assert.False(client.Send(new byte[] { 1 }, 10000));
        Assert.Null(client.Response);

        int calls = 0;
        var again = new PipeMessageServer(name, (source, param, request, response) => throw new InvalidOperationException($"{++calls}"));
        Assert.True(again.WaitCreate(5000));
        // A raw client connects and disconnects without sending anything; afterwards the real
        // client's send fails and the throwing handler has run exactly once.
        using (var silent = new System.IO.Pipes.NamedPipeClientStream(".", name))
            silent.Connect(5000);
        Assert.False(client.Send(new byte[] { 1 }, 10000));
        Assert.Null(client.Response);
        Assert.Equal(1, calls);
        again.Stop();

        // Sending to a name no server has created fails.
        Assert.False(new PipeMessageClient(".", PipeName()).Send(new byte[] { 1 }, 10000));
    }
}
