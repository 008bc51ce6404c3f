/*
 * Holds the editable settings of a one-leg hidden algo as change-notifying properties, where each
 * setter stores a new value and calls OnPropertyChanged only if it differs from the current one. A
 * point size of 10 to the power of minus Digits is worked out lazily and cached together with its
 * inverse. From copies another instance's settings into this one, filling the nested settings
 * groups through their own From instead of swapping references. Paired *Visibility methods report
 * whether a threshold applies by returning its enabling flag.
 */
namespace Braritro.Private7.Cloud.Abstractions.Models;

using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;
using System.Xml.Serialization;

/// <summary>
/// Field initializers plus the constructor give a new instance these defaults: 5 digits, 0.01
/// volume on both legs, a 15 pt open gap, take profit and stop loss, one slot, a 60000 ms minimum
/// lock, 1000 ms opportunity spacings and UseMixer on. Every other flag or number starts at its
/// type default.
/// </summary>
public class AlgoOneLegHiddenModel : BaseModel
{
    /// <summary>
    /// Cached 10^-Digits. It is only valid after CalculateInternalPoint has run, which both
    /// getters do first.
    /// </summary>
    double _point_;
    /// <summary>
    /// Excluded from XML serialization because it has no setter and is derived from Digits. With
    /// Digits 5 it returns 10^-5, as a double and so only approximately exact.
    /// </summary>
    [XmlIgnore]
    public double Point_
    {
        get
        {
            // Refreshing the cache before reading picks up any Digits change made since the last
            // read.
            CalculateInternalPoint();

            return _point_;
        }
    }

    /// <summary>
    /// Cached inverse of the point size, for example 100000 for Digits 5. Multiplying a price
    /// difference of 0.00015 by it gives 15, up to floating-point rounding. It is recomputed
    /// together with _point_.
    /// </summary>
    double _pointInv_;
    [XmlIgnore]
    public double PointInv_
    {
        get
        {
            // Same refresh as Point_, so the two values always come from the same Digits.
            CalculateInternalPoint();

            return _pointInv_;
        }
    }

    /// <summary>
    /// Recomputes only when Digits differs from the digits the cache was built for, so repeated
    /// reads cost one integer compare. Both cached values are written together, which keeps them
    /// consistent with each other.
    /// </summary>
    void CalculateInternalPoint()
    {
        if (_digits_ != _Digits)
        {
            _digits_ = _Digits;

            // A negative exponent gives the point size: Digits 3 yields 0.001, and Digits 0 yields
            // 1.
            _point_ = Math.Pow(10, -_digits_);
            _pointInv_ = 1.0 / _point_;
        }
    }

    /// <summary>
    /// Digits value the cache was last computed for. The -1 start differs from the constructor's 5,
    /// so the first read of Point_ or PointInv_ fills the cache.
    /// </summary>
    int _digits_ = -1;

    int _Digits;
    /// <summary>
    /// Setting Digits leaves the cache alone; Point_ and PointInv_ catch up on their next read.
    /// </summary>
    public int Digits
    {
        get { return _Digits; }

        set
        {
            // An equal value is ignored, so listeners are notified only of real changes. Every
            // setter in this class repeats this guard.
            if (_Digits != value)
            {
                _Digits = value;

                OnPropertyChanged(nameof(Digits));
            }
        }
    }

    int _SlotsCount;
    /// <summary>
    /// Browsable(false) hides this property from property-grid style editors, and Display(Name)
    /// supplies the label used wherever it is shown.
    /// </summary>
    [Display(Name = "Slots Count")]
    [Browsable(false)]
    public int SlotsCount
    {
        get { return _SlotsCount; }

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
    /// Starts at 1000 ms, as does MinTimeBetweenOpportunityCloseAndOpenMs. The constructor leaves
    /// both alone, and From overwrites them.
    /// </summary>
    int _MinTimeBetweenOpportunityOpenMs = 1000;
    public int MinTimeBetweenOpportunityOpenMs
    {
        get { return _MinTimeBetweenOpportunityOpenMs; }

        set
        {
            if (_MinTimeBetweenOpportunityOpenMs != value)
            {
                _MinTimeBetweenOpportunityOpenMs = value;

                OnPropertyChanged(nameof(MinTimeBetweenOpportunityOpenMs));
            }
        }
    }

    int _MinTimeBetweenOpportunityCloseAndOpenMs = 1000;
    public int MinTimeBetweenOpportunityCloseAndOpenMs
    {
        get { return _MinTimeBetweenOpportunityCloseAndOpenMs; }

        set
        {
            if (_MinTimeBetweenOpportunityCloseAndOpenMs != value)
            {
                _MinTimeBetweenOpportunityCloseAndOpenMs = value;

                OnPropertyChanged(nameof(MinTimeBetweenOpportunityCloseAndOpenMs));
            }
        }
    }

    bool _AllowMultipleEntryOnSameGap;
    public bool AllowMultipleEntryOnSameGap
    {
        get { return _AllowMultipleEntryOnSameGap; }

        set
        {
            if (_AllowMultipleEntryOnSameGap != value)
            {
                _AllowMultipleEntryOnSameGap = value;

                OnPropertyChanged(nameof(AllowMultipleEntryOnSameGap));
            }
        }
    }

    /// <summary>
    /// Created with the model, so it is non-null by default. From fills it through
    /// SessionControllerModel.From and keeps this same instance.
    /// </summary>
    SessionControllerModel _SessionControl = new SessionControllerModel();
    public SessionControllerModel SessionControl
    {
        get { return _SessionControl; }
        set
        {
            // Assigning a different instance replaces the reference and notifies. From never goes
            // through this setter for the nested groups.
            if (_SessionControl != value)
            {
                _SessionControl = value;
                
                OnPropertyChanged(nameof(SessionControl));
            }
        }
    }

    ExecutionControlModel _ExecutionControl = new ExecutionControlModel();
    public ExecutionControlModel ExecutionControl
    {
        get { return _ExecutionControl; }
        set
        {
            if (_ExecutionControl != value)
            {
                _ExecutionControl = value;

                OnPropertyChanged(nameof(ExecutionControl));
            }
        }
    }

    SlippageControlModel _SlippageControl = new SlippageControlModel();
    public SlippageControlModel SlippageControl
    {
        get { return _SlippageControl; }
        set
        {
            if (_SlippageControl != value)
            {
                _SlippageControl = value;

                OnPropertyChanged(nameof(SlippageControl));
            }
        }
    }

    /// <summary>
    /// Defaults to true, unlike the other flags here, which start false.
    /// </summary>
    bool _UseMixer = true;
    public bool UseMixer
    {
        get { return _UseMixer; }

        set
        {
            if (_UseMixer != value)
            {
                _UseMixer = value;

                OnPropertyChanged(nameof(UseMixer));
            }
        }
    }

    double _Volume1;
    /// <summary>
    /// F5 shows the volume with five decimals, so 0.01 appears as 0.01000.
    /// </summary>
    [DisplayFormat(DataFormatString = "F5")]
    public double Volume1
    {
        get { return _Volume1; }

        set
        {
            if (_Volume1 != value)
            {
                _Volume1 = value;

                OnPropertyChanged(nameof(Volume1));
            }
        }
    }

    double _Volume2;
    [DisplayFormat(DataFormatString = "F5")]
    public double Volume2
    {
        get { return _Volume2; }

        set
        {
            if (_Volume2 != value)
            {
                _Volume2 = value;

                OnPropertyChanged(nameof(Volume2));
            }
        }
    }

    /// <summary>
    /// Kept as one instance by From, which merges the source's values through
    /// AutoShifterModel.From.
    /// </summary>
    AutoShifterModel _Shifter = new AutoShifterModel();
    public AutoShifterModel Shifter
    {
        get { return _Shifter; }
        set
        {
            if (_Shifter != value)
            {
                _Shifter = value;
                
                OnPropertyChanged(nameof(Shifter));
            }
        }
    }

    /// <summary>
    /// The default averaging window is 10 ticks and 1000 ms with PeriodType Both, and
    /// WaitingToBeFilled is off. From overwrites these settings in place from the source.
    /// </summary>
    AveragerModel _SpreadAveraging = new()
    {
        PeriodInTicks = 10,
        PeriodMs = 1000,
        PeriodType = AveragerPeriodTypes.Both,
        WaitingToBeFilled = false,
    };
    public AveragerModel SpreadAveraging
    {
        get { return _SpreadAveraging; }
        set
        {
            if (_SpreadAveraging != value)
            {
                _SpreadAveraging = value;

                OnPropertyChanged(nameof(SpreadAveraging));
            }
        }
    }

    bool _UseMaxSpreadFast;
    [Display(Name = "Use Max Spread Fast")]
    public bool UseMaxSpreadFast
    {
        get { return _UseMaxSpreadFast; }

        set
        {
            if (_UseMaxSpreadFast != value)
            {
                _UseMaxSpreadFast = value;

                OnPropertyChanged(nameof(UseMaxSpreadFast));
            }
        }
    }

    int _MaxSpreadFastPt;
    [Display(Name = "Max Spread Fast(pt)")]
    public int MaxSpreadFastPt
    {
        get { return _MaxSpreadFastPt; }

        set
        {
            if (_MaxSpreadFastPt != value)
            {
                _MaxSpreadFastPt = value;

                OnPropertyChanged(nameof(MaxSpreadFastPt));
            }
        }
    }
    /// <summary>
    /// Reports whether MaxSpreadFastPt applies by returning UseMaxSpreadFast. The other *Visibility
    /// methods follow the same pattern, each with its own flag.
    /// </summary>
    public bool MaxSpreadFastPtVisibility() => UseMaxSpreadFast;

    bool _UseMaxSpreadFastAv;
    [Display(Name = "Use Max Av Spread Fast")]
    public bool UseMaxSpreadFastAv
    {
        get { return _UseMaxSpreadFastAv; }

        set
        {
            if (_UseMaxSpreadFastAv != value)
            {
                _UseMaxSpreadFastAv = value;

                OnPropertyChanged(nameof(UseMaxSpreadFastAv));
            }
        }
    }

    int _MaxSpreadFastAvPt;
    [Display(Name = "Max Av Spread Fast(pt)")]
    public int MaxSpreadFastAvPt
    {
        get { return _MaxSpreadFastAvPt; }

        set
        {
            if (_MaxSpreadFastAvPt != value)
            {
                _MaxSpreadFastAvPt = value;

                OnPropertyChanged(nameof(MaxSpreadFastAvPt));
            }
        }
    }
    /// <summary>
    /// Tied to UseMaxSpreadFastAv, the flag for the averaged fast spread limit, not to
    /// UseMaxSpreadFast.
    /// </summary>
    public bool MaxSpreadFastAvPtVisibility() => UseMaxSpreadFastAv;

    bool _UseMaxSpreadSlow;
    [Display(Name = "Use Max Spread Slow")]
    public bool UseMaxSpreadSlow
    {
        get { return _UseMaxSpreadSlow; }

        set
        {
            if (_UseMaxSpreadSlow != value)
            {
                _UseMaxSpreadSlow = value;

                OnPropertyChanged(nameof(UseMaxSpreadSlow));
            }
        }
    }

    int _MaxSpreadSlowPt;
    [Display(Name = "Max Spread Slow(pt)")]
    public int MaxSpreadSlowPt
    {
        get { return _MaxSpreadSlowPt; }

        set
        {
            if (_MaxSpreadSlowPt != value)
            {
                _MaxSpreadSlowPt = value;

                OnPropertyChanged(nameof(MaxSpreadSlowPt));
            }
        }
    }
    public bool MaxSpreadSlowPtVisibility() => UseMaxSpreadSlow;

    bool _UseMaxSpreadSlowAv;
    [Display(Name = "Use Max Av Spread Slow")]
    public bool UseMaxSpreadSlowAv
    {
        get { return _UseMaxSpreadSlowAv; }

        set
        {
            if (_UseMaxSpreadSlowAv != value)
            {
                _UseMaxSpreadSlowAv = value;

                OnPropertyChanged(nameof(UseMaxSpreadSlowAv));
            }
        }
    }

    int _MaxSpreadSlowAvPt;
    [Display(Name = "Max Av Spread Slow(pt)")]
    public int MaxSpreadSlowAvPt
    {
        get { return _MaxSpreadSlowAvPt; }

        set
        {
            if (_MaxSpreadSlowAvPt != value)
            {
                _MaxSpreadSlowAvPt = value;

                OnPropertyChanged(nameof(MaxSpreadSlowAvPt));
            }
        }
    }
    public bool MaxSpreadSlowAvPtVisibility() => UseMaxSpreadSlowAv;

    /// <summary>
    /// Starts at zero and is set to 15 by the constructor, like TakeProfitPt and StopLossPt. None
    /// of these three has a *Visibility companion.
    /// </summary>
    int _MinOpenGapPt;
    [Display(Name = "Min Open Gap(pt)")]
    public int MinOpenGapPt
    {
        get { return _MinOpenGapPt; }

        set
        {
            if (_MinOpenGapPt != value)
            {
                _MinOpenGapPt = value;

                OnPropertyChanged(nameof(MinOpenGapPt));
            }
        }
    }

    int _MinLockDurationMs;
    [Display(Name = "Min Lock Duration(ms)")]
    public int MinLockDurationMs
    {
        get { return _MinLockDurationMs; }

        set
        {
            if (_MinLockDurationMs != value)
            {
                _MinLockDurationMs = value;

                OnPropertyChanged(nameof(MinLockDurationMs));
            }
        }
    }

    /// <summary>
    /// Starts at the enum's default value, because neither the field nor the constructor assigns
    /// one.
    /// </summary>
    OneLegHiddenTakeProfitMode _TakeProfitMode;
    public OneLegHiddenTakeProfitMode TakeProfitMode
    {
        get { return _TakeProfitMode; }

        set
        {
            if (_TakeProfitMode != value)
            {
                _TakeProfitMode = value;

                OnPropertyChanged(nameof(TakeProfitMode));
            }
        }
    }

    int _TakeProfitPt;
    [Display(Name = "TakeProfit(pt)")]
    public int TakeProfitPt
    {
        get { return _TakeProfitPt; }

        set
        {
            if (_TakeProfitPt != value)
            {
                _TakeProfitPt = value;

                OnPropertyChanged(nameof(TakeProfitPt));
            }
        }
    }

    OneLegHiddenStopLossMode _StopLossMode;
    public OneLegHiddenStopLossMode StopLossMode
    {
        get { return _StopLossMode; }

        set
        {
            if (_StopLossMode != value)
            {
                _StopLossMode = value;

                OnPropertyChanged(nameof(StopLossMode));
            }
        }
    }

    int _StopLossPt;
    [Display(Name = "StopLoss(pt)")]
    public int StopLossPt
    {
        get { return _StopLossPt; }

        set
        {
            if (_StopLossPt != value)
            {
                _StopLossPt = value;

                OnPropertyChanged(nameof(StopLossPt));
            }
        }
    }

    bool _UseCloseGap;
    public bool UseCloseGap
    {
        get { return _UseCloseGap; }

        set
        {
            if (_UseCloseGap != value)
            {
                _UseCloseGap = value;

                OnPropertyChanged(nameof(UseCloseGap));
            }
        }
    }

    int _MinCloseGapPt;
    [Display(Name = "Min Close Gap(pt)")]
    public int MinCloseGapPt
    {
        get { return _MinCloseGapPt; }

        set
        {
            if (_MinCloseGapPt != value)
            {
                _MinCloseGapPt = value;

                OnPropertyChanged(nameof(MinCloseGapPt));
            }
        }
    }
    /// <summary>
    /// MinCloseGapPt and CloseGapStartDelayMs both depend on UseCloseGap, so turning that flag off
    /// reports both as not applying.
    /// </summary>
    public bool MinCloseGapPtVisibility() => UseCloseGap;

    int _CloseGapStartDelayMs;
    public int CloseGapStartDelayMs
    {
        get { return _CloseGapStartDelayMs; }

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

    bool _UseTrailingStop;
    public bool UseTrailingStop
    {
        get { return _UseTrailingStop; }

        set
        {
            if (_UseTrailingStop != value)
            {
                _UseTrailingStop = value;

                OnPropertyChanged(nameof(UseTrailingStop));
            }
        }
    }

    int _TrailingStartPt;
    public int TrailingStartPt
    {
        get { return _TrailingStartPt; }

        set
        {
            if (_TrailingStartPt != value)
            {
                _TrailingStartPt = value;

                OnPropertyChanged(nameof(TrailingStartPt));
            }
        }
    }
    /// <summary>
    /// TrailingStartPt and TrailingStopPt both depend on UseTrailingStop.
    /// </summary>
    public bool TrailingStartPtVisibility() => UseTrailingStop;

    int _TrailingStopPt;
    public int TrailingStopPt
    {
        get { return _TrailingStopPt; }

        set
        {
            if (_TrailingStopPt != value)
            {
                _TrailingStopPt = value;

                OnPropertyChanged(nameof(TrailingStopPt));
            }
        }
    }
    public bool TrailingStopPtVisibility() => UseTrailingStop;

    /// <summary>
    /// Assigns through the setters, and each value differs from its type default, so every line
    /// here raises OnPropertyChanged during construction. Digits 5 also makes the first Point_ read
    /// compute 10^-5.
    /// </summary>
    public AlgoOneLegHiddenModel()
    {
        Digits = 5;

        Volume1 = 0.01;
        Volume2 = 0.01;

        MinOpenGapPt = 15;
        TakeProfitPt = 15;
        StopLossPt = 15;

        SlotsCount = 1;

        // 60 * 1000 = 60000 ms, which is one minute.
        MinLockDurationMs = 60 * 1000;
    }

    /// <summary>
    /// Copies every setting from source into this instance, and a null source leaves it unchanged.
    /// Scalars go through the setters, so notifications fire only for values that actually differ.
    /// </summary>
    public void From(
        AlgoOneLegHiddenModel source
    )
    {
        if (source != null)
        {
            // Only Digits is copied; the point cache is rebuilt lazily on the next Point_ or
            // PointInv_ read.
            Digits = source.Digits;
            SlotsCount = source.SlotsCount;

            MinTimeBetweenOpportunityCloseAndOpenMs = source.MinTimeBetweenOpportunityCloseAndOpenMs;
            MinTimeBetweenOpportunityOpenMs = source.MinTimeBetweenOpportunityOpenMs;
            AllowMultipleEntryOnSameGap = source.AllowMultipleEntryOnSameGap;

            // Nested groups are merged into the existing instances through their own From. This
            // object therefore keeps its current SessionControl, Shifter, SpreadAveraging,
            // ExecutionControl and SlippageControl references.
            SessionControl.From(source.SessionControl);

            UseMixer = source.UseMixer;
            Volume1 = source.Volume1;
            Volume2 = source.Volume2;

            Shifter.From(source.Shifter);

            SpreadAveraging.From(source.SpreadAveraging);

            UseMaxSpreadFast = source.UseMaxSpreadFast;
            MaxSpreadFastPt = source.MaxSpreadFastPt;
            UseMaxSpreadFastAv = source.UseMaxSpreadFastAv;
            MaxSpreadFastAvPt = source.MaxSpreadFastAvPt;

            UseMaxSpreadSlow = source.UseMaxSpreadSlow;
            MaxSpreadSlowPt = source.MaxSpreadSlowPt;
            UseMaxSpreadSlowAv = source.UseMaxSpreadSlowAv;
            MaxSpreadSlowAvPt = source.MaxSpreadSlowAvPt;

            MinOpenGapPt = source.MinOpenGapPt;
            MinLockDurationMs = source.MinLockDurationMs;

            TakeProfitMode = source.TakeProfitMode;
            TakeProfitPt = source.TakeProfitPt;

            StopLossMode = source.StopLossMode;
            StopLossPt = source.StopLossPt;

            UseCloseGap = source.UseCloseGap;
            MinCloseGapPt = source.MinCloseGapPt;
            CloseGapStartDelayMs = source.CloseGapStartDelayMs;

            UseTrailingStop = source.UseTrailingStop;
            TrailingStartPt = source.TrailingStartPt;
            TrailingStopPt = source.TrailingStopPt;

            // The execution and slippage groups are copied last, after all scalar settings, using
            // the same in-place From.
            ExecutionControl.From(source.ExecutionControl);
            SlippageControl.From(source.SlippageControl);
        }
    }
}
