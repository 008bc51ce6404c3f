/*
 * Saves a latency setting set as XML and reads it back, feeds a fixed tick sequence through the
 * quote-pause and order-rate processors built from the loaded copy, and sends one request over a
 * named pipe. The processors take the deserialized settings, not the original model, so the second
 * part relies on the file having been read back. The pipe server is stopped at the end whether or
 * not the send succeeded.
 */
using System.Xml.Serialization;
using Braritro.Private7.Cloud.Abstractions.Models;
using Braritro.Private7.Cloud.Abstractions.Processors;
using Yummy.IO;
using Yummy.Utils;

// 1. Latency settings saved as XML and loaded back.
string path = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "latency-settings.xml");
var model = new TradeModelBase { Title = "Latency EURUSD", Algo = TradeAlgorithms.Latency, AlgoLatency = new AlgoLatencyModel() };
model.AlgoLatency.Digits = 3;
model.AlgoLatency.FixTP = 12;
model.AlgoLatency.QuotesControl.MaximumPausePeriodSec = 2;
model.AlgoLatency.QuotesControl.NoTradePeriodAfterPauseSec = 3;
model.AlgoLatency.AbuseControl.MaximumOrders = 1;
model.AlgoLatency.Options.NormalizedGap = true;
var serializer = new XmlSerializer(typeof(TradeModelBase));
using (var writer = File.CreateText(path))
    serializer.Serialize(writer, model);
TradeModelBase loaded;
using (var reader = File.OpenText(path))
    loaded = (TradeModelBase)serializer.Deserialize(reader);
// Everything printed and passed on comes from the loaded copy, so it shows what survived the XML
// round trip.
var latency = loaded.AlgoLatency;
Console.WriteLine($"Saved and loaded {path}: algo {loaded.Algo}, digits {latency.Digits}, FixTP {latency.FixTP}, normalized gap {latency.Options.NormalizedGap}");

// 2. Ticks through the quote and order-rate guards built from the loaded settings.
var quotes = new QuotesControlProcessor(latency.QuotesControl, [0, 1]);
var abuse = new AbuseControlProcessor(latency.AbuseControl);
var start = new DateTime(2026, 1, 5, 9, 0, 0);
// Connector 0 ticks at 0, 1.5, 3.5 and 7.0 s, so its last gap is 3.5 s against a
// MaximumPausePeriodSec of 2. The orders at 3.5 and 4.0 s are two within half a second, against a
// MaximumOrders of 1.
foreach (var (connector, seconds, orderSent) in new[] { (0, 0.0, false), (1, 0.5, false), (0, 1.5, false), (1, 2.5, false), (0, 3.5, true), (1, 4.0, true), (0, 7.0, false) })
{
    var time = start.AddSeconds(seconds);
    quotes.Process(connector, time);
    if (orderSent)
        abuse.OrderSent(time);
    abuse.Tick(time);
    Console.WriteLine($"tick connector {connector} at +{seconds}s: quotes allow {quotes.TradingAllowed}, order rate allows {abuse.TradingAllowed}");
}

// 3. One request and its answer over a named pipe.
string pipeName = "example-" + Environment.ProcessId;
var server = new PipeMessageServer(pipeName, (source, param, request, response) =>
{
    // Fields are read in the order the client wrote them, string then int, so "hello" and 21 come
    // back as "HELLO 42".
    var decoder = new VDecoder(request);
    string text = decoder.ReadString();
    int number = decoder.ReadInt();
    response.AddRange(new VEncoder().Add(text.ToUpperInvariant()).Add(number * 2).ToArray());
});
server.WaitCreate(5000);
var client = new PipeMessageClient(".", pipeName);
if (client.Send(new VEncoder().Add("hello").Add(21).ToArray(), 5000))
{
    var answer = new VDecoder(client.Response);
    Console.WriteLine($"pipe answer: {answer.ReadString()} {answer.ReadInt()}");
}
server.Stop();
Console.WriteLine("server stopped");
