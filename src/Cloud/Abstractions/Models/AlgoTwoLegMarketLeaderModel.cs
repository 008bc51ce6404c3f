/*
 * Holds the settings of a two-leg algorithm as change-notifying properties on top of BaseModel.
 * Each setter stores the value and calls OnPropertyChanged with the property's name only when the
 * new value differs, so assigning an equal value raises nothing. The constructor sets defaults
 * through those same setters, including one new ThresholdConfirmationModel for each of the four
 * confirmation properties. Point_ and PointInv_ are derived from Digits on every read through a
 * cached pair that is rebuilt only when Digits has moved; they and Started are kept out of XML.
 * The parameterless bool methods named after properties all return a constant false, except
 * DigitsEnabled, which follows Started.
 */
namespace Braritro.Private7.Cloud.Abstractions.Models;

using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

public class AlgoTwoLegMarketLeaderModel : BaseModel
{
    /// <summary>
    /// Cached point size for the current Digits, kept out of XML and rebuilt lazily by
    /// CalculateInternalPoint.
    /// </summary>
    private double _point_ = 0;
    /// <summary>
    /// Reciprocal of _point_, built together with it; both stay 0 until the first read of Point_ or
    /// PointInv_.
    /// </summary>
    private double _pointInv_ = 0;
    /// <summary>
    /// Digits value the cached pair was last built for. Starting at -1 makes the first read build
    /// the pair, since Digits is 5 after construction; while Digits itself equals -1 and nothing
    /// has been built yet, the pair stays at 0.
    /// </summary>
    private int _digits_ = -1;

    /// <summary>
    /// Read by DigitsEnabled. Started is XmlIgnore, so XmlSerializer never writes it, and a model
    /// it reads back starts with this initializer value of false.
    /// </summary>
    private bool _Started = false;
    private int _Digits = 0;
    private int _MaxLag = 0;
    private double _CorrelationThreshold = 0;
    private double _CorrelationClose = 0;
    private int _CorrelationPeriod = 0;
    private double _TrigerOpen = 0;
    private double _TakeProfit = 0;
    private double _StopLoss = 0;
    /// <summary>
    /// The constructor does not assign this, so "1" is the effective default.
    /// </summary>
    private string _PriceMultipliers = "1";
    private double _Volume1 = 0;
    private double _Volume2 = 0;
    /// <summary>
    /// The enum's zero value; the constructor leaves it as is.
    /// </summary>
    private TwoLegStandardEntryMode _EntryMode = 0;
    private int _SlotsCount = 0;
    private int _WaitBeforeNewSlotCombinationMs = 0;
    private bool _UseAutoShift = false;
    private int _AutoShiftPeriod = 0;
    private int _ManualShiftBidPt = 0;
    private int _ManualShiftAskPt = 0;
    private bool _UseMaxSpread = false;
    private int _MaxSpreadPt = 0;
    private int _OpenGapPt = 0;
    /// <summary>
    /// null! is a nullable annotation only; the constructor replaces this field and the other three
    /// confirmation fields with new instances before it returns.
    /// </summary>
    private ThresholdConfirmationModel _OpenGapConfirmation = null!;
    private int _OpenBasketPt = 0;
    private ThresholdConfirmationModel _OpenBasketConfirmation = null!;
    private bool _SmartClose = false;
    private bool _SameMarginAccount = false;
    private int _TakeProfitPt = 0;
    private ThresholdConfirmationModel _TakeProfitConfirmation = null!;
    private int _StopLossPt = 0;
    private ThresholdConfirmationModel _StopLossConfirmation = null!;
    private bool _UseCloseGap = false;
    private int _CloseGapPt = 0;
    private int _MinLockDurationSecs = 0;

    /// <summary>
    /// Runs BaseModel's constructor first, then assigns each default through its public setter, so
    /// every value that differs from its field initializer (Digits 0 to 5, Volume1 0 to 0.01, and
    /// so on) raises OnPropertyChanged during construction. Settings not named here, such as
    /// UseAutoShift, MaxSpreadPt, OpenBasketPt and CloseGapPt, keep their initializer values of
    /// false or 0.
    /// </summary>
    public AlgoTwoLegMarketLeaderModel()
        : base()
    {
        Digits = 5;
        AutoShiftPeriod = 100;
        Volume1 = 0.01;
        Volume2 = 0.01;
        OpenGapPt = 25;
        TakeProfitPt = 1;
        StopLossPt = 7;
        SlotsCount = 1;

        // Each confirmation property gets its own instance, so changing one confirmation object
        // leaves the other three untouched.
        OpenGapConfirmation = new ThresholdConfirmationModel();
        TakeProfitConfirmation = new ThresholdConfirmationModel();
        StopLossConfirmation = new ThresholdConfirmationModel();
        OpenBasketConfirmation = new ThresholdConfirmationModel();

        WaitBeforeNewSlotCombinationMs = 5000;
        MinLockDurationSecs = 120;
        MaxLag = 30;
        CorrelationThreshold = 0.5;
        CorrelationClose = 0.3;
        CorrelationPeriod = 100;
        // TrigerOpen, TakeProfit and StopLoss are doubles kept apart from the TakeProfitPt and
        // StopLossPt integers set above; setting one of a pair never updates the other.
        TrigerOpen = 900;
        TakeProfit = 100;
        StopLoss = 500;
    }

    /// <summary>
    /// Rebuilds the cached point pair only when Digits differs from the value it was last built
    /// for, so repeated reads cost one comparison. For Digits 5 it gives Point_ = 10^-5 = 0.00001
    /// and PointInv_ = 100000; for Digits 3, 0.001 and 1000; for Digits 0, 1 and 1.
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
    /// Has no setter and is recomputed from Digits on demand, so XmlIgnore keeps it out of saved
    /// XML; each read refreshes the cache first, so the value matches the current Digits.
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
    /// Multiplying a price distance by this gives it in Point_ units: at Digits 5, 0.00025 × 100000
    /// = 25.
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
    /// Browsable(false) tells property browsers built on System.ComponentModel not to list it, and
    /// XmlIgnore keeps it out of saved settings.
    /// </summary>
    [Browsable(false)]
    [XmlIgnore]
    public bool Started
    {
        get
        {
            return _Started;
        }
        set
        {
            if (_Started != value)
            {
                _Started = value;
                OnPropertyChanged(nameof(Started));
            }
        }
    }

    public bool StartedVisibility()
    {
        return false;
    }

    /// <summary>
    /// The setter does not touch the point cache; Point_ and PointInv_ pick up a new Digits on
    /// their next read.
    /// </summary>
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
                OnPropertyChanged(nameof(Digits));
            }
        }
    }

    /// <summary>
    /// True only while Started is false. The Digits setter does not check this, so code can still
    /// change Digits after Started is set.
    /// </summary>
    public bool DigitsEnabled()
    {
        return !Started;
    }

    public int MaxLag
    {
        get
        {
            return _MaxLag;
        }
        set
        {
            if (_MaxLag != value)
            {
                _MaxLag = value;
                OnPropertyChanged(nameof(MaxLag));
            }
        }
    }

    /// <summary>
    /// Like the other double setters, this compares with !=, so assigning NaN raises
    /// OnPropertyChanged on every assignment, because NaN never equals itself.
    /// </summary>
    public double CorrelationThreshold
    {
        get
        {
            return _CorrelationThreshold;
        }
        set
        {
            if (_CorrelationThreshold != value)
            {
                _CorrelationThreshold = value;
                OnPropertyChanged(nameof(CorrelationThreshold));
            }
        }
    }

    public double CorrelationClose
    {
        get
        {
            return _CorrelationClose;
        }
        set
        {
            if (_CorrelationClose != value)
            {
                _CorrelationClose = value;
                OnPropertyChanged(nameof(CorrelationClose));
            }
        }
    }

    public int CorrelationPeriod
    {
        get
        {
            return _CorrelationPeriod;
        }
        set
        {
            if (_CorrelationPeriod != value)
            {
                _CorrelationPeriod = value;
                OnPropertyChanged(nameof(CorrelationPeriod));
            }
        }
    }

    public double TrigerOpen
    {
        get
        {
            return _TrigerOpen;
        }
        set
        {
            if (_TrigerOpen != value)
            {
                _TrigerOpen = value;
                OnPropertyChanged(nameof(TrigerOpen));
            }
        }
    }

    public double TakeProfit
    {
        get
        {
            return _TakeProfit;
        }
        set
        {
            if (_TakeProfit != value)
            {
                _TakeProfit = value;
                OnPropertyChanged(nameof(TakeProfit));
            }
        }
    }

    public double StopLoss
    {
        get
        {
            return _StopLoss;
        }
        set
        {
            if (_StopLoss != value)
            {
                _StopLoss = value;
                OnPropertyChanged(nameof(StopLoss));
            }
        }
    }

    /// <summary>
    /// String != compares contents, so assigning an equal string raises nothing; null is accepted
    /// and counts as a change from "1".
    /// </summary>
    public string PriceMultipliers
    {
        get
        {
            return _PriceMultipliers;
        }
        set
        {
            if (_PriceMultipliers != value)
            {
                _PriceMultipliers = value;
                OnPropertyChanged(nameof(PriceMultipliers));
            }
        }
    }

    public bool PriceMultipliersVisibility()
    {
        return false;
    }

    /// <summary>
    /// F5 affects display only: 0.01 shows as 0.01000 while the stored value stays as assigned.
    /// </summary>
    [DisplayFormat(DataFormatString = "F5")]
    public double Volume1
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
                OnPropertyChanged(nameof(Volume1));
            }
        }
    }

    [DisplayFormat(DataFormatString = "F5")]
    public double Volume2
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
                OnPropertyChanged(nameof(Volume2));
            }
        }
    }

    public TwoLegStandardEntryMode EntryMode
    {
        get
        {
            return _EntryMode;
        }
        set
        {
            if (_EntryMode != value)
            {
                _EntryMode = value;
                OnPropertyChanged(nameof(EntryMode));
            }
        }
    }

    /// <summary>
    /// This and TwoLegStandardEntryModeVisibility both return a constant false.
    /// </summary>
    public bool EntryModeVisibility()
    {
        return false;
    }

    public bool TwoLegStandardEntryModeVisibility()
    {
        return false;
    }

    /// <summary>
    /// Defaults to 1 in the constructor; SlotsCountEnabled returns false even while Started is
    /// false, unlike DigitsEnabled.
    /// </summary>
    [Display(Name = "Slots Count")]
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
                OnPropertyChanged(nameof(SlotsCount));
            }
        }
    }

    public bool SlotsCountVisibility()
    {
        return false;
    }

    public bool SlotsCountEnabled()
    {
        return false;
    }

    [Display(Name = "Wait Before New Slot Combination(ms)")]
    public int WaitBeforeNewSlotCombinationMs
    {
        get
        {
            return _WaitBeforeNewSlotCombinationMs;
        }
        set
        {
            if (_WaitBeforeNewSlotCombinationMs != value)
            {
                _WaitBeforeNewSlotCombinationMs = value;
                OnPropertyChanged(nameof(WaitBeforeNewSlotCombinationMs));
            }
        }
    }

    public bool WaitBeforeNewSlotCombinationMsVisibility()
    {
        return false;
    }

    [Display(Name = "Use Auto Shift")]
    public bool UseAutoShift
    {
        get
        {
            return _UseAutoShift;
        }
        set
        {
            if (_UseAutoShift != value)
            {
                _UseAutoShift = value;
                OnPropertyChanged(nameof(UseAutoShift));
            }
        }
    }

    public bool UseAutoShiftVisibility()
    {
        return false;
    }

    /// <summary>
    /// Defaults to 100 in the constructor even though UseAutoShift starts false; the two setters do
    /// not check each other.
    /// </summary>
    [Display(Name = "Auto Shift Period")]
    public int AutoShiftPeriod
    {
        get
        {
            return _AutoShiftPeriod;
        }
        set
        {
            if (_AutoShiftPeriod != value)
            {
                _AutoShiftPeriod = value;
                OnPropertyChanged(nameof(AutoShiftPeriod));
            }
        }
    }

    public bool AutoShiftPeriodVisibility()
    {
        return false;
    }

    /// <summary>
    /// Constant false, independent of both Started and UseAutoShift.
    /// </summary>
    public bool AutoShiftPeriodEnabled()
    {
        return false;
    }

    [Display(Name = "Manual Shift Bid(pt)")]
    public int ManualShiftBidPt
    {
        get
        {
            return _ManualShiftBidPt;
        }
        set
        {
            if (_ManualShiftBidPt != value)
            {
                _ManualShiftBidPt = value;
                OnPropertyChanged(nameof(ManualShiftBidPt));
            }
        }
    }

    public bool ManualShiftBidPtVisibility()
    {
        return false;
    }

    [Display(Name = "Manual Shift Ask(pt)")]
    public int ManualShiftAskPt
    {
        get
        {
            return _ManualShiftAskPt;
        }
        set
        {
            if (_ManualShiftAskPt != value)
            {
                _ManualShiftAskPt = value;
                OnPropertyChanged(nameof(ManualShiftAskPt));
            }
        }
    }

    public bool ManualShiftAskPtVisibility()
    {
        return false;
    }

    [Display(Name = "Use Max Spread")]
    public bool UseMaxSpread
    {
        get
        {
            return _UseMaxSpread;
        }
        set
        {
            if (_UseMaxSpread != value)
            {
                _UseMaxSpread = value;
                OnPropertyChanged(nameof(UseMaxSpread));
            }
        }
    }

    public bool UseMaxSpreadVisibility()
    {
        return false;
    }

    [Display(Name = "Max Spread(pt)")]
    public int MaxSpreadPt
    {
        get
        {
            return _MaxSpreadPt;
        }
        set
        {
            if (_MaxSpreadPt != value)
            {
                _MaxSpreadPt = value;
                OnPropertyChanged(nameof(MaxSpreadPt));
            }
        }
    }

    public bool MaxSpreadPtVisibility()
    {
        return false;
    }
    /// <summary>
    /// Defaults to 25 in the constructor.
    /// </summary>
    [Display(Name = "OpenGap(pt)")]
    public int OpenGapPt
    {
        get
        {
            return _OpenGapPt;
        }
        set
        {
            if (_OpenGapPt != value)
            {
                _OpenGapPt = value;
                OnPropertyChanged(nameof(OpenGapPt));
            }
        }
    }

    public bool OpenGapPtVisibility()
    {
        return false;
    }

    /// <summary>
    /// For this class type != compares references unless ThresholdConfirmationModel overloads it,
    /// so only swapping in another instance (or null) notifies; edits made inside the current
    /// instance raise nothing here.
    /// </summary>
    public ThresholdConfirmationModel OpenGapConfirmation
    {
        get
        {
            return _OpenGapConfirmation;
        }
        set
        {
            if (_OpenGapConfirmation != value)
            {
                _OpenGapConfirmation = value;
                OnPropertyChanged(nameof(OpenGapConfirmation));
            }
        }
    }

    public bool OpenGapConfirmationVisibility()
    {
        return false;
    }

    [Display(Name = "OpenBasket(pt)")]
    public int OpenBasketPt
    {
        get
        {
            return _OpenBasketPt;
        }
        set
        {
            if (_OpenBasketPt != value)
            {
                _OpenBasketPt = value;
                OnPropertyChanged(nameof(OpenBasketPt));
            }
        }
    }

    public bool OpenBasketPtVisibility()
    {
        return false;
    }

    public ThresholdConfirmationModel OpenBasketConfirmation
    {
        get
        {
            return _OpenBasketConfirmation;
        }
        set
        {
            if (_OpenBasketConfirmation != value)
            {
                _OpenBasketConfirmation = value;
                OnPropertyChanged(nameof(OpenBasketConfirmation));
            }
        }
    }

    public bool OpenBasketConfirmationVisibility()
    {
        return false;
    }

    /// <summary>
    /// Has no constructor default, so it starts false.
    /// </summary>
    public bool SmartClose
    {
        get
        {
            return _SmartClose;
        }
        set
        {
            if (_SmartClose != value)
            {
                _SmartClose = value;
                OnPropertyChanged(nameof(SmartClose));
            }
        }
    }

    public bool SmartCloseVisibility()
    {
        return false;
    }

    public bool SameMarginAccount
    {
        get
        {
            return _SameMarginAccount;
        }
        set
        {
            if (_SameMarginAccount != value)
            {
                _SameMarginAccount = value;
                OnPropertyChanged(nameof(SameMarginAccount));
            }
        }
    }

    public bool SameMarginAccountVisibility()
    {
        return false;
    }

    /// <summary>
    /// Defaults to 1 in the constructor, and StopLossPt to 7.
    /// </summary>
    [Display(Name = "TakeProfit(pt)")]
    public int TakeProfitPt
    {
        get
        {
            return _TakeProfitPt;
        }
        set
        {
            if (_TakeProfitPt != value)
            {
                _TakeProfitPt = value;
                OnPropertyChanged(nameof(TakeProfitPt));
            }
        }
    }

    public bool TakeProfitPtVisibility()
    {
        return false;
    }

    public ThresholdConfirmationModel TakeProfitConfirmation
    {
        get
        {
            return _TakeProfitConfirmation;
        }
        set
        {
            if (_TakeProfitConfirmation != value)
            {
                _TakeProfitConfirmation = value;
                OnPropertyChanged(nameof(TakeProfitConfirmation));
            }
        }
    }

    public bool TakeProfitConfirmationVisibility()
    {
        return false;
    }

    [Display(Name = "StopLoss(pt)")]
    public int StopLossPt
    {
        get
        {
            return _StopLossPt;
        }
        set
        {
            if (_StopLossPt != value)
            {
                _StopLossPt = value;
                OnPropertyChanged(nameof(StopLossPt));
            }
        }
    }

    public bool StopLossPtVisibility()
    {
        return false;
    }

    public ThresholdConfirmationModel StopLossConfirmation
    {
        get
        {
            return _StopLossConfirmation;
        }
        set
        {
            if (_StopLossConfirmation != value)
            {
                _StopLossConfirmation = value;
                OnPropertyChanged(nameof(StopLossConfirmation));
            }
        }
    }

    public bool StopLossConfirmationVisibility()
    {
        return false;
    }

    /// <summary>
    /// The UseCloseGap and CloseGapPt setters do not check each other; they start at their
    /// initializer values, false and 0.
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

    public bool UseCloseGapVisibility()
    {
        return false;
    }
    public int CloseGapPt
    {
        get
        {
            return _CloseGapPt;
        }
        set
        {
            if (_CloseGapPt != value)
            {
                _CloseGapPt = value;
                OnPropertyChanged(nameof(CloseGapPt));
            }
        }
    }

    public bool CloseGapPtVisibility()
    {
        return false;
    }


    /// <summary>
    /// Defaults to 120 in the constructor.
    /// </summary>
    [Display(Name = "MinLockDuration(secs)")]
    public int MinLockDurationSecs
    {
        get
        {
            return _MinLockDurationSecs;
        }
        set
        {
            if (_MinLockDurationSecs != value)
            {
                _MinLockDurationSecs = value;
                OnPropertyChanged(nameof(MinLockDurationSecs));
            }
        }
    }

    /// <summary>
    /// Constant false, like every other visibility method in this class.
    /// </summary>
    public bool MinLockDurationSecsVisibility()
    {
        return false;
    }
}
