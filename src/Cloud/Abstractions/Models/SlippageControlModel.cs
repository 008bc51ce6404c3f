/*
 * Holds slippage-control settings on BaseModel: an Enabled switch, a threshold in points and two
 * execution-count limits, with setters that notify only when the value changes. The three numeric
 * settings have Visibility methods that return Enabled, so all of them are hidden while it is off,
 * which is the default.
 */
using System.ComponentModel.DataAnnotations;

namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public class SlippageControlModel : BaseModel
    {
        /// <summary>
        /// Default false, so a new instance hides all three numeric settings.
        /// </summary>
        [Display(Name = "Enabled")]
        public bool Enabled
        {
            get
            {
                return _Enabled;
            }
            set
            {
                if (_Enabled != value)
                {
                    _Enabled = value;
                    OnPropertyChanged(nameof(Enabled));
                }
            }
        }

        /// <summary>
        /// Integer threshold, default 0, with no range check.
        /// </summary>
        public int SlippageControlPt
        {
            get
            {
                return _SlippageControlPt;
            }
            set
            {
                if (_SlippageControlPt != value)
                {
                    _SlippageControlPt = value;
                    OnPropertyChanged(nameof(SlippageControlPt));
                }
            }
        }

        /// <summary>
        /// Returns Enabled, so the threshold is visible exactly when control is switched on; both
        /// count limits below follow the same rule.
        /// </summary>
        public bool SlippageControlPtVisibility() => Enabled;

        [Display(Name = "Max Executions Count Above Threshold")]
        public int MaxExecutionsCountAboveThreshold
        {
            get
            {
                return _MaxExecutionsCountAboveThreshold;
            }
            set
            {
                if (_MaxExecutionsCountAboveThreshold != value)
                {
                    _MaxExecutionsCountAboveThreshold = value;
                    OnPropertyChanged(nameof(MaxExecutionsCountAboveThreshold));
                }
            }
        }

        public bool MaxExecutionsCountAboveThresholdVisibility() => Enabled;

        [Display(Name = "Max Consecutive Executions Count Above Threshold")]
        public int MaxConsecutiveExecutionsCountAboveThreshold
        {
            get
            {
                return _MaxConsecutiveExecutionsCountAboveThreshold;
            }
            set
            {
                if (_MaxConsecutiveExecutionsCountAboveThreshold != value)
                {
                    _MaxConsecutiveExecutionsCountAboveThreshold = value;
                    OnPropertyChanged(nameof(MaxConsecutiveExecutionsCountAboveThreshold));
                }
            }
        }

        public bool MaxConsecutiveExecutionsCountAboveThresholdVisibility() => Enabled;

        /// <summary>
        /// Copies Enabled first and then the three limits through the setters; a null source throws
        /// NullReferenceException.
        /// </summary>
        public void From(SlippageControlModel source)
        {
            Enabled = source.Enabled;
            SlippageControlPt = source.SlippageControlPt;
            MaxExecutionsCountAboveThreshold = source.MaxExecutionsCountAboveThreshold;
            MaxConsecutiveExecutionsCountAboveThreshold = source.MaxConsecutiveExecutionsCountAboveThreshold;
        }

        /// <summary>
        /// The three numeric settings start at 0 until they are set or copied.
        /// </summary>
        private bool _Enabled = false;
        private int _SlippageControlPt;
        private int _MaxExecutionsCountAboveThreshold;
        private int _MaxConsecutiveExecutionsCountAboveThreshold;
    }
}
