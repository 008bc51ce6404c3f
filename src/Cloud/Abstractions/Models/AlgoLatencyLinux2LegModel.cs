/*
 * Holds the settings of a two-leg algorithm as plain values and nested sub-models, each exposed
 * through a property whose setter calls OnPropertyChanged only when the value really changes.
 * Value-typed and string settings compare by value, while nested models compare by reference
 * identity. Digits drives a lazily cached point size and its inverse, which are computed when
 * first read after a change. Many settings have a companion parameterless bool method named after
 * them plus "Visibility", either fixed or derived from Type, UseDifferentSettings or flags on
 * Options, and some of these also push a normalization visibility into a nested rules model. From
 * copies every setting from another instance, keeping this instance's own nested model objects and
 * filling them through their From methods.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Braritro.Private7.Cloud.Abstractions.Models
{
    /// <summary>
    /// OnPropertyChanged is not declared here, so it is inherited through BaseModel; every setter
    /// below relies on it to announce changes by property name.
    /// </summary>
    public class AlgoLatencyLinux2LegModel : BaseModel
    {
        /// <summary>
        /// Starts at 0, but the constructor sets it to 5 at once, so a new instance reports 5
        /// digits.
        /// </summary>
        private int _Digits;
        private string _IpLinux = "203.0.113.9";

        /// <summary>
        /// Digits value that the cached point values were last computed for. The start value -1
        /// differs from the default 5, so the first read of Point_ or PointInv_ always computes.
        /// </summary>
        private int _digits_ = -1;

        /// <summary>
        /// Cached 10 to the power of minus Digits, valid only while _digits_ equals _Digits.
        /// </summary>
        private double _point_;
        /// <summary>
        /// Cached reciprocal of _point_, refreshed together with it.
        /// </summary>
        private double _pointInv_;

        /// <summary>
        /// Digits is set through its setter, so building an instance already raises a change
        /// notification for Digits.
        /// </summary>
        public AlgoLatencyLinux2LegModel()
        {
            // This only stores the value. The point values are not computed until Point_ or
            // PointInv_ is read.
            this.Digits = 5;
        }

        [Display(Order = 10000)]
        public int Digits { get { return _Digits; } set { if (_Digits != value) { _Digits = value; OnPropertyChanged("Digits"); } } }

        [Display(Order = 10001), Description("_IpLinux")]
        public string IpLinux { get { return _IpLinux; } set { if (_IpLinux != value) { _IpLinux = value; OnPropertyChanged("IpLinux"); } } }

        /// <summary>
        /// Lazy refresh shared by both point getters. It recomputes only when Digits differs from
        /// the value last used, so repeated reads skip Math.Pow. For example, Digits 5 gives a
        /// point of 0.00001 and an inverse of about 100000, and Digits 0 gives 1 and 1.
        /// </summary>
        private void CalculateInternalPoint()
        {
            if (_digits_ != _Digits)
            {
                // The cache key is updated before the values are computed, so a later call with
                // the same Digits returns the stored pair.
                _digits_ = _Digits;
                _point_ = Math.Pow(10, -_digits_);
                // The inverse is taken from the computed point, not from a separate power, so the
                // two cached values stay consistent with each other.
                _pointInv_ = 1 / _point_;
            }
        }

        /// <summary>
        /// This value is derived from Digits, so it is kept out of XML serialization. After
        /// deserialization the next read rebuilds it from the restored Digits.
        /// </summary>
        [XmlIgnore]
        public double Point_
        {
            get
            {
                // Reading this property may write the cache fields, so a getter call is not free
                // of side effects.
                CalculateInternalPoint();
                return _point_;
            }
        }

        [XmlIgnore]
        public double PointInv_
        {
            get
            {
                // The same refresh as Point_ uses, so whichever getter is read first fills both
                // values.
                CalculateInternalPoint();
                return _pointInv_;
            }
        }

        /// <summary>
        /// Default value for the fast-price multiplier text.
        /// </summary>
        private string _FastPriceMultipliers = "1";
        /// <summary>
        /// Defaults to a single slot.
        /// </summary>
        private int _SlotsCount = 1;
        /// <summary>
        /// The two minimum-time settings below both default to 1000 ms.
        /// </summary>
        private int _MinTimeBetweenOpportunityOpenMs = 1000;
        private int _MinTimeBetweenOpportunityCloseAndOpenMs = 1000;
        private bool _AllowMultipleEntryOnSameGap;
        /// <summary>
        /// All nested models are created eagerly here. From and the Visibility methods dereference
        /// them, so they start out non-null.
        /// </summary>
        private AbuseControlModel _AbuseControl = new AbuseControlModel();
        private QuotesControlModel _QuotesControl = new QuotesControlModel();
        private SessionControllerModel _SessionControl = new SessionControllerModel();
        private ExecutionControlModel _ExecutionControl = new ExecutionControlModel();
        private SlippageControlModel _SlippageControl = new SlippageControlModel();
        private LatencyType _Type;
        private HiddenToxicControlModel _HiddenToxicControl = new HiddenToxicControlModel();
        /// <summary>
        /// The first volume control starts in Volume mode with dynamic sizing allowed.
        /// </summary>
        private VolumeControlModel _Volume1 = new VolumeControlModel() { Mode = VolumeControlMode.Volume, AllowDynamic = true };
        private double _VolumeTrade;
        private double _VolumeTrade2;
        private string _Symbol2 = "";
        private int _OpenGap;
        private int _CloseGap;
        /// <summary>
        /// The second volume control starts in Multiplier mode with dynamic sizing off, unlike
        /// Volume1.
        /// </summary>
        private VolumeControlModel _Volume2 = new VolumeControlModel() { Mode = VolumeControlMode.Multiplier, AllowDynamic = false };
        private AutoShifterModel _Shifter = new AutoShifterModel();
        /// <summary>
        /// The deviation defaults are 100 ticks and 30000 ms, with period type Both. It does not
        /// wait to be filled, and prices are taken as bid/ask from the mid.
        /// </summary>
        private DeviationModel _Deviation = new DeviationModel()
        {
            PeriodInTicks = 100,
            PeriodMs = 30000,
            PeriodType = DeviationPeriodTypes.Both,
            WaitingToBeFilled = false,
            PriceMode = DeviationPriceModes.BidAskFromMid
        };
        /// <summary>
        /// The momentum defaults are shorter than the deviation defaults: 10 ticks and 1000 ms,
        /// with bid/ask prices.
        /// </summary>
        private MomentumModel _Momentum = new MomentumModel()
        {
            PeriodInTicks = 10,
            PeriodMs = 1000,
            PeriodType = MomentumPeriodTypes.Both,
            WaitingToBeFilled = false,
            PriceMode = MomentumPriceModes.BidAsk
        };
        private VolatilityModel _Volatility = new VolatilityModel();
        /// <summary>
        /// Spread averaging uses the same short 10-tick, 1000 ms window as momentum.
        /// </summary>
        private AveragerModel _SpreadAveraging = new AveragerModel()
        {
            PeriodInTicks = 10,
            PeriodMs = 1000,
            PeriodType = AveragerPeriodTypes.Both,
            WaitingToBeFilled = false
        };
        private SpreadControlModel _FastSpreadControl = new SpreadControlModel();
        private SpreadControlModel _SlowSpreadControl = new SpreadControlModel();
        /// <summary>
        /// Gap averaging uses the longer 100-tick, 30000 ms window, the same as deviation.
        /// </summary>
        private AveragerModel _GapAveraging = new AveragerModel()
        {
            PeriodInTicks = 100,
            PeriodMs = 30000,
            PeriodType = AveragerPeriodTypes.Both,
            WaitingToBeFilled = false
        };
        private GapRulesModel _GapRules = new GapRulesModel();
        private int _MinLockDurationMs;
        private int _MinDurationMs;
        private int _TradeIntervalMs;
        private ProfitNormalizationMode _ProfitNormalization;
        private ExitRulesModel _ExitRules = new ExitRulesModel();
        /// <summary>
        /// The profit-side gap guard defaults to true and the loss-side guard to false, here and
        /// again for the AtCross pair below.
        /// </summary>
        private bool _DontCloseProfitIfGapActive = true;
        private bool _DontCloseLossIfGapActive;
        /// <summary>
        /// Defaults to true.
        /// </summary>
        private bool _ForceMarketOrderForExitAll = true;
        private bool _DontCloseProfitIfGapActiveAtCross = true;
        private bool _DontCloseLossIfGapActiveAtCross;
        /// <summary>
        /// When this is false, the second set of models below (Shifter2, SlowSpreadControl2,
        /// GapRules2, ExitRules2) is reported as not visible.
        /// </summary>
        private bool _UseDifferentSettings;
        private AutoShifterModel _Shifter2 = new AutoShifterModel();
        private SpreadControlModel _SlowSpreadControl2 = new SpreadControlModel();
        private GapRulesModel _GapRules2 = new GapRulesModel();
        private ExitRulesModel _ExitRules2 = new ExitRulesModel();
        /// <summary>
        /// Options supplies the flags read by several Visibility methods, so it has to stay
        /// non-null.
        /// </summary>
        private AlgoLatencyVisualModel _Options = new AlgoLatencyVisualModel();

        /// <summary>
        /// Private, yet it is still copied by From, because code inside the class can read private
        /// members of another instance of the same class.
        /// </summary>
        [Display(Order = 15000)]
        private string FastPriceMultipliers { get { return _FastPriceMultipliers; } set { if (_FastPriceMultipliers != value) { _FastPriceMultipliers = value; OnPropertyChanged("FastPriceMultipliers"); } } }

        /// <summary>
        /// The setter compares by value, so assigning the current count raises no notification.
        /// </summary>
        [Display(Order = 20000), Browsable(false)]
        public int SlotsCount { get { return _SlotsCount; } set { if (_SlotsCount != value) { _SlotsCount = value; OnPropertyChanged("SlotsCount"); } } }

        [Display(Order = 30000)]
        private int MinTimeBetweenOpportunityOpenMs { get { return _MinTimeBetweenOpportunityOpenMs; } set { if (_MinTimeBetweenOpportunityOpenMs != value) { _MinTimeBetweenOpportunityOpenMs = value; OnPropertyChanged("MinTimeBetweenOpportunityOpenMs"); } } }

        [Display(Order = 35000)]
        private int MinTimeBetweenOpportunityCloseAndOpenMs { get { return _MinTimeBetweenOpportunityCloseAndOpenMs; } set { if (_MinTimeBetweenOpportunityCloseAndOpenMs != value) { _MinTimeBetweenOpportunityCloseAndOpenMs = value; OnPropertyChanged("MinTimeBetweenOpportunityCloseAndOpenMs"); } } }

        [Display(Order = 36000)]
        public bool AllowMultipleEntryOnSameGap { get { return _AllowMultipleEntryOnSameGap; } set { if (_AllowMultipleEntryOnSameGap != value) { _AllowMultipleEntryOnSameGap = value; OnPropertyChanged("AllowMultipleEntryOnSameGap"); } } }
        /// <summary>
        /// Paired by name with the property above. It returns a fixed false and does not depend on
        /// any state.
        /// </summary>
        public bool AllowMultipleEntryOnSameGapVisibility()
        {
            return false;
        }

        /// <summary>
        /// The change check is reference identity: assigning a different object with equal contents
        /// still notifies, while editing the current object in place raises nothing here.
        /// </summary>
        [Display(Order = 37000)]
        public AbuseControlModel AbuseControl { get { return _AbuseControl; } set { if (!object.ReferenceEquals(_AbuseControl, value)) { _AbuseControl = value; OnPropertyChanged("AbuseControl"); } } }
        /// <summary>
        /// Fixed false, like the other constant Visibility methods.
        /// </summary>
        public bool AbuseControlVisibility()
        {
            return false;
        }

        [Display(Order = 38000)]
        private QuotesControlModel QuotesControl { get { return _QuotesControl; } set { if (!object.ReferenceEquals(_QuotesControl, value)) { _QuotesControl = value; OnPropertyChanged("QuotesControl"); } } }

        [Display(Order = 40000)]
        public SessionControllerModel SessionControl { get { return _SessionControl; } set { if (!object.ReferenceEquals(_SessionControl, value)) { _SessionControl = value; OnPropertyChanged("SessionControl"); } } }
        public bool SessionControlVisibility()
        {
            return false;
        }

        [Display(Order = 50000), Browsable(false)]
        private ExecutionControlModel ExecutionControl { get { return _ExecutionControl; } set { if (!object.ReferenceEquals(_ExecutionControl, value)) { _ExecutionControl = value; OnPropertyChanged("ExecutionControl"); } } }

        [Display(Order = 60000), Browsable(false)]
        private SlippageControlModel SlippageControl { get { return _SlippageControl; } set { if (!object.ReferenceEquals(_SlippageControl, value)) { _SlippageControl = value; OnPropertyChanged("SlippageControl"); } } }

        /// <summary>
        /// This value feeds the Hidden-type checks in several Visibility methods below.
        /// </summary>
        [Display(Order = 70000)]
        public LatencyType Type { get { return _Type; } set { if (_Type != value) { _Type = value; OnPropertyChanged("Type"); } } }
        public bool TypeVisibility()
        {
            return false;
        }

        [Display(Order = 80000)]
        public HiddenToxicControlModel HiddenToxicControl { get { return _HiddenToxicControl; } set { if (!object.ReferenceEquals(_HiddenToxicControl, value)) { _HiddenToxicControl = value; OnPropertyChanged("HiddenToxicControl"); } } }
        public bool HiddenToxicControlVisibility()
        {
            return false;
        }

        [Display(Order = 110000)]
        public VolumeControlModel Volume1 { get { return _Volume1; } set { if (!object.ReferenceEquals(_Volume1, value)) { _Volume1 = value; OnPropertyChanged("Volume1"); } } }
        public bool Volume1Visibility()
        {
            return false;
        }

        /// <summary>
        /// Plain numeric trade size, separate from the Volume1 control object.
        /// </summary>
        [Display(Order = 110001), Description("_VolumeTrade")]
        public double VolumeTrade { get { return _VolumeTrade; } set { if (_VolumeTrade != value) { _VolumeTrade = value; OnPropertyChanged("VolumeTrade"); } } }

        /// <summary>
        /// Defaults to an empty string rather than null, so the inequality check in the setter
        /// treats null and empty as different values.
        /// </summary>
        [Display(Order = 110002), Description("_Symbol2")]
        public string Symbol2 { get { return _Symbol2; } set { if (_Symbol2 != value) { _Symbol2 = value; OnPropertyChanged("Symbol2"); } } }

        [Display(Order = 110003), Description("_VolumeTrade")]
        public double VolumeTrade2 { get { return _VolumeTrade2; } set { if (_VolumeTrade2 != value) { _VolumeTrade2 = value; OnPropertyChanged("VolumeTrade2"); } } }

        /// <summary>
        /// OpenGap and CloseGap are independent integers; nothing here enforces any relation
        /// between them.
        /// </summary>
        [Display(Order = 110004), Description("_OpenGap")]
        public int OpenGap { get { return _OpenGap; } set { if (_OpenGap != value) { _OpenGap = value; OnPropertyChanged("OpenGap"); } } }

        [Display(Order = 110005), Description("_CloseGap")]
        public int CloseGap { get { return _CloseGap; } set { if (_CloseGap != value) { _CloseGap = value; OnPropertyChanged("CloseGap"); } } }

        /// <summary>
        /// Uses the same reference-based change check as Volume1.
        /// </summary>
        [Display(Order = 150000)]
        public VolumeControlModel Volume2 { get { return _Volume2; } set { if (!object.ReferenceEquals(_Volume2, value)) { _Volume2 = value; OnPropertyChanged("Volume2"); } } }
        public bool Volume2Visibility()
        {
            return false;
        }

        [Display(Order = 220000)]
        private AutoShifterModel Shifter { get { return _Shifter; } set { if (!object.ReferenceEquals(_Shifter, value)) { _Shifter = value; OnPropertyChanged("Shifter"); } } }

        [Display(Order = 230000)]
        private DeviationModel Deviation { get { return _Deviation; } set { if (!object.ReferenceEquals(_Deviation, value)) { _Deviation = value; OnPropertyChanged("Deviation"); } } }
        /// <summary>
        /// Visibility follows the Deviation flag on Options, so it changes whenever Options
        /// changes, without a notification for Deviation.
        /// </summary>
        private bool DeviationVisibility()
        {
            return Options.Deviation;
        }

        [Display(Order = 235000)]
        private MomentumModel Momentum { get { return _Momentum; } set { if (!object.ReferenceEquals(_Momentum, value)) { _Momentum = value; OnPropertyChanged("Momentum"); } } }
        /// <summary>
        /// Follows the Momentum flag on Options.
        /// </summary>
        private bool MomentumVisibility()
        {
            return Options.Momentum;
        }

        [Display(Order = 237500)]
        private VolatilityModel Volatility { get { return _Volatility; } set { if (!object.ReferenceEquals(_Volatility, value)) { _Volatility = value; OnPropertyChanged("Volatility"); } } }
        /// <summary>
        /// Follows the Volatility flag on Options.
        /// </summary>
        private bool VolatilityVisibility()
        {
            return Options.Volatility;
        }

        [Display(Order = 240000)]
        private AveragerModel SpreadAveraging { get { return _SpreadAveraging; } set { if (!object.ReferenceEquals(_SpreadAveraging, value)) { _SpreadAveraging = value; OnPropertyChanged("SpreadAveraging"); } } }

        [Display(Order = 270000)]
        private SpreadControlModel FastSpreadControl { get { return _FastSpreadControl; } set { if (!object.ReferenceEquals(_FastSpreadControl, value)) { _FastSpreadControl = value; OnPropertyChanged("FastSpreadControl"); } } }

        [Display(Order = 280000)]
        private SpreadControlModel SlowSpreadControl { get { return _SlowSpreadControl; } set { if (!object.ReferenceEquals(_SlowSpreadControl, value)) { _SlowSpreadControl = value; OnPropertyChanged("SlowSpreadControl"); } } }

        [Display(Order = 300000)]
        private AveragerModel GapAveraging { get { return _GapAveraging; } set { if (!object.ReferenceEquals(_GapAveraging, value)) { _GapAveraging = value; OnPropertyChanged("GapAveraging"); } } }

        [Display(Order = 340000)]
        private GapRulesModel GapRules { get { return _GapRules; } set { if (!object.ReferenceEquals(_GapRules, value)) { _GapRules = value; OnPropertyChanged("GapRules"); } } }
        /// <summary>
        /// Before answering, this sets the nested GapRules normalization visibility from
        /// Options.NormalizedGap. It always returns true, so the call is needed for its side
        /// effect, not its result.
        /// </summary>
        private bool GapRulesVisibility()
        {
            GapRules.NormalizationVisibility = Options.NormalizedGap ? GapNormalizationVisibility.Visible : GapNormalizationVisibility.Invisible;
            return true;
        }

        [Display(Order = 380000)]
        private int MinLockDurationMs { get { return _MinLockDurationMs; } set { if (_MinLockDurationMs != value) { _MinLockDurationMs = value; OnPropertyChanged("MinLockDurationMs"); } } }
        /// <summary>
        /// True only when Type is Hidden.
        /// </summary>
        private bool MinLockDurationMsVisibility()
        {
            return this.Type == LatencyType.Hidden;
        }

        [Display(Order = 380001)]
        public int MinDurationMs { get { return _MinDurationMs; } set { if (_MinDurationMs != value) { _MinDurationMs = value; OnPropertyChanged("MinDurationMs"); } } }
        /// <summary>
        /// Fixed false, like the other constant Visibility methods.
        /// </summary>
        public bool MinDurationMsVisibility()
        {
            return false;
        }

        [Display(Order = 380002)]
        private int TradeIntervalMs { get { return _TradeIntervalMs; } set { if (_TradeIntervalMs != value) { _TradeIntervalMs = value; OnPropertyChanged("TradeIntervalMs"); } } }

        [Display(Order = 410000)]
        private ProfitNormalizationMode ProfitNormalization { get { return _ProfitNormalization; } set { if (_ProfitNormalization != value) { _ProfitNormalization = value; OnPropertyChanged("ProfitNormalization"); } } }
        /// <summary>
        /// Follows the NormalizedProfit flag on Options.
        /// </summary>
        private bool ProfitNormalizationVisibility()
        {
            return Options.NormalizedProfit;
        }

        [Display(Order = 440000)]
        private ExitRulesModel ExitRules { get { return _ExitRules; } set { if (!object.ReferenceEquals(_ExitRules, value)) { _ExitRules = value; OnPropertyChanged("ExitRules"); } } }
        /// <summary>
        /// Mirrors GapRulesVisibility: it sets ExitRules normalization visibility from
        /// Options.NormalizedProfit and always returns true.
        /// </summary>
        private bool ExitRulesVisibility()
        {
            ExitRules.NormalizationVisibility = Options.NormalizedProfit ? PnlNormalizationVisibility.Visible : PnlNormalizationVisibility.Invisible;
            return true;
        }

        [Display(Order = 470000)]
        private bool DontCloseProfitIfGapActive { get { return _DontCloseProfitIfGapActive; } set { if (_DontCloseProfitIfGapActive != value) { _DontCloseProfitIfGapActive = value; OnPropertyChanged("DontCloseProfitIfGapActive"); } } }

        [Display(Order = 475000)]
        private bool DontCloseLossIfGapActive { get { return _DontCloseLossIfGapActive; } set { if (_DontCloseLossIfGapActive != value) { _DontCloseLossIfGapActive = value; OnPropertyChanged("DontCloseLossIfGapActive"); } } }

        [Display(Order = 477500)]
        public bool ForceMarketOrderForExitAll { get { return _ForceMarketOrderForExitAll; } set { if (_ForceMarketOrderForExitAll != value) { _ForceMarketOrderForExitAll = value; OnPropertyChanged("ForceMarketOrderForExitAll"); } } }
        /// <summary>
        /// Fixed false.
        /// </summary>
        public bool ForceMarketOrderForExitAllVisibility()
        {
            return false;
        }

        [Display(Order = 480000)]
        private bool DontCloseProfitIfGapActiveAtCross { get { return _DontCloseProfitIfGapActiveAtCross; } set { if (_DontCloseProfitIfGapActiveAtCross != value) { _DontCloseProfitIfGapActiveAtCross = value; OnPropertyChanged("DontCloseProfitIfGapActiveAtCross"); } } }
        /// <summary>
        /// This and the next two methods return true only for the Hidden type.
        /// </summary>
        private bool DontCloseProfitIfGapActiveAtCrossVisibility()
        {
            return this.Type == LatencyType.Hidden;
        }

        [Display(Order = 485000)]
        private bool DontCloseLossIfGapActiveAtCross { get { return _DontCloseLossIfGapActiveAtCross; } set { if (_DontCloseLossIfGapActiveAtCross != value) { _DontCloseLossIfGapActiveAtCross = value; OnPropertyChanged("DontCloseLossIfGapActiveAtCross"); } } }
        private bool DontCloseLossIfGapActiveAtCrossVisibility()
        {
            return this.Type == LatencyType.Hidden;
        }

        [Display(Order = 500000)]
        private bool UseDifferentSettings { get { return _UseDifferentSettings; } set { if (_UseDifferentSettings != value) { _UseDifferentSettings = value; OnPropertyChanged("UseDifferentSettings"); } } }
        private bool UseDifferentSettingsVisibility()
        {
            return this.Type == LatencyType.Hidden;
        }

        [Display(Order = 510000)]
        private AutoShifterModel Shifter2 { get { return _Shifter2; } set { if (!object.ReferenceEquals(_Shifter2, value)) { _Shifter2 = value; OnPropertyChanged("Shifter2"); } } }
        /// <summary>
        /// Both conditions must hold. For example, UseDifferentSettings true with a Type other than
        /// Hidden returns false.
        /// </summary>
        private bool Shifter2Visibility()
        {
            return this.UseDifferentSettings && (this.Type == LatencyType.Hidden);
        }

        [Display(Order = 540000)]
        private SpreadControlModel SlowSpreadControl2 { get { return _SlowSpreadControl2; } set { if (!object.ReferenceEquals(_SlowSpreadControl2, value)) { _SlowSpreadControl2 = value; OnPropertyChanged("SlowSpreadControl2"); } } }
        /// <summary>
        /// Uses the same two-condition rule as Shifter2Visibility.
        /// </summary>
        private bool SlowSpreadControl2Visibility()
        {
            return this.UseDifferentSettings && this.Type == LatencyType.Hidden;
        }

        [Display(Order = 570000)]
        private GapRulesModel GapRules2 { get { return _GapRules2; } set { if (!object.ReferenceEquals(_GapRules2, value)) { _GapRules2 = value; OnPropertyChanged("GapRules2"); } } }
        /// <summary>
        /// The nested normalization visibility is updated before the condition is evaluated, so
        /// GapRules2 gets the Options.NormalizedGap setting even when this method returns false.
        /// </summary>
        private bool GapRules2Visibility()
        {
            GapRules2.NormalizationVisibility = Options.NormalizedGap ? GapNormalizationVisibility.Visible : GapNormalizationVisibility.Invisible;
            return this.UseDifferentSettings && this.Type == LatencyType.Hidden;
        }

        [Display(Order = 600000)]
        private ExitRulesModel ExitRules2 { get { return _ExitRules2; } set { if (!object.ReferenceEquals(_ExitRules2, value)) { _ExitRules2 = value; OnPropertyChanged("ExitRules2"); } } }
        /// <summary>
        /// Like GapRules2Visibility, it updates ExitRules2 from Options.NormalizedProfit first,
        /// then applies the UseDifferentSettings and Hidden check.
        /// </summary>
        private bool ExitRules2Visibility()
        {
            ExitRules2.NormalizationVisibility = Options.NormalizedProfit ? PnlNormalizationVisibility.Visible : PnlNormalizationVisibility.Invisible;
            return this.UseDifferentSettings && this.Type == LatencyType.Hidden;
        }

        /// <summary>
        /// Replacing Options notifies only for Options itself. Methods that read its flags give new
        /// answers only when they are called again.
        /// </summary>
        [Display(Order = 610000)]
        public AlgoLatencyVisualModel Options { get { return _Options; } set { if (!object.ReferenceEquals(_Options, value)) { _Options = value; OnPropertyChanged("Options"); } } }
        /// <summary>
        /// Fixed false.
        /// </summary>
        public bool OptionsVisibility()
        {
            return false;
        }

        /// <summary>
        /// The backing field is declared just after this property. The setter raises the
        /// notification under the name "MinImpulse".
        /// </summary>
        [Display(Order = 900000), Description("Minimum impulse (in points) for filtering fast quotes")]
        private int MinImpulse { get { return _MinImpulsePt; } set { if (_MinImpulsePt != value) { _MinImpulsePt = value; OnPropertyChanged("MinImpulse"); } } }

        private int _MinImpulsePt;

        /// <summary>
        /// The backing field is _StopPips, and the notification name is "StopPipsOrders".
        /// </summary>
        [Display(Order = 910002), Description("Trailing Profit Rollback Threshold (stop_pips_orders)")]
        private int StopPipsOrders { get { return _StopPips; } set { if (_StopPips != value) { _StopPips = value; OnPropertyChanged("StopPipsOrders"); } } }

        private int _StopPips;

        /// <summary>
        /// A null source is ignored and leaves this instance unchanged. Otherwise each setting is
        /// assigned through its setter, so only settings that actually differ raise notifications,
        /// one at a time in the order below.
        /// </summary>
        public void From(AlgoLatencyLinux2LegModel source)
        {
            if (source != null)
            {
                // Only Digits is copied; the cache fields are not. The next read of Point_ or
                // PointInv_ recomputes them if the digit count changed.
                this.Digits = source.Digits;
                this.IpLinux = source.IpLinux;
                // MinImpulse and StopPipsOrders are private, but they can be read from source
                // because both objects are of this class.
                this.MinImpulse = source.MinImpulse;
                this.StopPipsOrders = source.StopPipsOrders;
                this.MinDurationMs = source.MinDurationMs;
                this.TradeIntervalMs = source.TradeIntervalMs;
                this.FastPriceMultipliers = source.FastPriceMultipliers;
                this.SlotsCount = source.SlotsCount;
                this.MinTimeBetweenOpportunityCloseAndOpenMs = source.MinTimeBetweenOpportunityCloseAndOpenMs;
                this.MinTimeBetweenOpportunityOpenMs = source.MinTimeBetweenOpportunityOpenMs;
                this.AllowMultipleEntryOnSameGap = source.AllowMultipleEntryOnSameGap;
                // Nested models are filled in place through their own From, not replaced. This
                // instance keeps its object references and raises no notification for
                // AbuseControl.
                this.AbuseControl.From(source.AbuseControl);
                this.QuotesControl.From(source.QuotesControl);
                this.SessionControl.From(source.SessionControl);
                this.ExecutionControl.From(source.ExecutionControl);
                this.SlippageControl.From(source.SlippageControl);
                // Type is a plain value, so it is assigned directly rather than through a nested
                // From.
                this.Type = source.Type;
                this.HiddenToxicControl.From(source.HiddenToxicControl);
                // Volume1 keeps its own instance; only its contents come from source.
                this.Volume1.From(source.Volume1);
                this.VolumeTrade = source.VolumeTrade;
                this.Symbol2 = source.Symbol2;
                this.VolumeTrade2 = source.VolumeTrade2;
                this.OpenGap = source.OpenGap;
                this.CloseGap = source.CloseGap;
                this.Volume2.From(source.Volume2);
                // ProfitNormalization is assigned directly, while the surrounding nested models
                // are copied through From.
                this.ProfitNormalization = source.ProfitNormalization;
                this.Shifter.From(source.Shifter);
                this.Deviation.From(source.Deviation);
                this.Momentum.From(source.Momentum);
                this.Volatility.From(source.Volatility);
                this.SpreadAveraging.From(source.SpreadAveraging);
                this.FastSpreadControl.From(source.FastSpreadControl);
                this.SlowSpreadControl.From(source.SlowSpreadControl);
                this.GapAveraging.From(source.GapAveraging);
                this.GapRules.From(source.GapRules);
                // MinLockDurationMs is copied for every Type, even though only the Hidden type
                // reports it as visible.
                this.MinLockDurationMs = source.MinLockDurationMs;
                this.ExitRules.From(source.ExitRules);
                this.DontCloseProfitIfGapActive = source.DontCloseProfitIfGapActive;
                this.DontCloseLossIfGapActive = source.DontCloseLossIfGapActive;
                this.ForceMarketOrderForExitAll = source.ForceMarketOrderForExitAll;
                this.DontCloseProfitIfGapActiveAtCross = source.DontCloseProfitIfGapActiveAtCross;
                this.DontCloseLossIfGapActiveAtCross = source.DontCloseLossIfGapActiveAtCross;
                // This flag is copied before the second set of nested models, but each of those
                // models is filled whatever its value.
                this.UseDifferentSettings = source.UseDifferentSettings;
                this.Shifter2.From(source.Shifter2);
                this.SlowSpreadControl2.From(source.SlowSpreadControl2);
                this.GapRules2.From(source.GapRules2);
                this.ExitRules2.From(source.ExitRules2);
                // Options is filled last, in place. The Visibility methods that read its flags see
                // the copied values on their next call.
                this.Options.From(source.Options);
            }
        }
    }
}
