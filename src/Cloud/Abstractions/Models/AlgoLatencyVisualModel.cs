/*
 * Holds five on/off options of a latency model, each a private flag behind a property that raises
 * the change notification under its own name only when the value really changes. From copies
 * another instance option by option through those setters, so the target notifies once for each
 * option that differs and stays silent for equal ones. EditorRulesTests expect these flags to
 * decide whether the Deviation, Momentum, Volatility and ProfitNormalization groups are shown,
 * along with the normalized gap and exit fields of the nested rule models.
 */
namespace Braritro.Private7.Cloud.Abstractions.Models
{
    /// <summary>
    /// Options of a latency model that decide which of its settings are shown.
    /// </summary>
    public class AlgoLatencyVisualModel : BaseModel
    {
        private bool _Deviation;
        private bool _Momentum;
        private bool _Volatility;
        private bool _NormalizedGap;
        private bool _NormalizedProfit;

        public bool Deviation
        {
            get
            {
                return _Deviation;
            }
            set
            {
                // Comparing first keeps a repeated assignment of the same value from notifying, as
                // ChangeNotificationTests require of every setter.
                if (_Deviation != value)
                {
                    _Deviation = value;
                    OnPropertyChanged("Deviation");
                }
            }
        }

        public bool Momentum
        {
            get
            {
                return _Momentum;
            }
            set
            {
                if (_Momentum != value)
                {
                    _Momentum = value;
                    OnPropertyChanged("Momentum");
                }
            }
        }

        public bool Volatility
        {
            get
            {
                return _Volatility;
            }
            set
            {
                if (_Volatility != value)
                {
                    _Volatility = value;
                    OnPropertyChanged("Volatility");
                }
            }
        }

        public bool NormalizedGap
        {
            get
            {
                return _NormalizedGap;
            }
            set
            {
                if (_NormalizedGap != value)
                {
                    _NormalizedGap = value;
                    OnPropertyChanged("NormalizedGap");
                }
            }
        }

        public bool NormalizedProfit
        {
            get
            {
                return _NormalizedProfit;
            }
            set
            {
                if (_NormalizedProfit != value)
                {
                    _NormalizedProfit = value;
                    OnPropertyChanged("NormalizedProfit");
                }
            }
        }

        /// <summary>
        /// Copies the five options through the setters. A null source throws.
        /// </summary>
        public void From(AlgoLatencyVisualModel source)
        {
            // Notifications fire in this order, Deviation first, and only for the options that
            // differ from the source.
            Deviation = source.Deviation;
            Momentum = source.Momentum;
            Volatility = source.Volatility;
            NormalizedGap = source.NormalizedGap;
            NormalizedProfit = source.NormalizedProfit;
        }
    }
}
