/*
 * Tracks the session equity peak and moves between the Trading, DrawdownReached and Emergency
 * states. ProcessDrawdown raises the peak and threshold, ProcessEmergency reacts to mismatched
 * order counts, and CanCheckEmergency limits checks to one per five seconds. Begin clears
 * StateChanged, so callers run it before the process methods and read StateChanged after them.
 * Only SwitchToTrading returns to Trading.
 */
using System;
using System.Runtime.CompilerServices;

namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public class SessionController
    {
        public double MaximumEquityPt { get; private set; }
        public double DrawdownEquityThresholdPt { get; private set; }
        public double InitialBalancePt { get; private set; }
        public SessionState State { get; private set; } = SessionState.Trading;
        public bool StateChanged { get; private set; } = false;
        public bool CanOpenOpportunities => State == SessionState.Trading;
        public bool CanCloseOpportunities => State != SessionState.Emergency;

        public double MaximumDrawdownPt { get; private set; } = 0.0;

        public SessionController(SessionControllerModel model)
        {
            useEmergencyClose = model.UseEmergencyClose;
            // With UseMaximumDrawdown off, the percent is 100, so the threshold becomes the peak
            // minus its integer part, close to zero.
            maximumDrawdownPercent = model.UseMaximumDrawdown ? model.MaximumDrawdownPercent : 100;
            InitialBalancePt = model.InitialBalancePt;
            MaximumEquityPt = InitialBalancePt;
            CalculateDrawdownEquityThreshold();
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void CalculateDrawdownEquityThreshold()
        {
            // Example: a peak of 10000 at 10% gives 10000 - 1000 = 9000. The cast drops fractions,
            // so for a peak of 10505 the amount 1050.5 becomes 1050 and the threshold 9455.
            DrawdownEquityThresholdPt = MaximumEquityPt - (int)(0.01 * MaximumEquityPt * maximumDrawdownPercent);
        }

        public void Begin()
        {
            StateChanged = false;
        }

        public void ProcessDrawdown(double sessionEquityPt)
        {
            if (State != SessionState.Trading)
                return;
            if (sessionEquityPt > MaximumEquityPt)
            {
                MaximumEquityPt = sessionEquityPt;
                CalculateDrawdownEquityThreshold();
            }
            // Zero at a new peak and negative below it; MaximumDrawdownPt keeps the most negative
            // value seen.
            var currDrawdown = sessionEquityPt - MaximumEquityPt;
            if (currDrawdown < MaximumDrawdownPt)
            {
                MaximumDrawdownPt = currDrawdown;
            }
            if (sessionEquityPt <= DrawdownEquityThresholdPt)
            {
                State = SessionState.DrawdownReached;
                StateChanged = true;
            }
        }

        /// <summary>
        /// The first call only records the time; later calls return true once at least 5 s have
        /// passed, restarting the interval.
        /// </summary>
        public bool CanCheckEmergency(DateTime time)
        {
            if (useEmergencyClose)
            {
                if (State == SessionState.Emergency)
                    return false;

                if (lastEmergencyCheck is null)
                {
                    lastEmergencyCheck = time;
                    return false;
                }

                if ((time - lastEmergencyCheck.Value).TotalSeconds >= 5.0)
                {
                    lastEmergencyCheck = time;
                    return true;
                }
            }
            return false;
        }

        public void SwitchToTrading()
        {
            State = SessionState.Trading;
        }

        /// <summary>
        /// Measures against DateTime.UtcNow, so the times passed to CanCheckEmergency need to be
        /// UTC; it returns 0 before any check.
        /// </summary>
        public int SecondsFromLastEmergency()
        {
            if (lastEmergencyCheck is not null)
                return (int)(DateTime.UtcNow - lastEmergencyCheck.Value).TotalSeconds;
            return 0;
        }

        public void ProcessEmergency(int strategyOrdersCount, int liveOrdersCount)
        {
            if (State != SessionState.Emergency && strategyOrdersCount != liveOrdersCount)
            {
                State = SessionState.Emergency;
                StateChanged = true;
            }
        }


        readonly double maximumDrawdownPercent;
        DateTime? lastEmergencyCheck = null;
        readonly bool useEmergencyClose;
    }
}
