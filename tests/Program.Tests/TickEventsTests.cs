/*
 * Checks how tick events keep connector, prices, time and quote id across the Initialize
 * overloads, and which bid/ask pairs count as valid.
 */
using Braritro.Private7.Cloud.Abstractions;

namespace Program.Tests;

public class TickEventsTests
{
    [Fact]
    public void QuoteIdIsKeptOrReplacedAsTheOverloadSays()
    {
        var tick = new AlgoTickEvent();
        tick.Initialize(1, 1.10, 1.12, "q1");
        Assert.Equal("q1", tick.QuoteId);

        var before = DateTime.UtcNow;
        // The overload without a quote id keeps the previous one and stamps CreationTime with the
        // current UTC time.
        tick.Initialize(2, 1.11, 1.13);
        Assert.Equal((2, 1.11, 1.13, "q1"), (tick.ConnectorNo, tick.Bid, tick.Ask, tick.QuoteId));
        Assert.InRange(tick.CreationTime, before, DateTime.UtcNow);

        var created = new DateTime(2026, 1, 5, 9, 0, 0);
        // An explicit time replaces CreationTime and still leaves the quote id alone.
        tick.Initialize(3, 1.2, 1.3, created);
        Assert.Equal((3, created, "q1"), (tick.ConnectorNo, tick.CreationTime, tick.QuoteId));
        tick.Initialize(3, 1.2, 1.3, "q2");
        Assert.Equal("q2", tick.QuoteId);

        var backtest = new AlgoBacktestTickEvent(4, 1.5, 1.6, created, 2.5, 7);
        Assert.Equal((4, 1.5, 1.6, created, 2.5, 7), (backtest.ConnectorNo, backtest.Bid, backtest.Ask, backtest.Time, backtest.TicksDelayMs, backtest.QueueSize));
        // For the backtest event, Time holds the given value and CreationTime is kept apart from
        // it.
        Assert.NotEqual(created, backtest.CreationTime);
        Assert.True(backtest.Valid());
    }

    [Fact]
    public void ValidNeedsPositivePricesWithARatioBetweenHalfAndTwo()
    {
        var tick = new AlgoTickEvent();
        // Valid needs both prices above zero and their ratio strictly between 0.5 and 2: 2.0/1.0
        // and 0.5/1.0 fail, while 1.99/1.0 and 0.51/1.0 pass.
        foreach (var (bid, ask, valid) in new[] { (1.10, 1.12, true), (1.99, 1.0, true), (2.0, 1.0, false), (0.5, 1.0, false), (0.51, 1.0, true), (0.0, 1.0, false), (1.0, 0.0, false), (-1.0, -1.0, false) })
        {
            tick.Initialize(0, bid, ask);
            Assert.True(valid == tick.Valid(), $"{bid}/{ask}");
        }
    }
}
