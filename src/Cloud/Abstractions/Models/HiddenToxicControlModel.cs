/*
 * Holds a HiddenCycleEntry value, a HiddenHedgeExit value, an int and a bool on BaseModel, each
 * with a setter that calls OnPropertyChanged only when the value changes. From copies another
 * instance's values through those setters, so listeners see each change individually.
 */
namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public class HiddenToxicControlModel : BaseModel
    {

        public HiddenCycleEntry CycleEntry
        {
            get
            {
                return _CycleEntry;
            }
            set
            {
                if (_CycleEntry != value)
                {
                    _CycleEntry = value;
                    OnPropertyChanged(nameof(CycleEntry));
                }
            }
        }

        public HiddenHedgeExit HedgeExit
        {
            get
            {
                return _HedgeExit;
            }
            set
            {
                if (_HedgeExit != value)
                {
                    _HedgeExit = value;
                    OnPropertyChanged(nameof(HedgeExit));
                }
            }
        }

        /// <summary>
        /// Integer count with no bounds check; negative values are stored as given, and the default
        /// is 0.
        /// </summary>
        public int KeepHedgeOpenedTimes
        {
            get
            {
                return _KeepHedgeOpenedTimes;
            }
            set
            {
                if (_KeepHedgeOpenedTimes != value)
                {
                    _KeepHedgeOpenedTimes = value;
                    OnPropertyChanged(nameof(KeepHedgeOpenedTimes));
                }
            }
        }

        public bool ForceMarketOrderForOppExit
        {
            get
            {
                return _ForceMarketOrderForOppExit;
            }
            set
            {
                if (_ForceMarketOrderForOppExit != value)
                {
                    _ForceMarketOrderForOppExit = value;
                    OnPropertyChanged(nameof(ForceMarketOrderForOppExit));
                }
            }
        }

        /// <summary>
        /// Copies all four values; a null source throws NullReferenceException.
        /// </summary>
        public void From(HiddenToxicControlModel source)
        {
            CycleEntry = source.CycleEntry;
            HedgeExit = source.HedgeExit;
            KeepHedgeOpenedTimes = source.KeepHedgeOpenedTimes;
            // Reads the backing field of source rather than its property, but the getter returns
            // that same field, so the copied value is identical.
            ForceMarketOrderForOppExit = source._ForceMarketOrderForOppExit;
        }

        private HiddenCycleEntry _CycleEntry;
        private HiddenHedgeExit _HedgeExit;
        private int _KeepHedgeOpenedTimes;
        private bool _ForceMarketOrderForOppExit;
    }
}
