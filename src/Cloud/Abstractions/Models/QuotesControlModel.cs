/*
 * Holds two second-based limits on BaseModel, defaulting to 15 and 30 seconds, with setters that
 * notify only on change; From copies both from another instance.
 */
namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public class QuotesControlModel : BaseModel
    {
        public int MaximumPausePeriodSec
        {
            get
            {
                return _MaximumPausePeriodSec;
            }
            set
            {
                if (_MaximumPausePeriodSec != value)
                {
                    _MaximumPausePeriodSec = value;
                    OnPropertyChanged(nameof(MaximumPausePeriodSec));
                }
            }
        }

        public int NoTradePeriodAfterPauseSec
        {
            get
            {
                return _NoTradePeriodAfterPauseSec;
            }
            set
            {
                if (_NoTradePeriodAfterPauseSec != value)
                {
                    _NoTradePeriodAfterPauseSec = value;
                    OnPropertyChanged(nameof(NoTradePeriodAfterPauseSec));
                }
            }
        }

        /// <summary>
        /// Copies through the setters, so only values that differ notify; a null argument throws
        /// NullReferenceException.
        /// </summary>
        public void From(QuotesControlModel m)
        {
            MaximumPausePeriodSec = m.MaximumPausePeriodSec;
            NoTradePeriodAfterPauseSec = m.NoTradePeriodAfterPauseSec;
        }

        /// <summary>
        /// No range checks are made, so zero or negative values are stored as given.
        /// </summary>
        private int _MaximumPausePeriodSec = 15;
        private int _NoTradePeriodAfterPauseSec = 30;
    }
}
