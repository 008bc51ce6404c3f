/*
 * Holds the settings of a two-leg FlowRider execution: leg volumes, correlation parameters (lag,
 * open and close thresholds, period) and trigger and profit/loss levels, given both as doubles and
 * as whole points. It also holds shift, spread and close-gap options and four
 * ThresholdConfirmationModel sub-objects. Every setter stores the value and calls
 * OnPropertyChanged with the property name only when it differs from the current one. Point_ and
 * PointInv_ are derived from Digits through a private cache refreshed on read, and XML
 * serialization skips them along with Started. Each ...Visibility method returns a constant false,
 * as do SlotsCountEnabled and AutoShiftPeriodEnabled; only DigitsEnabled depends on state,
 * returning the negation of Started.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Braritro.Private7.Cloud.Abstractions.Models
{
    // Exécution à 2 legs FlowRider
    public class AlgoTwoLegFlowriderModel : BaseModel
    {
        /// <summary>
        /// Holds the Digits value that the cached point values belong to. Its starting value of -1
        /// differs from the 5 the constructor sets, so the first read of Point_ or PointInv_
        /// computes them.
        /// </summary>
        private int _digits_ = -1;
        private double _point_;
        private double _pointInv_;

        /// <summary>
        /// Every assignment here moves a property off its zero or null default, so each one raises
        /// a change notification during construction. PriceMultipliers is not assigned here and
        /// keeps its initializer "1". EntryMode and the auto-shift flag, shift, spread, basket and
        /// close-gap settings keep their zero, false or enum-zero defaults.
        /// </summary>
        public AlgoTwoLegFlowriderModel()
        {
            Digits = 5;
            AutoShiftPeriod = 100;
            Volume1 = 0.01;
            Volume2 = 0.01;
            OpenGapPt = 25;
            TakeProfitPt = 1;
            StopLossPt = 7;
            SlotsCount = 1;
            // Each confirmation property gets its own new instance, so none is shared at
            // construction and all four are non-null afterwards; the setters still accept null
            // later.
            OpenGapConfirmation = new ThresholdConfirmationModel();
            TakeProfitConfirmation = new ThresholdConfirmationModel();
            StopLossConfirmation = new ThresholdConfirmationModel();
            OpenBasketConfirmation = new ThresholdConfirmationModel();
            WaitBeforeNewSlotCombinationMs = 5000;
            MinLockDurationSecs = 120;

            // These double-valued levels are separate from the integer point settings: TakeProfit
            // 100 and StopLoss 500 here versus TakeProfitPt 1 and StopLossPt 7 above, and no unit
            // is stated for the doubles.
            MaxLag = 10;
            CorrelationThreshold = 0.90;
            CorrelationClose = 0.90;
            CorrelationPeriod = 100;
            TrigerOpen = 900;
            TakeProfit = 100;
            StopLoss = 500;
        }

        /// <summary>
        /// Recomputes only when Digits has changed since the last read, e.g. Digits 3 gives _point_
        /// 0.001 and _pointInv_ about 1000. Setting Digits alone leaves the cache stale until one
        /// of the two getters runs.
        /// </summary>
        private void CalculateInternalPoint()
        {
            if (_digits_ != _Digits)
            {
                _digits_ = _Digits;
                _point_ = Math.Pow(10, -_digits_);
                _pointInv_ = 1 / _point_;
            }
        }

        /// <summary>
        /// One point in price units, 10 to the power of minus Digits: 0.00001 with the default
        /// Digits 5.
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
        /// Reciprocal of Point_, about 100000 with Digits 5, so a price difference times this value
        /// gives a point count.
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
        /// Run-time flag that is not written to XML and is hidden from property browsers; in this
        /// class only DigitsEnabled reads it.
        /// </summary>
        private bool _Started;
        [XmlIgnore]
        [Browsable(false)]
        public bool Started
        {
            get => _Started;
            set
            {
                if (_Started != value)
                {
                    _Started = value;
                    OnPropertyChanged("Started");
                }
            }
        }

        /// <summary>
        /// Constant false, whatever the value of Started.
        /// </summary>
        public bool StartedVisibility() { return false; }

        private int _Digits;
        public int Digits
        {
            get => _Digits;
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
        /// The only Enabled method here that reads state: true while stopped, false once Started is
        /// set.
        /// </summary>
        public bool DigitsEnabled() { return !Started; }

        /// <summary>
        /// Integer lag count, 10 by default from the constructor.
        /// </summary>
        private int _MaxLag;
        public int MaxLag
        {
            get => _MaxLag;
            set
            {
                if (_MaxLag != value)
                {
                    _MaxLag = value;
                    OnPropertyChanged("MaxLag");
                }
            }
        }
        /// <summary>
        /// CorrelationThreshold and CorrelationClose both default to 0.90. The double setters
        /// compare exactly, so assigning 0.9 again raises nothing while 0.9000001 does.
        /// </summary>
        private double _CorrelationThreshold;
        public double CorrelationThreshold
        {
            get => _CorrelationThreshold;
            set
            {
                if (_CorrelationThreshold != value)
                {
                    _CorrelationThreshold = value;
                    OnPropertyChanged("CorrelationThreshold");
                }
            }
        }
        private double _CorrelationClose;
        public double CorrelationClose
        {
            get => _CorrelationClose;
            set
            {
                if (_CorrelationClose != value)
                {
                    _CorrelationClose = value;
                    OnPropertyChanged("CorrelationClose");
                }
            }
        }
        /// <summary>
        /// 100 by default, and stored as an int, unlike the two correlation levels above.
        /// </summary>
        private int _CorrelationPeriod;
        public int CorrelationPeriod
        {
            get => _CorrelationPeriod;
            set
            {
                if (_CorrelationPeriod != value)
                {
                    _CorrelationPeriod = value;
                    OnPropertyChanged("CorrelationPeriod");
                }
            }
        }

        /// <summary>
        /// Double level, 900 by default from the constructor.
        /// </summary>
        private double _TrigerOpen;
        public double TrigerOpen
        {
            get => _TrigerOpen;
            set
            {
                if (_TrigerOpen != value)
                {
                    _TrigerOpen = value;
                    OnPropertyChanged("TrigerOpen");
                }
            }
        }

        /// <summary>
        /// Double, 100 by default; it is separate from TakeProfitPt and from its confirmation
        /// object.
        /// </summary>
        private double _TakeProfit;
        public double TakeProfit
        {
            get => _TakeProfit;
            set
            {
                if (_TakeProfit != value)
                {
                    _TakeProfit = value;
                    OnPropertyChanged("TakeProfit");
                }
            }
        }

        private double _StopLoss;
        public double StopLoss
        {
            get => _StopLoss;
            set
            {
                if (_StopLoss != value)
                {
                    _StopLoss = value;
                    OnPropertyChanged("StopLoss");
                }
            }
        }

        /// <summary>
        /// The only string setting. String != compares content, so assigning an equal string from
        /// elsewhere raises no notification. The "1" default comes from the initializer, not the
        /// constructor.
        /// </summary>
        private string _PriceMultipliers = "1";
        public string PriceMultipliers
        {
            get => _PriceMultipliers;
            set
            {
                if (_PriceMultipliers != value)
                {
                    _PriceMultipliers = value;
                    OnPropertyChanged("PriceMultipliers");
                }
            }
        }
        public bool PriceMultipliersVisibility() { return false; }



        /// <summary>
        /// Volume1 and Volume2 both default to 0.01 from the constructor and display with five
        /// decimals. Unlike the three-leg hedges, this class keeps no minimum volume or volume step
        /// for them.
        /// </summary>
        private double _Volume1;
        [DisplayFormat(DataFormatString = "F5")]
        public double Volume1
        {
            get => _Volume1;
            set
            {
                if (_Volume1 != value)
                {
                    _Volume1 = value;
                    OnPropertyChanged("Volume1");
                }
            }
        }

        private double _Volume2;
        [DisplayFormat(DataFormatString = "F5")]
        public double Volume2
        {
            get => _Volume2;
            set
            {
                if (_Volume2 != value)
                {
                    _Volume2 = value;
                    OnPropertyChanged("Volume2");
                }
            }
        }

        /// <summary>
        /// The constructor does not set it, so it starts at the enum's zero value; both related
        /// Visibility methods return false.
        /// </summary>
        private TwoLegStandardEntryMode _EntryMode;
        public TwoLegStandardEntryMode EntryMode
        {
            get => _EntryMode;
            set
            {
                if (_EntryMode != value)
                {
                    _EntryMode = value;
                    OnPropertyChanged("EntryMode");
                }
            }
        }
        public bool EntryModeVisibility() { return false; }
        public bool TwoLegStandardEntryModeVisibility() { return false; }


        /// <summary>
        /// One slot by default. Unlike the three-leg model it carries no Browsable(false), and
        /// SlotsCountEnabled returns a constant false rather than depending on Started.
        /// </summary>
        private int _SlotsCount;
        [Display(Name = "Slots Count")]
        public int SlotsCount
        {
            get => _SlotsCount;
            set
            {
                if (_SlotsCount != value)
                {
                    _SlotsCount = value;
                    OnPropertyChanged("SlotsCount");
                }
            }
        }
        public bool SlotsCountVisibility() { return false; }
        public bool SlotsCountEnabled() { return false; }


        /// <summary>
        /// 5000 ms, five seconds, by default.
        /// </summary>
        private int _WaitBeforeNewSlotCombinationMs;
        [Display(Name = "Wait Before New Slot Combination(ms)")]
        public int WaitBeforeNewSlotCombinationMs
        {
            get => _WaitBeforeNewSlotCombinationMs;
            set
            {
                if (_WaitBeforeNewSlotCombinationMs != value)
                {
                    _WaitBeforeNewSlotCombinationMs = value;
                    OnPropertyChanged("WaitBeforeNewSlotCombinationMs");
                }
            }
        }
        public bool WaitBeforeNewSlotCombinationMsVisibility() { return false; }


        /// <summary>
        /// False by default, even though the constructor gives AutoShiftPeriod 100.
        /// </summary>
        private bool _UseAutoShift;
        [Display(Name = "Use Auto Shift")]
        public bool UseAutoShift
        {
            get => _UseAutoShift;
            set
            {
                if (_UseAutoShift != value)
                {
                    _UseAutoShift = value;
                    OnPropertyChanged("UseAutoShift");
                }
            }
        }
        public bool UseAutoShiftVisibility() { return false; }

        /// <summary>
        /// Integer period, 100 by default; AutoShiftPeriodEnabled is a constant false.
        /// </summary>
        private int _AutoShiftPeriod;
        [Display(Name = "Auto Shift Period")]
        public int AutoShiftPeriod
        {
            get => _AutoShiftPeriod;
            set
            {
                if (_AutoShiftPeriod != value)
                {
                    _AutoShiftPeriod = value;
                    OnPropertyChanged("AutoShiftPeriod");
                }
            }
        }
        public bool AutoShiftPeriodVisibility() { return false; }
        public bool AutoShiftPeriodEnabled() { return false; }

        /// <summary>
        /// ManualShiftBidPt and ManualShiftAskPt are integer point counts left at 0.
        /// </summary>
        private int _ManualShiftBidPt;
        [Display(Name = "Manual Shift Bid(pt)")]
        public int ManualShiftBidPt
        {
            get => _ManualShiftBidPt;
            set
            {
                if (_ManualShiftBidPt != value)
                {
                    _ManualShiftBidPt = value;
                    OnPropertyChanged("ManualShiftBidPt");
                }
            }
        }
        public bool ManualShiftBidPtVisibility() { return false; }

        private int _ManualShiftAskPt;
        [Display(Name = "Manual Shift Ask(pt)")]
        public int ManualShiftAskPt
        {
            get => _ManualShiftAskPt;
            set
            {
                if (_ManualShiftAskPt != value)
                {
                    _ManualShiftAskPt = value;
                    OnPropertyChanged("ManualShiftAskPt");
                }
            }
        }
        public bool ManualShiftAskPtVisibility() { return false; }


        /// <summary>
        /// UseMaxSpread starts false and MaxSpreadPt at 0. They are independent fields, and the
        /// setters do no cross-check between them.
        /// </summary>
        private bool _UseMaxSpread;
        [Display(Name = "Use Max Spread")]
        public bool UseMaxSpread
        {
            get => _UseMaxSpread;
            set
            {
                if (_UseMaxSpread != value)
                {
                    _UseMaxSpread = value;
                    OnPropertyChanged("UseMaxSpread");
                }
            }
        }
        public bool UseMaxSpreadVisibility() { return false; }


        private int _MaxSpreadPt;
        [Display(Name = "Max Spread(pt)")]
        public int MaxSpreadPt
        {
            get => _MaxSpreadPt;
            set
            {
                if (_MaxSpreadPt != value)
                {
                    _MaxSpreadPt = value;
                    OnPropertyChanged("MaxSpreadPt");
                }
            }
        }
        public bool MaxSpreadPtVisibility() { return false; }


        /// <summary>
        /// 25 points by default, the largest of the point settings the constructor assigns.
        /// </summary>
        private int _OpenGapPt;
        [Display(Name = "OpenGap(pt)")]
        public int OpenGapPt
        {
            get => _OpenGapPt;
            set
            {
                if (_OpenGapPt != value)
                {
                    _OpenGapPt = value;
                    OnPropertyChanged("OpenGapPt");
                }
            }
        }
        public bool OpenGapPtVisibility() { return false; }

        /// <summary>
        /// The notification fires only when the assigned object compares unequal under !=. Edits
        /// made inside the current instance don't go through this setter, so they raise nothing
        /// here.
        /// </summary>
        private ThresholdConfirmationModel _OpenGapConfirmation;
        public ThresholdConfirmationModel OpenGapConfirmation
        {
            get => _OpenGapConfirmation;
            set
            {
                if (_OpenGapConfirmation != value)
                {
                    _OpenGapConfirmation = value;
                    OnPropertyChanged("OpenGapConfirmation");
                }
            }
        }
        public bool OpenGapConfirmationVisibility() { return false; }

        /// <summary>
        /// 0 points by default, although the constructor still creates its confirmation object.
        /// </summary>
        private int _OpenBasketPt;
        [Display(Name = "OpenBasket(pt)")]
        public int OpenBasketPt
        {
            get => _OpenBasketPt;
            set
            {
                if (_OpenBasketPt != value)
                {
                    _OpenBasketPt = value;
                    OnPropertyChanged("OpenBasketPt");
                }
            }
        }
        public bool OpenBasketPtVisibility() { return false; }

        private ThresholdConfirmationModel _OpenBasketConfirmation;
        public ThresholdConfirmationModel OpenBasketConfirmation
        {
            get => _OpenBasketConfirmation;
            set
            {
                if (_OpenBasketConfirmation != value)
                {
                    _OpenBasketConfirmation = value;
                    OnPropertyChanged("OpenBasketConfirmation");
                }
            }
        }
        public bool OpenBasketConfirmationVisibility() { return false; }

        /// <summary>
        /// SmartClose and SameMarginAccount are plain flags that start false.
        /// </summary>
        private bool _SmartClose;
        public bool SmartClose
        {
            get => _SmartClose;
            set
            {
                if (_SmartClose != value)
                {
                    _SmartClose = value;
                    OnPropertyChanged("SmartClose");
                }
            }
        }

        public bool SmartCloseVisibility() { return false; }

        private bool _SameMarginAccount;
        public bool SameMarginAccount
        {
            get => _SameMarginAccount;
            set
            {
                if (_SameMarginAccount != value)
                {
                    _SameMarginAccount = value;
                    OnPropertyChanged("SameMarginAccount");
                }
            }
        }
        public bool SameMarginAccountVisibility() { return false; }

        /// <summary>
        /// 1 point by default, against StopLossPt's 7.
        /// </summary>
        private int _TakeProfitPt;
        [Display(Name = "TakeProfit(pt)")]
        public int TakeProfitPt
        {
            get => _TakeProfitPt;
            set
            {
                if (_TakeProfitPt != value)
                {
                    _TakeProfitPt = value;
                    OnPropertyChanged("TakeProfitPt");
                }
            }
        }
        public bool TakeProfitPtVisibility() { return false; }

        private ThresholdConfirmationModel _TakeProfitConfirmation;
        public ThresholdConfirmationModel TakeProfitConfirmation
        {
            get => _TakeProfitConfirmation;
            set
            {
                if (_TakeProfitConfirmation != value)
                {
                    _TakeProfitConfirmation = value;
                    OnPropertyChanged("TakeProfitConfirmation");
                }
            }
        }
        public bool TakeProfitConfirmationVisibility() { return false; }

        private int _StopLossPt;
        [Display(Name = "StopLoss(pt)")]
        public int StopLossPt
        {
            get => _StopLossPt;
            set
            {
                if (_StopLossPt != value)
                {
                    _StopLossPt = value;
                    OnPropertyChanged("StopLossPt");
                }
            }
        }
        public bool StopLossPtVisibility() { return false; }

        private ThresholdConfirmationModel _StopLossConfirmation;
        public ThresholdConfirmationModel StopLossConfirmation
        {
            get => _StopLossConfirmation;
            set
            {
                if (_StopLossConfirmation != value)
                {
                    _StopLossConfirmation = value;
                    OnPropertyChanged("StopLossConfirmation");
                }
            }
        }
        public bool StopLossConfirmationVisibility() { return false; }

        /// <summary>
        /// UseCloseGap starts false and CloseGapPt at 0. Unlike most point settings, CloseGapPt has
        /// no Display name attribute.
        /// </summary>
        private bool _UseCloseGap;
        public bool UseCloseGap
        {
            get => _UseCloseGap;
            set
            {
                if (_UseCloseGap != value)
                {
                    _UseCloseGap = value;
                    OnPropertyChanged("UseCloseGap");
                }
            }
        }
        public bool UseCloseGapVisibility() { return false; }

        private int _CloseGapPt;
        public int CloseGapPt
        {
            get => _CloseGapPt;
            set
            {
                if (_CloseGapPt != value)
                {
                    _CloseGapPt = value;
                    OnPropertyChanged("CloseGapPt");
                }
            }
        }
        public bool CloseGapPtVisibility() { return false; }

        /// <summary>
        /// Counted in seconds, unlike the millisecond durations elsewhere: the default of 120 is
        /// two minutes, or 120000 ms.
        /// </summary>
        private int _MinLockDurationSecs;
        [Display(Name = "MinLockDuration(secs)")]
        public int MinLockDurationSecs
        {
            get => _MinLockDurationSecs;
            set
            {
                if (_MinLockDurationSecs != value)
                {
                    _MinLockDurationSecs = value;
                    OnPropertyChanged("MinLockDurationSecs");
                }
            }
        }
        public bool MinLockDurationSecsVisibility() { return false; }
    }

}
