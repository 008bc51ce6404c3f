/*
 * Checks the two stop conditions of SessionController: a drawdown threshold that trails the equity
 * peak, and an order-count mismatch check allowed at most once every five seconds. Either
 * condition moves the state out of Trading and sets StateChanged. The session then stays out of
 * Trading until SwitchToTrading.
 */
using Braritro.Private7.Cloud.Abstractions.Models;

namespace Program.Tests;

public class SessionControlTests
{
    [Fact]
    public void DrawdownThresholdFollowsThePeakUntilReached()
    {
        var session = new SessionController(new SessionControllerModel { InitialBalancePt = 10000, MaximumDrawdownPercent = 10 });
        // 10% of an initial 10000 leaves a threshold of 9000.
        Assert.Equal(9000, session.DrawdownEquityThresholdPt);

        session.ProcessDrawdown(10055);
        Assert.Equal(10055, session.MaximumEquityPt);
        Assert.Equal(9050, session.DrawdownEquityThresholdPt);
        session.ProcessDrawdown(9500);
        // Drawdown is measured from the peak: 9500 - 10055 = -555. While equity stays above the
        // threshold, the state does not change.
        Assert.Equal(-555, session.MaximumDrawdownPt);
        Assert.Equal(SessionState.Trading, session.State);
        Assert.False(session.StateChanged);

        // Equity equal to the 9050 threshold already counts as reached.
        session.ProcessDrawdown(9050);
        Assert.Equal(SessionState.DrawdownReached, session.State);
        Assert.True(session.StateChanged);
        Assert.False(session.CanOpenOpportunities);
        Assert.True(session.CanCloseOpportunities);

        session.ProcessDrawdown(20000);
        // Once the drawdown is reached, a new high of 20000 no longer moves the peak.
        Assert.Equal(10055, session.MaximumEquityPt);
        session.Begin();
        // Begin clears StateChanged.
        Assert.False(session.StateChanged);
        session.SwitchToTrading();
        Assert.True(session.CanOpenOpportunities);

        var unlimited = new SessionController(new SessionControllerModel { InitialBalancePt = 10000, UseMaximumDrawdown = false });
        Assert.Equal(0, unlimited.DrawdownEquityThresholdPt);
    }

    [Fact]
    public void EmergencyOnOrderCountMismatchCheckedEveryFiveSeconds()
    {
        var t0 = new DateTime(2026, 1, 5, 9, 0, 0);
        var session = new SessionController(new SessionControllerModel());
        Assert.False(session.CanCheckEmergency(t0));
        Assert.False(session.CanCheckEmergency(t0.AddSeconds(4.9)));
        // The first call starts the clock and each true answer restarts it, so +9 s is only 4 s
        // after the +5 s check.
        Assert.True(session.CanCheckEmergency(t0.AddSeconds(5)));
        Assert.False(session.CanCheckEmergency(t0.AddSeconds(9)));
        Assert.True(session.CanCheckEmergency(t0.AddSeconds(10)));

        session.ProcessEmergency(2, 2);
        Assert.Equal(SessionState.Trading, session.State);
        session.ProcessEmergency(2, 1);
        // Differing counts, 2 against 1, switch the state to Emergency. Closing is blocked too,
        // and checks stop until SwitchToTrading.
        Assert.Equal(SessionState.Emergency, session.State);
        Assert.True(session.StateChanged);
        Assert.False(session.CanCloseOpportunities);
        Assert.False(session.CanCheckEmergency(t0.AddSeconds(20)));
        session.SwitchToTrading();
        Assert.True(session.CanCheckEmergency(t0.AddSeconds(20)));

        var off = new SessionController(new SessionControllerModel { UseEmergencyClose = false });
        Assert.False(off.CanCheckEmergency(t0));
        // With UseEmergencyClose off, no check is ever due.
        Assert.False(off.CanCheckEmergency(t0.AddSeconds(60)));
    }
}
