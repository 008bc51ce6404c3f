/*
 * Drives the trading guards with fixed timestamps: the order-rate limit, the quote-pause block,
 * the spread check and the threshold confirmation. Each test feeds events in time order and reads
 * TradingAllowed or IsConfirmed just before and just after each boundary, so the tests pin down
 * whether each limit is inclusive.
 */
using Braritro.Private7.Cloud.Abstractions.Models;
using Braritro.Private7.Cloud.Abstractions.Processors;

namespace Program.Tests;

public class TradingGuardsTests
{
    /// <summary>
    /// A fixed base time keeps every window boundary exact and repeatable.
    /// </summary>
    static readonly DateTime T0 = new(2026, 1, 5, 9, 0, 0);

    [Fact]
    public void OrderRateWindowBlocksAndFrees()
    {
        var settings = new AbuseControlModel { WindowSeconds = 5, MaximumOrders = 2 };
        var abuse = new AbuseControlProcessor(settings);
        // Raising the limit after construction changes nothing below; the processor keeps acting
        // on the limit of 2 it was built with.
        settings.MaximumOrders = 100;

        abuse.OrderSent(T0);
        abuse.OrderSent(T0.AddSeconds(1));
        abuse.Tick(T0.AddSeconds(1));
        Assert.True(abuse.TradingAllowed);

        // A third order within 5 s goes over the limit of 2, but TradingAllowed only changes on
        // the next Tick.
        abuse.OrderSent(T0.AddSeconds(2));
        Assert.True(abuse.TradingAllowed);
        abuse.Tick(T0.AddSeconds(2));
        Assert.False(abuse.TradingAllowed);
        // At 5 s the order sent at T0 still counts, so the window edge is inclusive. At 5.5 s that
        // order has left the window, only two orders remain, and trading resumes.
        abuse.Tick(T0.AddSeconds(5));
        Assert.False(abuse.TradingAllowed);
        abuse.Tick(T0.AddSeconds(5.5));
        Assert.True(abuse.TradingAllowed);
    }

    [Fact]
    public void QuotePauseBlocksThenTheNoTradePeriod()
    {
        // Connectors 0 and 2 are watched; a quote gap of up to 2 s is allowed, and trading stays
        // off for 3 s after a longer gap.
        var quotes = new QuotesControlProcessor(new QuotesControlModel { MaximumPausePeriodSec = 2, NoTradePeriodAfterPauseSec = 3 }, [0, 2]);
        // Even with both connectors quoting, trading stays blocked until 3.5 s, when the no-trade
        // period has run out.
        quotes.Process(0, T0);
        Assert.False(quotes.TradingAllowed);
        quotes.Process(2, T0.AddSeconds(0.5));
        Assert.False(quotes.TradingAllowed);
        quotes.Process(0, T0.AddSeconds(1.5));
        quotes.Process(2, T0.AddSeconds(2.5));
        Assert.False(quotes.TradingAllowed);
        quotes.Process(0, T0.AddSeconds(3.5));
        Assert.True(quotes.TradingAllowed);

        // Connector 2 last quoted at 2.5 s, so by 5 s its gap is 2.5 s, over the 2 s limit, and
        // trading is blocked.
        quotes.Process(0, T0.AddSeconds(5));
        Assert.False(quotes.TradingAllowed);
        quotes.Process(2, T0.AddSeconds(5.5));
        Assert.False(quotes.TradingAllowed);
        quotes.Process(0, T0.AddSeconds(7));
        quotes.Process(2, T0.AddSeconds(8));
        Assert.False(quotes.TradingAllowed);
        // Connector 2 quoted again at 5.5 s, so the 3 s no-trade period ends exactly at 8.5 s and
        // trading resumes there.
        quotes.Process(0, T0.AddSeconds(8.5));
        Assert.True(quotes.TradingAllowed);
    }

    [Fact]
    public void SpreadLimitsApplyInTheirOrder()
    {
        // Each limit comes as an on flag and a value, in this order: max for the first spread, max
        // for the second, min for the first, min for the second.
        Assert.True(SpreadCalculator.IsSpreadOk(5, 5, true, 10, true, 10, true, 2, true, 2));
        Assert.False(SpreadCalculator.IsSpreadOk(11, 5, true, 10, false, 0, false, 0, false, 0));
        Assert.False(SpreadCalculator.IsSpreadOk(5, 11, false, 0, true, 10, false, 0, false, 0));
        // Limits whose flag is off are ignored, even when the spread is above their value.
        Assert.True(SpreadCalculator.IsSpreadOk(11, 11, false, 10, false, 10, false, 0, false, 0));
        // A negative spread on either side fails even with every limit switched off.
        Assert.False(SpreadCalculator.IsSpreadOk(-1, 5, false, 0, false, 0, false, 0, false, 0));
        Assert.False(SpreadCalculator.IsSpreadOk(5, -1, false, 0, false, 0, false, 0, false, 0));
        Assert.False(SpreadCalculator.IsSpreadOk(3, 5, false, 0, false, 0, true, 5, false, 0));
        Assert.False(SpreadCalculator.IsSpreadOk(5, 3, false, 0, false, 0, false, 0, true, 5));
        Assert.True(SpreadCalculator.IsSpreadOk(3, 3, false, 0, false, 0, false, 5, false, 5));
    }

    [Fact]
    public void ConfirmationComesAfterThePeriodAndResetsWhenTheConditionFails()
    {
        // Confirmation needs the value to stay at or above 1.5 for 300 ms; the value of exactly
        // 1.5 at T0 already counts.
        var settings = new ThresholdConfirmationModel { Enabled = true, PeriodMs = 300, Threshold = 1.5 };
        var confirmation = new ThresholdConfirmationProcessor(settings);
        Assert.False(confirmation.IsConfirmed(T0));
        confirmation.Process(1.5, T0);
        confirmation.Process(1.6, T0.AddMilliseconds(200));
        // Timing runs from the first qualifying value at T0, not from the later 1.6, so 299 ms
        // fails and 300 ms passes.
        Assert.False(confirmation.IsConfirmed(T0.AddMilliseconds(299)));
        Assert.True(confirmation.IsConfirmed(T0.AddMilliseconds(300)));
        // A time earlier than the start of the run is not confirmed.
        Assert.False(confirmation.IsConfirmed(T0.AddMilliseconds(-1)));

        // Dropping to 1.4 clears the run, so the next qualifying value at 900 ms starts a new one
        // that is confirmed at 1200 ms.
        confirmation.Process(1.4, T0.AddMilliseconds(400));
        Assert.False(confirmation.IsConfirmed(T0.AddMilliseconds(800)));
        confirmation.Process(2, T0.AddMilliseconds(900));
        Assert.False(confirmation.IsConfirmed(T0.AddMilliseconds(1100)));
        Assert.True(confirmation.IsConfirmed(T0.AddMilliseconds(1200)));

        settings.Enabled = false;
        confirmation.Reset();
        Assert.True(confirmation.IsConfirmed(T0));
        // The constructor that takes enabled, period and threshold directly behaves the same way:
        // when disabled it confirms at once, and when enabled it needs its period first.
        Assert.True(new ThresholdConfirmationProcessor(false, 1000, 5).IsConfirmed(T0));
        Assert.False(new ThresholdConfirmationProcessor(true, 1000, 5).IsConfirmed(T0));
    }
}
