/*
 * Holds take-profit, stop-loss, breakeven and trailing-stop settings as a bindable model built on
 * BaseModel's change notification. Each setter raises PropertyChanged, named through nameof, only
 * when the value differs. The Visibility methods derive which fields apply: the breakeven and
 * trailing values depend on their Use flags, and each normalization toggle is also hidden when
 * NormalizationVisibility is Hidden. NormalizationVisibility is marked non-browsable and is not
 * copied by From, so it stays a per-instance setting that shapes the form rather than a rule
 * value.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public class ExitRulesModel : BaseModel
    {
        /// <summary>
        /// With no initializer, both mode fields and NormalizationVisibility start at their enum's
        /// default value, the member equal to zero.
        /// </summary>
        private TakeProfitMode _TakeProfitMode;
        /// <summary>
        /// The take-profit and stop-loss distances default to 15.0, and the trailing start and
        /// trailing stop use the same default.
        /// </summary>
        private double _TakeProfit = 15.0;
        private bool _UseNormalizedTakeProfit = false;

        private StopLossMode _StopLossMode;
        private double _StopLoss = 15.0;
        private bool _UseNormalizedStopLoss = false;
        private bool _IncreaseStopLossBySpread = false;

        private bool _UseBreakeven = false;
        /// <summary>
        /// The breakeven trigger and level default to 0.0 and are only shown once UseBreakeven is
        /// on.
        /// </summary>
        private double _BreakevenTrigger;
        private double _Breakeven;
        private bool _UseNormalizedBreakeven = false;

        private bool _UseTrailingStop = false;
        private double _TrailingStart = 15.0;
        private double _TrailingStop = 15.0;
        private bool _UseNormalizedTrailing = false;
        /// <summary>
        /// Controls only whether the UseNormalized toggles are offered; the numeric exit values do
        /// not depend on it.
        /// </summary>
        private PnlNormalizationVisibility _NormalizationVisibility;

        public TakeProfitMode TakeProfitMode
        {
            get => _TakeProfitMode;
            // Using nameof keeps the event name in step with the property if it is renamed, unlike
            // the string literals in the other models.
            set { if (_TakeProfitMode != value) { _TakeProfitMode = value; OnPropertyChanged(nameof(TakeProfitMode)); } }
        }

        public bool UseNormalizedTakeProfit
        {
            get => _UseNormalizedTakeProfit;
            set { if (_UseNormalizedTakeProfit != value) { _UseNormalizedTakeProfit = value; OnPropertyChanged(nameof(UseNormalizedTakeProfit)); } }
        }

        public bool UseNormalizedTakeProfitVisibility()
        {
            // Unlike the breakeven and trailing toggles, this one has no Use flag to check, so
            // only a Hidden NormalizationVisibility hides it.
            return NormalizationVisibility != PnlNormalizationVisibility.Hidden;
        }

        /// <summary>
        /// The "F5" format shows five decimals, so the default 15.0 is displayed as 15.00000.
        /// </summary>
        [DisplayFormat(DataFormatString = "F5")]
        public double TakeProfit
        {
            get => _TakeProfit;
            set { if (_TakeProfit != value) { _TakeProfit = value; OnPropertyChanged(nameof(TakeProfit)); } }
        }

        public StopLossMode StopLossMode
        {
            get => _StopLossMode;
            set { if (_StopLossMode != value) { _StopLossMode = value; OnPropertyChanged(nameof(StopLossMode)); } }
        }

        public bool UseNormalizedStopLoss
        {
            get => _UseNormalizedStopLoss;
            set { if (_UseNormalizedStopLoss != value) { _UseNormalizedStopLoss = value; OnPropertyChanged(nameof(UseNormalizedStopLoss)); } }
        }

        /// <summary>
        /// Follows the same rule as UseNormalizedTakeProfitVisibility: only a Hidden
        /// NormalizationVisibility hides it.
        /// </summary>
        public bool UseNormalizedStopLossVisibility()
        {
            return NormalizationVisibility != PnlNormalizationVisibility.Hidden;
        }

        [DisplayFormat(DataFormatString = "F5")]
        public double StopLoss
        {
            get => _StopLoss;
            set { if (_StopLoss != value) { _StopLoss = value; OnPropertyChanged(nameof(StopLoss)); } }
        }

        public bool IncreaseStopLossBySpread
        {
            get => _IncreaseStopLossBySpread;
            set { if (_IncreaseStopLossBySpread != value) { _IncreaseStopLossBySpread = value; OnPropertyChanged(nameof(IncreaseStopLossBySpread)); } }
        }

        public bool UseBreakeven
        {
            get => _UseBreakeven;
            set { if (_UseBreakeven != value) { _UseBreakeven = value; OnPropertyChanged(nameof(UseBreakeven)); } }
        }

        public bool UseNormalizedBreakeven
        {
            get => _UseNormalizedBreakeven;
            set { if (_UseNormalizedBreakeven != value) { _UseNormalizedBreakeven = value; OnPropertyChanged(nameof(UseNormalizedBreakeven)); } }
        }

        public bool UseNormalizedBreakevenVisibility()
        {
            // Both conditions must hold: with UseBreakeven false the toggle is hidden whatever
            // NormalizationVisibility is, and with it true the toggle is hidden only when
            // NormalizationVisibility is Hidden.
            return UseBreakeven && NormalizationVisibility != PnlNormalizationVisibility.Hidden;
        }

        [DisplayFormat(DataFormatString = "F5")]
        public double BreakevenTrigger
        {
            get => _BreakevenTrigger;
            set { if (_BreakevenTrigger != value) { _BreakevenTrigger = value; OnPropertyChanged(nameof(BreakevenTrigger)); } }
        }

        public bool BreakevenTriggerVisibility()
        {
            // BreakevenTrigger and Breakeven are shown or hidden together, both following
            // UseBreakeven alone.
            return UseBreakeven;
        }

        [DisplayFormat(DataFormatString = "F5")]
        public double Breakeven
        {
            get => _Breakeven;
            set { if (_Breakeven != value) { _Breakeven = value; OnPropertyChanged(nameof(Breakeven)); } }
        }

        public bool BreakevenVisibility()
        {
            return UseBreakeven;
        }

        public bool UseTrailingStop
        {
            get => _UseTrailingStop;
            set { if (_UseTrailingStop != value) { _UseTrailingStop = value; OnPropertyChanged(nameof(UseTrailingStop)); } }
        }

        public bool UseNormalizedTrailing
        {
            get => _UseNormalizedTrailing;
            set { if (_UseNormalizedTrailing != value) { _UseNormalizedTrailing = value; OnPropertyChanged(nameof(UseNormalizedTrailing)); } }
        }

        public bool UseNormalizedTrailingVisibility()
        {
            // Uses the same rule as UseNormalizedBreakevenVisibility, with UseTrailingStop as the
            // flag.
            return UseTrailingStop && NormalizationVisibility != PnlNormalizationVisibility.Hidden;
        }

        [DisplayFormat(DataFormatString = "F5")]
        public double TrailingStart
        {
            get => _TrailingStart;
            set { if (_TrailingStart != value) { _TrailingStart = value; OnPropertyChanged(nameof(TrailingStart)); } }
        }

        public bool TrailingStartVisibility()
        {
            // TrailingStart and TrailingStop appear together whenever UseTrailingStop is true.
            return UseTrailingStop;
        }

        [DisplayFormat(DataFormatString = "F5")]
        public double TrailingStop
        {
            get => _TrailingStop;
            set { if (_TrailingStop != value) { _TrailingStop = value; OnPropertyChanged(nameof(TrailingStop)); } }
        }

        public bool TrailingStopVisibility()
        {
            return UseTrailingStop;
        }

        /// <summary>
        /// Browsable(false) keeps property grids that honor the attribute from listing this field,
        /// while it still drives the Visibility methods above.
        /// </summary>
        [Browsable(false)]
        public PnlNormalizationVisibility NormalizationVisibility
        {
            get => _NormalizationVisibility;
            set { if (_NormalizationVisibility != value) { _NormalizationVisibility = value; OnPropertyChanged(nameof(NormalizationVisibility)); } }
        }

        public void From(ExitRulesModel source)
        {
            // Copies each group in order: mode or Use flag first, then the normalization toggle
            // and values. Listeners therefore see the flag change before the values that go with
            // it, and NormalizationVisibility is not copied at all, so the target keeps its own.
            TakeProfitMode = source.TakeProfitMode;
            UseNormalizedTakeProfit = source.UseNormalizedTakeProfit;
            TakeProfit = source.TakeProfit;

            StopLossMode = source.StopLossMode;
            UseNormalizedStopLoss = source.UseNormalizedStopLoss;
            StopLoss = source.StopLoss;
            IncreaseStopLossBySpread = source.IncreaseStopLossBySpread;

            UseBreakeven = source.UseBreakeven;
            UseNormalizedBreakeven = source.UseNormalizedBreakeven;
            BreakevenTrigger = source.BreakevenTrigger;
            Breakeven = source.Breakeven;

            UseTrailingStop = source.UseTrailingStop;
            UseNormalizedTrailing = source.UseNormalizedTrailing;
            TrailingStart = source.TrailingStart;
            TrailingStop = source.TrailingStop;
        }
    }
}
