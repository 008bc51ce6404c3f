/*
 * Holds the settings for an open gap and an optional close gap as change-notifying properties,
 * with parameterless Visibility methods that tell whether each setting currently applies. Every
 * setter stores the value and calls OnPropertyChanged from BaseModel only when the value differs,
 * so assigning the same value raises nothing. The Visibility methods read other properties on each
 * call rather than caching, so changing UseCloseGap, either normalization mode, either
 * confirmation period or NormalizationVisibility changes their answers at once. From copies
 * another instance into this one through the setters, so each changed property raises its own
 * notification.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public class GapRulesModel : BaseModel
    {
        /// <summary>
        /// Calculation mode for the open gap; like the other open-side choices it has no Visibility
        /// method, so UseCloseGap or the normalization settings never hide it.
        /// </summary>
        public GapCalculationMode OpenGapMode
        {
            get
            {
                return _OpenGapMode;
            }
            set
            {
                // Same pattern in every setter of this class: the inequality test suppresses
                // notifications for repeated values, but for double properties a NaN compares
                // unequal to itself, so assigning NaN notifies every time.
                if (_OpenGapMode != value)
                {
                    _OpenGapMode = value;
                    OnPropertyChanged(nameof(OpenGapMode));
                }
            }
        }
        /// <summary>
        /// Source choice for the open gap, shown regardless of other settings because no Visibility
        /// method is paired with it.
        /// </summary>
        public GapSource OpenGapSource
        {
            get
            {
                return _OpenGapSource;
            }
            set
            {
                if (_OpenGapSource != value)
                {
                    _OpenGapSource = value;
                    OnPropertyChanged(nameof(OpenGapSource));
                }
            }
        }
        public GapModificatorSource OpenGapModificatorSource
        {
            get
            {
                return _OpenGapModificatorSource;
            }
            set
            {
                if (_OpenGapModificatorSource != value)
                {
                    _OpenGapModificatorSource = value;
                    OnPropertyChanged(nameof(OpenGapModificatorSource));
                }
            }
        }
        /// <summary>
        /// Two-decimal display format "F2", so a coefficient of 1.5 is shown as "1.50"; the
        /// attribute does not round the stored double.
        /// </summary>
        [DisplayFormat(DataFormatString = "F2")]
        public double OpenGapModificatorCoef
        {
            get
            {
                return _OpenGapModificatorCoef;
            }
            set
            {
                if (_OpenGapModificatorCoef != value)
                {
                    _OpenGapModificatorCoef = value;
                    OnPropertyChanged(nameof(OpenGapModificatorCoef));
                }
            }
        }
        /// <summary>
        /// Five-decimal display format; the backing field starts at 15.0, so a new instance shows
        /// "15.00000" until a value is assigned or copied by From.
        /// </summary>
        [DisplayFormat(DataFormatString = "F5")]
        public double OpenGap
        {
            get
            {
                return _OpenGap;
            }
            set
            {
                if (_OpenGap != value)
                {
                    _OpenGap = value;
                    OnPropertyChanged(nameof(OpenGap));
                }
            }
        }
        /// <summary>
        /// Choosing GapNormalizationMode.FixedThreshold here hides OpenGapNormalized and
        /// OpenGapNormalizedConfirmationThreshold, but this property itself stays visible.
        /// </summary>
        public GapNormalizationMode OpenGapNormalization
        {
            get
            {
                return _OpenGapNormalization;
            }
            set
            {
                if (_OpenGapNormalization != value)
                {
                    _OpenGapNormalization = value;
                    OnPropertyChanged(nameof(OpenGapNormalization));
                }
            }
        }
        /// <summary>
        /// Visible unless NormalizationVisibility is Hidden; any other GapNormalizationVisibility
        /// value shows it.
        /// </summary>
        public bool OpenGapNormalizationVisibility() => NormalizationVisibility != GapNormalizationVisibility.Hidden;
        [DisplayFormat(DataFormatString = "F5")]
        public double OpenGapNormalized
        {
            get
            {
                return _OpenGapNormalized;
            }
            set
            {
                if (_OpenGapNormalized != value)
                {
                    _OpenGapNormalized = value;
                    OnPropertyChanged(nameof(OpenGapNormalized));
                }
            }
        }
        /// <summary>
        /// Needs both conditions: normalization not Hidden and a mode other than FixedThreshold.
        /// For example, a visible normalization with OpenGapNormalization set to FixedThreshold
        /// returns false.
        /// </summary>
        public bool OpenGapNormalizedVisibility() => NormalizationVisibility != GapNormalizationVisibility.Hidden && OpenGapNormalization != GapNormalizationMode.FixedThreshold;
        /// <summary>
        /// Confirmation period in milliseconds; a value of zero or below hides both open
        /// confirmation thresholds through the "&gt; 0" tests in their Visibility methods.
        /// </summary>
        public int OpenGapConfirmationPeriodMs
        {
            get
            {
                return _OpenGapConfirmationPeriodMs;
            }
            set
            {
                if (_OpenGapConfirmationPeriodMs != value)
                {
                    _OpenGapConfirmationPeriodMs = value;
                    OnPropertyChanged(nameof(OpenGapConfirmationPeriodMs));
                }
            }
        }
        [DisplayFormat(DataFormatString = "F5")]
        public double OpenGapConfirmationThreshold
        {
            get
            {
                return _OpenGapConfirmationThreshold;
            }
            set
            {
                if (_OpenGapConfirmationThreshold != value)
                {
                    _OpenGapConfirmationThreshold = value;
                    OnPropertyChanged(nameof(OpenGapConfirmationThreshold));
                }
            }
        }
        /// <summary>
        /// True only for a strictly positive period, so 0 or a negative number returns false.
        /// </summary>
        public bool OpenGapConfirmationThresholdVisibility() => OpenGapConfirmationPeriodMs > 0;
        [DisplayFormat(DataFormatString = "F5")]
        public double OpenGapNormalizedConfirmationThreshold
        {
            get
            {
                return _OpenGapNormalizedConfirmationThreshold;
            }
            set
            {
                if (_OpenGapNormalizedConfirmationThreshold != value)
                {
                    _OpenGapNormalizedConfirmationThreshold = value;
                    OnPropertyChanged(nameof(OpenGapNormalizedConfirmationThreshold));
                }
            }
        }
        /// <summary>
        /// Combines three open-side conditions: a period above zero, normalization not Hidden and a
        /// mode other than FixedThreshold. If any one fails, the value is hidden.
        /// </summary>
        public bool OpenGapNormalizedConfirmationThresholdVisibility() => OpenGapConfirmationPeriodMs > 0 && NormalizationVisibility != GapNormalizationVisibility.Hidden && OpenGapNormalization != GapNormalizationMode.FixedThreshold;
        /// <summary>
        /// Master switch for the close side: each of the eleven close-gap settings has a Visibility
        /// method that starts with UseCloseGap, so setting it to false hides them all.
        /// </summary>
        public bool UseCloseGap
        {
            get
            {
                return _UseCloseGap;
            }
            set
            {
                if (_UseCloseGap != value)
                {
                    _UseCloseGap = value;
                    OnPropertyChanged(nameof(UseCloseGap));
                }
            }
        }
        public GapCalculationMode CloseGapMode
        {
            get
            {
                return _CloseGapMode;
            }
            set
            {
                if (_CloseGapMode != value)
                {
                    _CloseGapMode = value;
                    OnPropertyChanged(nameof(CloseGapMode));
                }
            }
        }
        /// <summary>
        /// Hiding does not clear the stored value; CloseGapMode keeps whatever was set, and From
        /// still copies it.
        /// </summary>
        public bool CloseGapModeVisibility() => UseCloseGap;
        public GapSource CloseGapSource
        {
            get
            {
                return _CloseGapSource;
            }
            set
            {
                if (_CloseGapSource != value)
                {
                    _CloseGapSource = value;
                    OnPropertyChanged(nameof(CloseGapSource));
                }
            }
        }
        public bool CloseGapSourceVisibility() => UseCloseGap;
        public GapModificatorSource CloseGapModificatorSource
        {
            get
            {
                return _CloseGapModificatorSource;
            }
            set
            {
                if (_CloseGapModificatorSource != value)
                {
                    _CloseGapModificatorSource = value;
                    OnPropertyChanged(nameof(CloseGapModificatorSource));
                }
            }
        }
        public bool CloseGapModificatorSourceVisibility() => UseCloseGap;
        [DisplayFormat(DataFormatString = "F2")]
        public double CloseGapModificatorCoef
        {
            get
            {
                return _CloseGapModificatorCoef;
            }
            set
            {
                if (_CloseGapModificatorCoef != value)
                {
                    _CloseGapModificatorCoef = value;
                    OnPropertyChanged(nameof(CloseGapModificatorCoef));
                }
            }
        }
        public bool CloseGapModificatorCoefVisibility() => UseCloseGap;
        /// <summary>
        /// Starts at 15.0 like OpenGap and uses the same five-decimal display.
        /// </summary>
        [DisplayFormat(DataFormatString = "F5")]
        public double CloseGap
        {
            get
            {
                return _CloseGap;
            }
            set
            {
                if (_CloseGap != value)
                {
                    _CloseGap = value;
                    OnPropertyChanged(nameof(CloseGap));
                }
            }
        }
        public bool CloseGapVisibility() => UseCloseGap;
        /// <summary>
        /// Delay in milliseconds, shown whenever the close side is enabled; no other condition
        /// applies to it.
        /// </summary>
        public int CloseGapStartDelayMs
        {
            get
            {
                return _CloseGapStartDelayMs;
            }
            set
            {
                if (_CloseGapStartDelayMs != value)
                {
                    _CloseGapStartDelayMs = value;
                    OnPropertyChanged(nameof(CloseGapStartDelayMs));
                }
            }
        }
        public bool CloseGapStartDelayMsVisibility() => UseCloseGap;
        public GapNormalizationMode CloseGapNormalization
        {
            get
            {
                return _CloseGapNormalization;
            }
            set
            {
                if (_CloseGapNormalization != value)
                {
                    _CloseGapNormalization = value;
                    OnPropertyChanged(nameof(CloseGapNormalization));
                }
            }
        }
        /// <summary>
        /// Mirrors OpenGapNormalizationVisibility with UseCloseGap added in front.
        /// </summary>
        public bool CloseGapNormalizationVisibility() => UseCloseGap && NormalizationVisibility != GapNormalizationVisibility.Hidden;
        [DisplayFormat(DataFormatString = "F5")]
        public double CloseGapNormalized
        {
            get
            {
                return _CloseGapNormalized;
            }
            set
            {
                if (_CloseGapNormalized != value)
                {
                    _CloseGapNormalized = value;
                    OnPropertyChanged(nameof(CloseGapNormalized));
                }
            }
        }
        /// <summary>
        /// Three conditions must all hold: the close side is enabled, normalization is not Hidden
        /// and CloseGapNormalization is not FixedThreshold.
        /// </summary>
        public bool CloseGapNormalizedVisibility() => UseCloseGap && NormalizationVisibility != GapNormalizationVisibility.Hidden && CloseGapNormalization != GapNormalizationMode.FixedThreshold;
        public int CloseGapConfirmationPeriodMs
        {
            get
            {
                return _CloseGapConfirmationPeriodMs;
            }
            set
            {
                if (_CloseGapConfirmationPeriodMs != value)
                {
                    _CloseGapConfirmationPeriodMs = value;
                    OnPropertyChanged(nameof(CloseGapConfirmationPeriodMs));
                }
            }
        }
        /// <summary>
        /// The open-side period has no Visibility method, but the close-side period is gated by
        /// UseCloseGap.
        /// </summary>
        public bool CloseGapConfirmationPeriodMsVisibility() => UseCloseGap;
        [DisplayFormat(DataFormatString = "F5")]
        public double CloseGapConfirmationThreshold
        {
            get
            {
                return _CloseGapConfirmationThreshold;
            }
            set
            {
                if (_CloseGapConfirmationThreshold != value)
                {
                    _CloseGapConfirmationThreshold = value;
                    OnPropertyChanged(nameof(CloseGapConfirmationThreshold));
                }
            }
        }
        /// <summary>
        /// Needs UseCloseGap and a period strictly above zero; a 0 ms period hides the threshold
        /// even with the close side on.
        /// </summary>
        public bool CloseGapConfirmationThresholdVisibility() => UseCloseGap && CloseGapConfirmationPeriodMs > 0;
        [DisplayFormat(DataFormatString = "F5")]
        public double CloseGapNormalizedConfirmationThreshold
        {
            get
            {
                return _CloseGapNormalizedConfirmationThreshold;
            }
            set
            {
                if (_CloseGapNormalizedConfirmationThreshold != value)
                {
                    _CloseGapNormalizedConfirmationThreshold = value;
                    OnPropertyChanged(nameof(CloseGapNormalizedConfirmationThreshold));
                }
            }
        }
        /// <summary>
        /// The strictest rule in the class: UseCloseGap, a positive period, normalization that is
        /// not Hidden and a mode other than FixedThreshold must all hold. Turning off any one of
        /// them hides the value.
        /// </summary>
        public bool CloseGapNormalizedConfirmationThresholdVisibility() => UseCloseGap && CloseGapConfirmationPeriodMs > 0 && NormalizationVisibility != GapNormalizationVisibility.Hidden && CloseGapNormalization != GapNormalizationMode.FixedThreshold;
        /// <summary>
        /// Browsable(false) keeps this property out of property grids that honor
        /// BrowsableAttribute. The normalization Visibility methods above read it to decide what is
        /// shown.
        /// </summary>
        [Browsable(false)]
        public GapNormalizationVisibility NormalizationVisibility
        {
            get
            {
                return _NormalizationVisibility;
            }
            set
            {
                if (_NormalizationVisibility != value)
                {
                    _NormalizationVisibility = value;
                    OnPropertyChanged(nameof(NormalizationVisibility));
                }
            }
        }
        /// <summary>
        /// Copies the 22 gap settings from source through the public setters, so each value that
        /// differs raises a change notification. NormalizationVisibility is not among them and
        /// keeps this instance's value. A null source throws NullReferenceException on the first
        /// read.
        /// </summary>
        public void From(GapRulesModel source)
        {
            // The open-side settings are copied first, with the normalization mode ahead of the
            // rest.
            OpenGapNormalization = source.OpenGapNormalization;
            OpenGapMode = source.OpenGapMode;
            OpenGapSource = source.OpenGapSource;
            OpenGapModificatorSource = source.OpenGapModificatorSource;
            OpenGapModificatorCoef = source.OpenGapModificatorCoef;
            OpenGap = source.OpenGap;
            OpenGapNormalized = source.OpenGapNormalized;
            OpenGapConfirmationPeriodMs = source.OpenGapConfirmationPeriodMs;
            OpenGapConfirmationThreshold = source.OpenGapConfirmationThreshold;
            OpenGapNormalizedConfirmationThreshold = source.OpenGapNormalizedConfirmationThreshold;
            // UseCloseGap is copied before the close-side values it gates, and those values are
            // copied whether it is true or false.
            UseCloseGap = source.UseCloseGap;
            CloseGapNormalization = source.CloseGapNormalization;
            CloseGapMode = source.CloseGapMode;
            CloseGapModificatorSource = source.CloseGapModificatorSource;
            CloseGapModificatorCoef = source.CloseGapModificatorCoef;
            CloseGap = source.CloseGap;
            CloseGapStartDelayMs = source.CloseGapStartDelayMs;
            CloseGapSource = source.CloseGapSource;
            CloseGapNormalized = source.CloseGapNormalized;
            CloseGapConfirmationPeriodMs = source.CloseGapConfirmationPeriodMs;
            CloseGapConfirmationThreshold = source.CloseGapConfirmationThreshold;
            CloseGapNormalizedConfirmationThreshold = source.CloseGapNormalizedConfirmationThreshold;
        }
        /// <summary>
        /// Backing fields: apart from the two gap values at the end, each starts at its type's
        /// default (zero, false or the enum's zero value).
        /// </summary>
        private GapCalculationMode _OpenGapMode;
        private GapSource _OpenGapSource;
        private GapModificatorSource _OpenGapModificatorSource;
        private double _OpenGapModificatorCoef;
        private GapNormalizationMode _OpenGapNormalization;
        private double _OpenGapNormalized;
        private int _OpenGapConfirmationPeriodMs;
        private double _OpenGapConfirmationThreshold;
        private double _OpenGapNormalizedConfirmationThreshold;
        private bool _UseCloseGap;
        private GapCalculationMode _CloseGapMode;
        private GapSource _CloseGapSource;
        private GapModificatorSource _CloseGapModificatorSource;
        private double _CloseGapModificatorCoef;
        private int _CloseGapStartDelayMs;
        private GapNormalizationMode _CloseGapNormalization;
        private double _CloseGapNormalized;
        private int _CloseGapConfirmationPeriodMs;
        private double _CloseGapConfirmationThreshold;
        private double _CloseGapNormalizedConfirmationThreshold;
        private GapNormalizationVisibility _NormalizationVisibility;
        /// <summary>
        /// Both gap values default to 15.0, so an instance not filled by From starts with that gap
        /// on each side.
        /// </summary>
        private double _OpenGap = 15.0;
        private double _CloseGap = 15.0;
    }
}
