/*
 * Holds the settings of the standard two-leg algorithm as change-notifying properties on top of
 * BaseModel; a setter calls OnPropertyChanged with its own name only when the value changes. The
 * constructor assigns defaults through those setters and gives each of the four confirmation
 * properties a new ThresholdConfirmationModel. Point_ and PointInv_ are derived from Digits
 * through a cache that is rebuilt on read when Digits has changed. The bool methods named after
 * properties derive from state: the Enabled ones return !Started, and the visibility ones follow
 * UseAutoShift or UseMaxSpread.
 */
namespace Braritro.Private7.Cloud.Abstractions.Models;

using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

public class AlgoTwoLegStandardModel : BaseModel
{
    /// <summary>
    /// Cached size of one point, its reciprocal and the Digits value they were built for; since
    /// Digits is 5 after construction, the -1 key forces a build on the first read.
    /// </summary>
    private double _point_ = 0;
    private double _pointInv_ = 0;
    private int _digits_ = -1;

    /// <summary>
    /// Read by the Enabled methods; Started is XmlIgnore, so XML never carries it and a model read
    /// back starts false.
    /// </summary>
    private bool _Started = false;
    private int _Digits = 0;
    /// <summary>
    /// Not assigned by the constructor, so "1" is its default.
    /// </summary>
    private string _PriceMultipliers = "1";
    private double _Volume1 = 0;
    private double _Volume2 = 0;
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
    /// Sets defaults through the public setters after BaseModel's constructor, so each change from
    /// a field initializer raises OnPropertyChanged during construction. Unlike
    /// AlgoTwoLegMarketLeaderModel it has no correlation, lag or TrigerOpen settings to default;
    /// the shared settings get the same values, e.g. Digits 5, OpenGapPt 25, TakeProfitPt 1,
    /// StopLossPt 7.
    /// </summary>
    public AlgoTwoLegStandardModel()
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

        // Separate instances per property, so editing one confirmation object leaves the others
        // unchanged; these replace the null! initializers before the constructor returns.
        OpenGapConfirmation = new ThresholdConfirmationModel();
        TakeProfitConfirmation = new ThresholdConfirmationModel();
        StopLossConfirmation = new ThresholdConfirmationModel();
        OpenBasketConfirmation = new ThresholdConfirmationModel();

        WaitBeforeNewSlotCombinationMs = 5000;
        MinLockDurationSecs = 120;
    }

    /// <summary>
    /// Rebuilds the point pair when Digits no longer matches the cached key. Digits 5 gives 0.00001
    /// and 100000; changing Digits to 2 makes the next read give 0.01 and 100.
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
    /// Read-only and derived, so it is kept out of XML; each read refreshes the cache first.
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
    /// A price distance times this value is the distance in Point_ units: at Digits 5, 0.0007 ×
    /// 100000 = 70.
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

    /// <summary>
    /// Does not reset the cache; Point_ and PointInv_ recompute on their next read.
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
    /// True until Started is set; the Digits setter does not consult it.
    /// </summary>
    public bool DigitsEnabled()
    {
        return !Started;
    }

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

    /// <summary>
    /// F5 only sets how the value is displayed, e.g. 0.01 as 0.01000.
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
    /// Defaults to 1 in the constructor.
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

    /// <summary>
    /// Like the other Enabled methods here, this returns !Started, so it turns false once Started
    /// is set; the SlotsCount setter itself still accepts changes.
    /// </summary>
    public bool SlotsCountEnabled()
    {
        return !Started;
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

    /// <summary>
    /// Locks UseAutoShift while Started is true, in the same way as AutoShiftPeriodEnabled below.
    /// </summary>
    public bool UseAutoShiftEnabled()
    {
        return !Started;
    }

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

    /// <summary>
    /// True only while UseAutoShift is true, the opposite of the two manual shift methods, so at
    /// any moment either this or those two return true, never both.
    /// </summary>
    public bool AutoShiftPeriodVisibility()
    {
        return UseAutoShift;
    }

    public bool AutoShiftPeriodEnabled()
    {
        return !Started;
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

    /// <summary>
    /// Returns true exactly when AutoShiftPeriodVisibility returns false. The UseAutoShift setter
    /// notifies only under its own name, not under these method names.
    /// </summary>
    public bool ManualShiftBidPtVisibility()
    {
        return !UseAutoShift;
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
        return !UseAutoShift;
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

    /// <summary>
    /// Follows UseMaxSpread; MaxSpreadPt keeps its value while this is false.
    /// </summary>
    public bool MaxSpreadPtVisibility()
    {
        return UseMaxSpread;
    }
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

    /// <summary>
    /// Only a change of instance notifies, because != here compares references unless
    /// ThresholdConfirmationModel overloads it; null is accepted.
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

    /// <summary>
    /// SmartClose and SameMarginAccount have no constructor default and start false.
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

    /// <summary>
    /// UseCloseGap and CloseGapPt start false and 0, and their setters do not check each other;
    /// unlike the shift and spread settings, no method in this class ties CloseGapPt to
    /// UseCloseGap.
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

    /// <summary>
    /// Defaults to 120 in the constructor; no Enabled or visibility method goes with it.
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
}
