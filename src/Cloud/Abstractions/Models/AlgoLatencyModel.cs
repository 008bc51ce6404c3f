/*
 * Holds the editable settings of a latency algorithm as a tree of properties that raise change
 * notifications: scalar options plus nested control models, each of which starts as a fresh
 * instance. Every setter writes only when the new value differs, then calls OnPropertyChanged with
 * the property name. The Visibility methods work out from Type, UseDifferentSettings and the
 * Options model whether a group applies. Some of them also push a normalization choice into a
 * child model, so they change state as well as return a result. From copies another instance into
 * this one: scalars go through the setters, and existing child models are filled through their own
 * From methods. A second class, with no From method, carries connection and trading fields using
 * the same compare-then-notify setters.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Braritro.Private7.Cloud.Abstractions.Models
{
	/// <summary>
	/// Display Order values are spaced widely (10000, 15000, 20000 and so on), so a new setting can
	/// be slotted between two neighbours without renumbering. Properties marked Browsable(false)
	/// stay out of editors that honor that attribute.
	/// </summary>
	public class AlgoLatencyModel : BaseModel
	{
		/// <summary>
		/// Digits is set through its setter rather than the field, and the backing field starts at
		/// 0. Setting it to 5 here therefore raises a Digits change notification from inside the
		/// constructor.
		/// </summary>
		public AlgoLatencyModel()
		{
			Digits = 5;
		}

		/// <summary>
		/// Holds the Digits value for which _point_ and _pointInv_ were last computed. Its start
		/// value of -1 differs from the constructor's 5, so the first read of Point_ or PointInv_
		/// computes both.
		/// </summary>
		private int _digits_ = -1;
		private int _Digits;
		[Display(Order = 10000)]
		public int Digits
		{
			get
			{
				return _Digits;
			}
			set
			{
				if (_Digits != value)
				{
					_Digits = value;
					OnPropertyChanged("Digits");
				}
			}
		}

		/// <summary>
		/// These cached values are derived from Digits; read them only through Point_ and
		/// PointInv_, which refresh them first.
		/// </summary>
		private double _point_;
		private double _pointInv_;

		/// <summary>
		/// Recomputes only when Digits has changed since the last call, so repeated reads cost one
		/// integer comparison. With Digits 5, _point_ = 10^-5 = 0.00001 and _pointInv_ is about
		/// 100000. With Digits 0, both are 1.
		/// </summary>
		void CalculateInternalPoint()
		{
			if (_digits_ != _Digits)
			{
				_digits_ = _Digits;
				_point_ = Math.Pow(10, -_digits_);
				_pointInv_ = 1.0 / _point_;
			}
		}

		/// <summary>
		/// Size of one point for the current Digits. It is marked XmlIgnore because it is rebuilt
		/// from Digits on every read and never stored.
		/// </summary>
		[XmlIgnore]
		public double Point_
		{
			get
			{
				CalculateInternalPoint();
				return _point_;
			}
		}

		/// <summary>
		/// Reciprocal of Point_. Multiplying a price difference by it gives that difference in
		/// points; with Digits 5, 0.00012 × 100000 ≈ 12.
		/// </summary>
		[XmlIgnore]
		public double PointInv_
		{
			get
			{
				CalculateInternalPoint();
				return _pointInv_;
			}
		}

		/// <summary>
		/// Kept as free text with a default of "1"; nothing in this class parses it.
		/// </summary>
		private string _FastPriceMultipliers = "1";
		[Display(Order = 15000)]
		public string FastPriceMultipliers
		{
			get
			{
				return _FastPriceMultipliers;
			}
			set
			{
				if (_FastPriceMultipliers != value)
				{
					_FastPriceMultipliers = value;
					OnPropertyChanged("FastPriceMultipliers");
				}
			}
		}

		/// <summary>
		/// Defaults to 1. Browsable(false) hides it from property editors, but From still copies
		/// it.
		/// </summary>
		private int _SlotsCount = 1;
		[Display(Order = 20000)]
		[Browsable(false)]
		public int SlotsCount
		{
			get
			{
				return _SlotsCount;
			}
			set
			{
				if (_SlotsCount != value)
				{
					_SlotsCount = value;
					OnPropertyChanged("SlotsCount");
				}
			}
		}

		/// <summary>
		/// Both minimum intervals below default to 1000 ms.
		/// </summary>
		private int _MinTimeBetweenOpportunityOpenMs = 1000;
		[Display(Order = 30000)]
		public int MinTimeBetweenOpportunityOpenMs
		{
			get
			{
				return _MinTimeBetweenOpportunityOpenMs;
			}
			set
			{
				if (_MinTimeBetweenOpportunityOpenMs != value)
				{
					_MinTimeBetweenOpportunityOpenMs = value;
					OnPropertyChanged("MinTimeBetweenOpportunityOpenMs");
				}
			}
		}

		private int _MinTimeBetweenOpportunityCloseAndOpenMs = 1000;
		[Display(Order = 35000)]
		public int MinTimeBetweenOpportunityCloseAndOpenMs
		{
			get
			{
				return _MinTimeBetweenOpportunityCloseAndOpenMs;
			}
			set
			{
				if (_MinTimeBetweenOpportunityCloseAndOpenMs != value)
				{
					_MinTimeBetweenOpportunityCloseAndOpenMs = value;
					OnPropertyChanged("MinTimeBetweenOpportunityCloseAndOpenMs");
				}
			}
		}

		private bool _AllowMultipleEntryOnSameGap;
		[Display(Order = 36000)]
		public bool AllowMultipleEntryOnSameGap
		{
			get
			{
				return _AllowMultipleEntryOnSameGap;
			}
			set
			{
				if (_AllowMultipleEntryOnSameGap != value)
				{
					_AllowMultipleEntryOnSameGap = value;
					OnPropertyChanged("AllowMultipleEntryOnSameGap");
				}
			}
		}

		/// <summary>
		/// Every nested control model starts as a new instance, so a fresh AlgoLatencyModel can be
		/// passed to From, or receive it, without its children being null. A setter can still
		/// replace a child with another instance.
		/// </summary>
		private AbuseControlModel _AbuseControl = new AbuseControlModel();
		[Display(Order = 37000)]
		public AbuseControlModel AbuseControl
		{
			get
			{
				return _AbuseControl;
			}
			set
			{
				if (_AbuseControl != value)
				{
					_AbuseControl = value;
					OnPropertyChanged("AbuseControl");
				}
			}
		}

		private QuotesControlModel _QuotesControl = new QuotesControlModel();
		[Display(Order = 38000)]
		public QuotesControlModel QuotesControl
		{
			get
			{
				return _QuotesControl;
			}
			set
			{
				if (_QuotesControl != value)
				{
					_QuotesControl = value;
					OnPropertyChanged("QuotesControl");
				}
			}
		}

		private SessionControllerModel _SessionControl = new SessionControllerModel();
		[Display(Order = 40000)]
		public SessionControllerModel SessionControl
		{
			get
			{
				return _SessionControl;
			}
			set
			{
				if (_SessionControl != value)
				{
					_SessionControl = value;
					OnPropertyChanged("SessionControl");
				}
			}
		}

		private ExecutionControlModel _ExecutionControl = new ExecutionControlModel();
		[Display(Order = 50000)]
		[Browsable(false)]
		public ExecutionControlModel ExecutionControl
		{
			get
			{
				return _ExecutionControl;
			}
			set
			{
				if (_ExecutionControl != value)
				{
					_ExecutionControl = value;
					OnPropertyChanged("ExecutionControl");
				}
			}
		}

		private SlippageControlModel _SlippageControl = new SlippageControlModel();
		[Display(Order = 60000)]
		[Browsable(false)]
		public SlippageControlModel SlippageControl
		{
			get
			{
				return _SlippageControl;
			}
			set
			{
				if (_SlippageControl != value)
				{
					_SlippageControl = value;
					OnPropertyChanged("SlippageControl");
				}
			}
		}

		/// <summary>
		/// Type drives most of the Visibility methods below. Groups tied to Hidden show only when
		/// Type is Hidden, and the FixTP, FixSL and FixTpPlusSignal group only when it is not.
		/// </summary>
		private LatencyType _Type;
		[Display(Order = 70000)]
		public LatencyType Type
		{
			get
			{
				return _Type;
			}
			set
			{
				if (_Type != value)
				{
					_Type = value;
					// Switching to Hidden clears FixTP to 0 and FixTpPlusSignal to false through
					// their setters. Their own notifications fire before the Type notification.
					// Switching away from Hidden later does not bring back the earlier values.
					if (_Type == LatencyType.Hidden)
					{
						FixTP = 0;
						FixTpPlusSignal = false;
					}
					OnPropertyChanged("Type");
				}
			}
		}

		private HiddenToxicControlModel _HiddenToxicControl = new HiddenToxicControlModel();
		[Display(Order = 80000)]
		public HiddenToxicControlModel HiddenToxicControl
		{
			get
			{
				return _HiddenToxicControl;
			}
			set
			{
				if (_HiddenToxicControl != value)
				{
					_HiddenToxicControl = value;
					OnPropertyChanged("HiddenToxicControl");
				}
			}
		}

		/// <summary>
		/// Each Visibility method computes its answer from the current state on every call. Call it
		/// again after Type, UseDifferentSettings or Options changes to get a current answer.
		/// </summary>
		public bool HiddenToxicControlVisibility()
		{
			return (Type == LatencyType.Hidden);
		}

		/// <summary>
		/// Volume1 starts in Volume mode with AllowDynamic on. Volume2 starts in Multiplier mode
		/// with AllowDynamic off, and Volume2Visibility shows it only for the Hidden type.
		/// </summary>
		private VolumeControlModel _Volume1 = new VolumeControlModel { Mode = VolumeControlMode.Volume, AllowDynamic = true };
		[Display(Order = 110000)]
		public VolumeControlModel Volume1
		{
			get
			{
				return _Volume1;
			}
			set
			{
				if (_Volume1 != value)
				{
					_Volume1 = value;
					OnPropertyChanged("Volume1");
				}
			}
		}

		private VolumeControlModel _Volume2 = new VolumeControlModel { Mode = VolumeControlMode.Multiplier, AllowDynamic = false };
		[Display(Order = 150000)]
		public VolumeControlModel Volume2
		{
			get
			{
				return _Volume2;
			}
			set
			{
				if (_Volume2 != value)
				{
					_Volume2 = value;
					OnPropertyChanged("Volume2");
				}
			}
		}

		public bool Volume2Visibility()
		{
			return (Type == LatencyType.Hidden);
		}

		private AutoShifterModel _Shifter = new AutoShifterModel { };
		[Display(Order = 220000)]
		public AutoShifterModel Shifter
		{
			get
			{
				return _Shifter;
			}
			set
			{
				if (_Shifter != value)
				{
					_Shifter = value;
					OnPropertyChanged("Shifter");
				}
			}
		}

		/// <summary>
		/// By default Deviation uses a longer window than Momentum: 100 ticks or 30000 ms, against
		/// 10 ticks or 1000 ms. Both use period type Both and have WaitingToBeFilled off.
		/// </summary>
		private DeviationModel _Deviation = new DeviationModel { PeriodInTicks = 100, PeriodMs = 30000, PeriodType = DeviationPeriodTypes.Both, WaitingToBeFilled = false, PriceMode = DeviationPriceModes.BidAskFromMid };
		[Display(Order = 230000)]
		public DeviationModel Deviation
		{
			get
			{
				return _Deviation;
			}
			set
			{
				if (_Deviation != value)
				{
					_Deviation = value;
					OnPropertyChanged("Deviation");
				}
			}
		}

		/// <summary>
		/// Deviation, Momentum and Volatility follow the matching flag on Options, whatever the
		/// Type.
		/// </summary>
		public bool DeviationVisibility()
		{
			return Options.Deviation;
		}

		private MomentumModel _Momentum = new MomentumModel { PeriodInTicks = 10, PeriodMs = 1000, PeriodType = MomentumPeriodTypes.Both, WaitingToBeFilled = false, PriceMode = MomentumPriceModes.BidAsk };
		[Display(Order = 235000)]
		public MomentumModel Momentum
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

		public bool MomentumVisibility()
		{
			return Options.Momentum;
		}


		private VolatilityModel _Volatility = new VolatilityModel { };
		[Display(Order = 237500)]
		public VolatilityModel Volatility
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

		public bool VolatilityVisibility()
		{
			return Options.Volatility;
		}


		/// <summary>
		/// SpreadAveraging and GapAveraging use the same averager type but different default
		/// windows: 10 ticks or 1000 ms here, and 100 ticks or 30000 ms for GapAveraging.
		/// </summary>
		private AveragerModel _SpreadAveraging = new AveragerModel { PeriodInTicks = 10, PeriodMs = 1000, PeriodType = AveragerPeriodTypes.Both, WaitingToBeFilled = false };
		[Display(Order = 240000)]
		public AveragerModel SpreadAveraging
		{
			get
			{
				return _SpreadAveraging;
			}
			set
			{
				if (_SpreadAveraging != value)
				{
					_SpreadAveraging = value;
					OnPropertyChanged("SpreadAveraging");
				}
			}
		}



		private SpreadControlModel _FastSpreadControl = new SpreadControlModel { };
		[Display(Order = 270000)]
		public SpreadControlModel FastSpreadControl
		{
			get
			{
				return _FastSpreadControl;
			}
			set
			{
				if (_FastSpreadControl != value)
				{
					_FastSpreadControl = value;
					OnPropertyChanged("FastSpreadControl");
				}
			}
		}

		private SpreadControlModel _SlowSpreadControl = new SpreadControlModel { };
		[Display(Order = 280000)]
		public SpreadControlModel SlowSpreadControl
		{
			get
			{
				return _SlowSpreadControl;
			}
			set
			{
				if (_SlowSpreadControl != value)
				{
					_SlowSpreadControl = value;
					OnPropertyChanged("SlowSpreadControl");
				}
			}
		}

		private AveragerModel _GapAveraging = new AveragerModel { PeriodInTicks = 100, PeriodMs = 30000, PeriodType = AveragerPeriodTypes.Both, WaitingToBeFilled = false };
		[Display(Order = 300000)]
		public AveragerModel GapAveraging
		{
			get
			{
				return _GapAveraging;
			}
			set
			{
				if (_GapAveraging != value)
				{
					_GapAveraging = value;
					OnPropertyChanged("GapAveraging");
				}
			}
		}

		private GapRulesModel _GapRules = new GapRulesModel { };
		[Display(Order = 340000)]
		public GapRulesModel GapRules
		{
			get
			{
				return _GapRules;
			}
			set
			{
				if (_GapRules != value)
				{
					_GapRules = value;
					OnPropertyChanged("GapRules");
				}
			}
		}

		/// <summary>
		/// Always returns true, but first writes into GapRules which normalization choices to
		/// offer. It sets NormalizedAndUsePoints when Options.NormalizedGap is on, and UsePoints
		/// otherwise. GapRules.NormalizationVisibility therefore reflects Options.NormalizedGap as
		/// of the last call to this method.
		/// </summary>
		public bool GapRulesVisibility()
		{
			GapRules.NormalizationVisibility = Options.NormalizedGap ? GapNormalizationVisibility.NormalizedAndUsePoints : GapNormalizationVisibility.UsePoints;
			return true;
		}

		private int _MinLockDurationMs;
		[Display(Order = 380000)]
		public int MinLockDurationMs
		{
			get
			{
				return _MinLockDurationMs;
			}
			set
			{
				if (_MinLockDurationMs != value)
				{
					_MinLockDurationMs = value;
					OnPropertyChanged("MinLockDurationMs");
				}
			}
		}

		/// <summary>
		/// MinLockDurationMs applies only when Type is Hidden.
		/// </summary>
		public bool MinLockDurationMsVisibility()
		{
			return (Type == LatencyType.Hidden);
		}

		private int _MinDurationMs;
		[Display(Order = 380001)]
		public int MinDurationMs
		{
			get
			{
				return _MinDurationMs;
			}
			set
			{
				if (_MinDurationMs != value)
				{
					_MinDurationMs = value;
					OnPropertyChanged("MinDurationMs");
				}
			}
		}

		private int _TradeIntervalMs;
		[Display(Order = 380002)]
		public int TradeIntervalMs
		{
			get
			{
				return _TradeIntervalMs;
			}
			set
			{
				if (_TradeIntervalMs != value)
				{
					_TradeIntervalMs = value;
					OnPropertyChanged("TradeIntervalMs");
				}
			}
		}

		private ProfitNormalizationMode _ProfitNormalization;
		[Display(Order = 410000)]
		public ProfitNormalizationMode ProfitNormalization
		{
			get
			{
				return _ProfitNormalization;
			}
			set
			{
				if (_ProfitNormalization != value)
				{
					_ProfitNormalization = value;
					OnPropertyChanged("ProfitNormalization");
				}
			}
		}

		/// <summary>
		/// Cleared to 0 by the Type setter when Type becomes Hidden; FixTPVisibility hides it in
		/// that case.
		/// </summary>
		private double _FixTP;
		[Display(Order = 420000)]
		[Description("Fixed take profit in points (for Real TP)")]
		public double FixTP
		{
			get
			{
				return _FixTP;
			}
			set
			{
				if (_FixTP != value)
				{
					_FixTP = value;
					OnPropertyChanged("FixTP");
				}
			}
		}

		public bool FixTPVisibility()
		{
			return (Type != LatencyType.Hidden);
		}

		/// <summary>
		/// Cleared together with FixTP when Type becomes Hidden.
		/// </summary>
		private bool _FixTpPlusSignal;
		[Display(Order = 420010)]
		[Description("Add current signal power (gap, in pt) to FixTP when setting Real TP on open")]
		public bool FixTpPlusSignal
		{
			get
			{
				return _FixTpPlusSignal;
			}
			set
			{
				if (_FixTpPlusSignal != value)
				{
					_FixTpPlusSignal = value;
					OnPropertyChanged("FixTpPlusSignal");
				}
			}
		}

		/// <summary>
		/// Unlike FixTP, FixSL keeps its value when Type becomes Hidden; only its visibility
		/// changes.
		/// </summary>
		private double _FixSL = 0;
		[Display(Order = 420020)]
		[Description("Fixed stop loss in points (for Real SL)")]
		public double FixSL
		{
			get
			{
				return _FixSL;
			}
			set
			{
				if (_FixSL != value)
				{
					_FixSL = value;
					OnPropertyChanged("FixSL");
				}
			}
		}

		public bool FixSLVisibility()
		{
			return (Type != LatencyType.Hidden);
		}

		public bool ProfitNormalizationVisibility()
		{
			return Options.NormalizedProfit;
		}

		public bool FixTpPlusSignalVisibility()
		{
			return (Type != LatencyType.Hidden);
		}

		private ExitRulesModel _ExitRules = new ExitRulesModel { };
		[Display(Order = 440000)]
		public ExitRulesModel ExitRules
		{
			get
			{
				return _ExitRules;
			}
			set
			{
				if (_ExitRules != value)
				{
					_ExitRules = value;
					OnPropertyChanged("ExitRules");
				}
			}
		}

		/// <summary>
		/// Follows the same pattern as GapRulesVisibility, keyed on Options.NormalizedProfit.
		/// ExitRules is offered NormalizedAndUseUnified or just Unified, and the method always
		/// returns true.
		/// </summary>
		public bool ExitRulesVisibility()
		{
			ExitRules.NormalizationVisibility = Options.NormalizedProfit ? PnlNormalizationVisibility.NormalizedAndUseUnified : PnlNormalizationVisibility.Unified;
			return true;
		}

		/// <summary>
		/// DontCloseProfitIfGapActive defaults to true and its loss counterpart to false. The
		/// AtCross pair below has the same defaults.
		/// </summary>
		private bool _DontCloseProfitIfGapActive = true;
		[Display(Order = 470000)]
		public bool DontCloseProfitIfGapActive
		{
			get
			{
				return _DontCloseProfitIfGapActive;
			}
			set
			{
				if (_DontCloseProfitIfGapActive != value)
				{
					_DontCloseProfitIfGapActive = value;
					OnPropertyChanged("DontCloseProfitIfGapActive");
				}
			}
		}

		private bool _DontCloseLossIfGapActive;
		[Display(Order = 475000)]
		public bool DontCloseLossIfGapActive
		{
			get
			{
				return _DontCloseLossIfGapActive;
			}
			set
			{
				if (_DontCloseLossIfGapActive != value)
				{
					_DontCloseLossIfGapActive = value;
					OnPropertyChanged("DontCloseLossIfGapActive");
				}
			}
		}

		private bool _ForceMarketOrderForExitAll = true;
		[Display(Order = 477500)]
		public bool ForceMarketOrderForExitAll
		{
			get
			{
				return _ForceMarketOrderForExitAll;
			}
			set
			{
				if (_ForceMarketOrderForExitAll != value)
				{
					_ForceMarketOrderForExitAll = value;
					OnPropertyChanged("ForceMarketOrderForExitAll");
				}
			}
		}

		/// <summary>
		/// Off by default. While off, the market-order close path is used.
		/// </summary>
		private bool _TakeProfitClose;
		[Display(Order = 477600)]
		[Description("If enabled, replace market close with TP modification near price (1 pt) for fastest close")]
		public bool TakeProfitClose
		{
			get
			{
				return _TakeProfitClose;
			}
			set
			{
				if (_TakeProfitClose != value)
				{
					_TakeProfitClose = value;
					OnPropertyChanged("TakeProfitClose");
				}
			}
		}

		private bool _DontCloseProfitIfGapActiveAtCross = true;
		[Display(Order = 480000)]
		public bool DontCloseProfitIfGapActiveAtCross
		{
			get
			{
				return _DontCloseProfitIfGapActiveAtCross;
			}
			set
			{
				if (_DontCloseProfitIfGapActiveAtCross != value)
				{
					_DontCloseProfitIfGapActiveAtCross = value;
					OnPropertyChanged("DontCloseProfitIfGapActiveAtCross");
				}
			}
		}

		/// <summary>
		/// The AtCross pair of flags shows only when Type is Hidden.
		/// </summary>
		public bool DontCloseProfitIfGapActiveAtCrossVisibility()
		{
			return (Type == LatencyType.Hidden);
		}

		private bool _DontCloseLossIfGapActiveAtCross;
		[Display(Order = 485000)]
		public bool DontCloseLossIfGapActiveAtCross
		{
			get
			{
				return _DontCloseLossIfGapActiveAtCross;
			}
			set
			{
				if (_DontCloseLossIfGapActiveAtCross != value)
				{
					_DontCloseLossIfGapActiveAtCross = value;
					OnPropertyChanged("DontCloseLossIfGapActiveAtCross");
				}
			}
		}

		public bool DontCloseLossIfGapActiveAtCrossVisibility()
		{
			return (Type == LatencyType.Hidden);
		}

		/// <summary>
		/// UseDifferentSettings gates the second set of models: Shifter2, SlowSpreadControl2,
		/// GapRules2 and ExitRules2. Each of them shows only when this flag is on and Type is
		/// Hidden. The flag itself shows only for Hidden.
		/// </summary>
		private bool _UseDifferentSettings;
		[Display(Order = 500000)]
		public bool UseDifferentSettings
		{
			get
			{
				return _UseDifferentSettings;
			}
			set
			{
				if (_UseDifferentSettings != value)
				{
					_UseDifferentSettings = value;
					OnPropertyChanged("UseDifferentSettings");
				}
			}
		}

		public bool UseDifferentSettingsVisibility()
		{
			return (Type == LatencyType.Hidden);
		}

		private AutoShifterModel _Shifter2 = new AutoShifterModel { };
		[Display(Order = 510000)]
		public AutoShifterModel Shifter2
		{
			get
			{
				return _Shifter2;
			}
			set
			{
				if (_Shifter2 != value)
				{
					_Shifter2 = value;
					OnPropertyChanged("Shifter2");
				}
			}
		}

		public bool Shifter2Visibility()
		{
			return (UseDifferentSettings && Type == LatencyType.Hidden);
		}

		private SpreadControlModel _SlowSpreadControl2 = new SpreadControlModel { };
		[Display(Order = 540000)]
		public SpreadControlModel SlowSpreadControl2
		{
			get
			{
				return _SlowSpreadControl2;
			}
			set
			{
				if (_SlowSpreadControl2 != value)
				{
					_SlowSpreadControl2 = value;
					OnPropertyChanged("SlowSpreadControl2");
				}
			}
		}

		public bool SlowSpreadControl2Visibility()
		{
			return (UseDifferentSettings && Type == LatencyType.Hidden);
		}

		private GapRulesModel _GapRules2 = new GapRulesModel { };
		[Display(Order = 570000)]
		public GapRulesModel GapRules2
		{
			get
			{
				return _GapRules2;
			}
			set
			{
				if (_GapRules2 != value)
				{
					_GapRules2 = value;
					OnPropertyChanged("GapRules2");
				}
			}
		}

		/// <summary>
		/// Updates the normalization choices of GapRules2 from Options.NormalizedGap on every call,
		/// even when the visibility it returns is false.
		/// </summary>
		public bool GapRules2Visibility()
		{
			GapRules2.NormalizationVisibility = Options.NormalizedGap ? GapNormalizationVisibility.NormalizedAndUsePoints : GapNormalizationVisibility.UsePoints;
			return (UseDifferentSettings && Type == LatencyType.Hidden);
		}

		private ExitRulesModel _ExitRules2 = new ExitRulesModel { };
		[Display(Order = 600000)]
		public ExitRulesModel ExitRules2
		{
			get
			{
				return _ExitRules2;
			}
			set
			{
				if (_ExitRules2 != value)
				{
					_ExitRules2 = value;
					OnPropertyChanged("ExitRules2");
				}
			}
		}

		/// <summary>
		/// Sets ExitRules2's choices from Options.NormalizedProfit on every call, whatever
		/// visibility it returns.
		/// </summary>
		public bool ExitRules2Visibility()
		{
			ExitRules2.NormalizationVisibility = Options.NormalizedProfit ? PnlNormalizationVisibility.NormalizedAndUseUnified : PnlNormalizationVisibility.Unified;
			return (UseDifferentSettings && Type == LatencyType.Hidden);
		}

		/// <summary>
		/// Holds the feature flags that the Visibility methods read (Deviation, Momentum,
		/// Volatility, NormalizedGap and NormalizedProfit). Replacing or updating it changes the
		/// next results of those methods.
		/// </summary>
		private AlgoLatencyVisualModel _Options = new AlgoLatencyVisualModel();
		[Display(Order = 610000)]
		public AlgoLatencyVisualModel Options
		{
			get
			{
				return _Options;
			}
			set
			{
				if (_Options != value)
				{
					_Options = value;
					OnPropertyChanged("Options");
				}
			}
		}

		/// <summary>
		/// The backing field and the property have different names. The change notification passes
		/// the property name, MinImpulse.
		/// </summary>
		private int _MinImpulsePt;
		[Display(Order = 900000)]
		[Description("Minimum impulse (in points) for filtering fast quotes")]
		public int MinImpulse
		{
			get
			{
				return _MinImpulsePt;
			}
			set
			{
				if (_MinImpulsePt != value)
				{
					_MinImpulsePt = value;
					OnPropertyChanged("MinImpulse");
				}
			}
		}


		/// <summary>
		/// Likewise, _StopPips backs StopPipsOrders, and the notification names StopPipsOrders.
		/// </summary>
		private int _StopPips;
		[Display(Order = 910002)]
		[Description("Trailing Profit Rollback Threshold (stop_pips_orders)")]
		public int StopPipsOrders
		{
			get
			{
				return _StopPips;
			}
			set
			{
				if (_StopPips != value)
				{
					_StopPips = value;
					OnPropertyChanged("StopPipsOrders");
				}
			}
		}

		/// <summary>
		/// Copies every setting from source into this instance; a null source leaves everything
		/// unchanged. Scalars go through the setters, so notifications fire only for values that
		/// differ. Each nested model is passed to its own From, so this instance keeps its existing
		/// child objects and references held to them stay the same.
		/// </summary>
		public void From(AlgoLatencyModel source)
		{
			if (source != null)
			{
				// The cached point values are not touched here; they refresh on the next read of
				// Point_ or PointInv_.
				Digits = source.Digits;
				MinImpulse = source.MinImpulse;
				StopPipsOrders = source.StopPipsOrders;
				MinDurationMs = source.MinDurationMs;
				TradeIntervalMs = source.TradeIntervalMs;
				FastPriceMultipliers = source.FastPriceMultipliers;
				SlotsCount = source.SlotsCount;
				MinTimeBetweenOpportunityCloseAndOpenMs = source.MinTimeBetweenOpportunityCloseAndOpenMs;
				MinTimeBetweenOpportunityOpenMs = source.MinTimeBetweenOpportunityOpenMs;
				AllowMultipleEntryOnSameGap = source.AllowMultipleEntryOnSameGap;
				AbuseControl.From(source.AbuseControl);
				QuotesControl.From(source.QuotesControl);
				SessionControl.From(source.SessionControl);
				ExecutionControl.From(source.ExecutionControl);
				SlippageControl.From(source.SlippageControl);
				// Type must be copied before FixTP and FixTpPlusSignal. If Type changes to Hidden
				// here, its setter zeroes both, and the lines below then restore the source's
				// values. For example, a Hidden source with FixTP 20 leaves FixTP at 20 here; in
				// the reverse order it would end at 0.
				Type = source.Type;
				HiddenToxicControl.From(source.HiddenToxicControl);
				Volume1.From(source.Volume1);
				Volume2.From(source.Volume2);
				ProfitNormalization = source.ProfitNormalization;
				FixTP = source.FixTP;
				FixTpPlusSignal = source.FixTpPlusSignal;
				FixSL = source.FixSL;
				Shifter.From(source.Shifter);
				Deviation.From(source.Deviation);
				Momentum.From(source.Momentum);
				Volatility.From(source.Volatility);
				SpreadAveraging.From(source.SpreadAveraging);
				FastSpreadControl.From(source.FastSpreadControl);
				SlowSpreadControl.From(source.SlowSpreadControl);
				GapAveraging.From(source.GapAveraging);
				GapRules.From(source.GapRules);
				MinLockDurationMs = source.MinLockDurationMs;
				ExitRules.From(source.ExitRules);
				DontCloseProfitIfGapActive = source.DontCloseProfitIfGapActive;
				DontCloseLossIfGapActive = source.DontCloseLossIfGapActive;
				ForceMarketOrderForExitAll = source.ForceMarketOrderForExitAll;
				TakeProfitClose = source.TakeProfitClose;
				DontCloseProfitIfGapActiveAtCross = source.DontCloseProfitIfGapActiveAtCross;
				DontCloseLossIfGapActiveAtCross = source.DontCloseLossIfGapActiveAtCross;
				UseDifferentSettings = source.UseDifferentSettings;
				Shifter2.From(source.Shifter2);
				SlowSpreadControl2.From(source.SlowSpreadControl2);
				GapRules2.From(source.GapRules2);
				ExitRules2.From(source.ExitRules2);
				// Options is filled in place, so after this the Visibility methods read the
				// source's flags.
				Options.From(source.Options);
			}
		}
	}

    /// <summary>
    /// Flat settings class holding connection fields (Login, Password, Host, Port) and trading
    /// values (RobotsCount, Trigger, Lot, Symbol). It derives from BaseModel and uses the same
    /// compare-then-notify setters.
    /// </summary>
    public class AlgoLatencyOldModel1 : BaseModel
    {
        /// <summary>
        /// No constructor sets these fields, so strings start as null and numbers as 0.
        /// </summary>
        private string _Login;
        private string _Password;
        private string _Host;
        private int _Port;
        private int _RobotsCount;
        private double _Trigger;
        private double _Lot;
        private string _Symbol;


        [Display(Order=1000)]
        public string Login
        {
            get
            {
                return _Login;
            }
            set
            {
                if (_Login != value)
                {
                    _Login = value;
                    OnPropertyChanged("Login");
                }
            }
        }

        [Display(Order=2000)]
        public string Password
        {
            get
            {
                return _Password;
            }
            set
            {
                if (_Password != value)
                {
                    _Password = value;
                    OnPropertyChanged("Password");
                }
            }
        }

        [Display(Order = 3000)]
        public string Host
        {
            get
            {
                return _Host;
            }
            set
            {
                if (_Host != value)
                {
                    _Host = value;
                    OnPropertyChanged("Host");
                }
            }
        }

        [Display(Order = 4000)]
        public int Port
        {
            get
            {
                return _Port;
            }
            set
            {
                if (_Port != value)
                {
                    _Port = value;
                    OnPropertyChanged("Port");
                }
            }
        }

        [Display(Order = 5000)]
        public int RobotsCount
        {
            get
            {
                return _RobotsCount;
            }
            set
            {
                if (_RobotsCount != value)
                {
                    _RobotsCount = value;
                    OnPropertyChanged("RobotsCount");
                }
            }
        }

        [Display(Order = 6000)]
        public double Trigger
        {
            get
            {
                return _Trigger;
            }
            set
            {
                if (_Trigger != value)
                {
                    _Trigger = value;
                    OnPropertyChanged("Trigger");
                }
            }
        }
        [Display(Order = 7000)]
        public double Lot
        {
            get
            {
                return _Lot;
            }
            set
            {
                if (_Lot != value)
                {
                    _Lot = value;
                    OnPropertyChanged("Lot");
                }
            }
        }
        [Display(Order = 8000)]
        public string Symbol
        {
            get
            {
                return _Symbol;
            }
            set
            {
                if (_Symbol != value)
                {
                    _Symbol = value;
                    OnPropertyChanged("Symbol");
                }
            }
        }

    }
}
