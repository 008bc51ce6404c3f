/*
 * Holds the settings of a single-leg, multi-slot trading strategy as properties that raise
 * OnPropertyChanged, and each setter raises it only when the new value differs from the stored
 * one, so assigning the same value produces no event. Defaults come partly from field initializers
 * and partly from the constructor. From copies every setting from another instance: scalar values
 * go through the setters, and the nested models are copied through their own From methods rather
 * than by reassigning the references. Point_ and PointInv_ are derived from Digits on demand and
 * cached until Digits changes. The ...Visibility methods report whether the switch that governs a
 * numeric setting is on.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Braritro.Private7.Cloud.Abstractions.Models
{
    /// <summary>
    /// Represents a model for configuring and managing one-leg multi-trade algorithmic trading strategies
    /// </summary>
    /// <remarks>
    /// This class extends <see cref="BaseModel"/> and provides comprehensive configuration options for
    /// algorithmic trading strategies that operate on a single leg with multiple entry and exit points.
    /// It includes settings for entry/exit parameters, risk management, slippage control, and position management.
    /// The model is designed for use in automated trading systems with support for features such as
    /// spread control, take profit/stop loss management, trailing stops, and dynamic volume adjustment.
    /// </remarks>
    public class AlgoOneLegMultiModel : BaseModel
    {
        /// <summary>
        /// Sets the defaults that have no field initializer: 5 digits, volume 0.01, 15 points for
        /// open gap, take profit, stop loss and both trailing values, one slot and a 1000 ms wait.
        /// Each assignment goes through its setter, and each value differs from the field's zero
        /// default, so a change notification fires for every one of them.
        /// </summary>
        public AlgoOneLegMultiModel()
        {
            Digits = 5;
            Volume = 0.01;

            MinOpenGapPt = 15;
            TakeProfitPt = 15;

            StopLossPt = 15;

            SlotsCount = 1;
            WaitBeforeNewSlotEntryMs = 1000;

            TrailingStartPt = 15;
            TrailingStopPt = 15;
        }

        /// <summary>
        /// A null source leaves this instance untouched. Values that already match the source raise
        /// no notification because they go through the change-checking setters. The private point
        /// cache is not copied, because Point_ recomputes it lazily when the new Digits differs
        /// from the cached one.
        /// </summary>
        public void From(AlgoOneLegMultiModel source)
        {
            if (source != null)
            {
                Digits = source.Digits;
                SlotsCount = source.SlotsCount;
                WaitBeforeNewSlotEntryMs = source.WaitBeforeNewSlotEntryMs;

                // SessionControl is copied through its own From, so this model keeps its own
                // SessionControl object instead of taking the source's instance. Shifter,
                // SpreadAveraging, SlippageControl and ExecutionControl are handled the same way
                // below.
                SessionControl.From(source.SessionControl);

                Volume = source.Volume;
                Shifter.From(source.Shifter);
                SpreadAveraging.From(source.SpreadAveraging);

                UseMaxSpreadFast = source.UseMaxSpreadFast;
                MaxSpreadFastPt = source.MaxSpreadFastPt;

                UseMaxSpreadFastAv = source.UseMaxSpreadFastAv;
                MaxSpreadFastAvPt = source.MaxSpreadFastAvPt;

                UseMaxSpreadSlowForOpen = source.UseMaxSpreadSlowForOpen;
                UseMaxSpreadSlowForClose = source.UseMaxSpreadSlowForClose;
                MaxSpreadSlowPt = source.MaxSpreadSlowPt;

                UseMaxSpreadSlowAvForOpen = source.UseMaxSpreadSlowAvForOpen;
                UseMaxSpreadSlowAvForClose = source.UseMaxSpreadSlowAvForClose;
                MaxSpreadSlowAvPt = source.MaxSpreadSlowAvPt;

                MinOpenGapPt = source.MinOpenGapPt;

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

                UseDynamicVolume = source.UseDynamicVolume;
                DynamicVolumeEquityDivider = source.DynamicVolumeEquityDivider;

                MinVolume = source.MinVolume;
                VolumeStep = source.VolumeStep;

                SlippageControl.From(source.SlippageControl);
                ExecutionControl.From(source.ExecutionControl);
            }
        }

        /// <summary>
        /// Number of decimal places. Point_ and PointInv_ are derived from this value.
        /// </summary>
        private int _Digits;
        public int Digits { get { return _Digits; } set { if (_Digits != value) { _Digits = value; OnPropertyChanged(nameof(Digits)); } } }

        /// <summary>
        /// Cache for Point_ and PointInv_. The value -1 marks the cache as not yet computed, so the
        /// first read calculates it for the current Digits, which is 5 after construction.
        /// </summary>
        private int _digits_ = -1;
        private double _point_;
        private double _pointInv_;

        /// <summary>
        /// Recomputes the cached values only when Digits differs from the value they were last
        /// computed for, so repeated reads cost one integer comparison.
        /// </summary>
        private void CalculateInternalPoint()
        {
            if (_digits_ != _Digits)
            {
                _digits_ = _Digits;
                // With Digits 5, the point is 10^-5 = 0.00001 and the inverse is 100000, so
                // multiplying a price difference of 0.00015 by the inverse gives 15. With Digits
                // 3, the values are 0.001 and 1000.
                _point_ = Math.Pow(10.0, -_digits_);
                _pointInv_ = 1 / _point_;
            }
        }

        /// <summary>
        /// Point_ and PointInv_ are excluded from XML serialization. Both are rebuilt from Digits
        /// whenever they are read after a change.
        /// </summary>
        [XmlIgnore]
        public double Point_ { get { CalculateInternalPoint(); return _point_; } }
        [XmlIgnore]
        public double PointInv_ { get { CalculateInternalPoint(); return _pointInv_; } }

        /// <summary>
        /// Hidden from property browsers that honour BrowsableAttribute, but still copied by From.
        /// The default is 1 from the constructor.
        /// </summary>
        private int _SlotsCount;
        [Display(Name = "Slots Count")]
        [Browsable(false)]
        public int SlotsCount { get { return _SlotsCount; } set { if (_SlotsCount != value) { _SlotsCount = value; OnPropertyChanged(nameof(SlotsCount)); } } }

        private int _WaitBeforeNewSlotEntryMs;
        [Display(Name = "Wait Before New Slot Entry(ms)")]
        [Browsable(false)]
        public int WaitBeforeNewSlotEntryMs { get { return _WaitBeforeNewSlotEntryMs; } set { if (_WaitBeforeNewSlotEntryMs != value) { _WaitBeforeNewSlotEntryMs = value; OnPropertyChanged(nameof(WaitBeforeNewSlotEntryMs)); } } }

        /// <summary>
        /// The nested models are created along with this model, so From can copy into them without
        /// creating them first.
        /// </summary>
        private SessionControllerModel _SessionControl = new SessionControllerModel();
        public SessionControllerModel SessionControl { get { return _SessionControl; } set { if (_SessionControl != value) { _SessionControl = value; OnPropertyChanged(nameof(SessionControl)); } } }

        private ExecutionControlModel _ExecutionControl = new ExecutionControlModel();
        public ExecutionControlModel ExecutionControl { get { return _ExecutionControl; } set { if (_ExecutionControl != value) { _ExecutionControl = value; OnPropertyChanged(nameof(ExecutionControl)); } } }

        private SlippageControlModel _SlippageControl = new SlippageControlModel();
        public SlippageControlModel SlippageControl { get { return _SlippageControl; } set { if (_SlippageControl != value) { _SlippageControl = value; OnPropertyChanged(nameof(SlippageControl)); } } }

        private double _Volume;
        [DisplayFormat(DataFormatString = "F5")]
        public double Volume { get { return _Volume; } set { if (_Volume != value) { _Volume = value; OnPropertyChanged(nameof(Volume)); } } }

        private bool _UseDynamicVolume;
        public bool UseDynamicVolume { get { return _UseDynamicVolume; } set { if (_UseDynamicVolume != value) { _UseDynamicVolume = value; OnPropertyChanged(nameof(UseDynamicVolume)); } } }

        /// <summary>
        /// The default of 1400 comes from the field initializer. The related visibility method
        /// shows this value only while UseDynamicVolume is set.
        /// </summary>
        private double _DynamicVolumeEquityDivider = 1400;
        public double DynamicVolumeEquityDivider { get { return _DynamicVolumeEquityDivider; } set { if (_DynamicVolumeEquityDivider != value) { _DynamicVolumeEquityDivider = value; OnPropertyChanged(nameof(DynamicVolumeEquityDivider)); } } }
        public bool DynamicVolumeEquityDividerVisibility() { return UseDynamicVolume; }

        /// <summary>
        /// MinVolume and VolumeStep both default to 0.01, the same as the default Volume.
        /// </summary>
        private double _MinVolume = 0.01;
        public double MinVolume { get { return _MinVolume; } set { if (_MinVolume != value) { _MinVolume = value; OnPropertyChanged(nameof(MinVolume)); } } }

        private double _VolumeStep = 0.01;
        public double VolumeStep { get { return _VolumeStep; } set { if (_VolumeStep != value) { _VolumeStep = value; OnPropertyChanged(nameof(VolumeStep)); } } }

        private AutoShifterModel _Shifter = new AutoShifterModel();
        public AutoShifterModel Shifter { get { return _Shifter; } set { if (_Shifter != value) { _Shifter = value; OnPropertyChanged(nameof(Shifter)); } } }

        /// <summary>
        /// Spread averaging starts with a period of 10 ticks and 1000 ms, period type Both, and
        /// WaitingToBeFilled off. These initializer values hold only until From or the setter
        /// replaces them.
        /// </summary>
        private AveragerModel _SpreadAveraging = new AveragerModel()
        {
            PeriodInTicks = 10,
            PeriodMs = 1000,
            PeriodType = AveragerPeriodTypes.Both,
            WaitingToBeFilled = false,
        };
        public AveragerModel SpreadAveraging { get { return _SpreadAveraging; } set { if (_SpreadAveraging != value) { _SpreadAveraging = value; OnPropertyChanged(nameof(SpreadAveraging)); } } }

        /// <summary>
        /// Each fast spread limit has a single switch. The slow limits below have separate switches
        /// for open and close that share one point value each.
        /// </summary>
        private bool _UseMaxSpreadFast;
        [Display(Name = "Use Max Spread Fast")]
        public bool UseMaxSpreadFast { get { return _UseMaxSpreadFast; } set { if (_UseMaxSpreadFast != value) { _UseMaxSpreadFast = value; OnPropertyChanged(nameof(UseMaxSpreadFast)); } } }

        private bool _UseMaxSpreadFastAv;
        [Display(Name = "Use Max Av Spread Fast")]
        public bool UseMaxSpreadFastAv { get { return _UseMaxSpreadFastAv; } set { if (_UseMaxSpreadFastAv != value) { _UseMaxSpreadFastAv = value; OnPropertyChanged(nameof(UseMaxSpreadFastAv)); } } }

        private bool _UseMaxSpreadSlowForOpen;
        [Display(Name = "Use Max Spread Slow For Open")]
        public bool UseMaxSpreadSlowForOpen { get { return _UseMaxSpreadSlowForOpen; } set { if (_UseMaxSpreadSlowForOpen != value) { _UseMaxSpreadSlowForOpen = value; OnPropertyChanged(nameof(UseMaxSpreadSlowForOpen)); } } }

        private bool _UseMaxSpreadSlowForClose;
        [Display(Name = "Use Max Spread Slow For Close")]
        public bool UseMaxSpreadSlowForClose { get { return _UseMaxSpreadSlowForClose; } set { if (_UseMaxSpreadSlowForClose != value) { _UseMaxSpreadSlowForClose = value; OnPropertyChanged(nameof(UseMaxSpreadSlowForClose)); } } }

        private bool _UseMaxSpreadSlowAvForOpen;
        [Display(Name = "Use Max Av Spread Slow For Open")]
        public bool UseMaxSpreadSlowAvForOpen { get { return _UseMaxSpreadSlowAvForOpen; } set { if (_UseMaxSpreadSlowAvForOpen != value) { _UseMaxSpreadSlowAvForOpen = value; OnPropertyChanged(nameof(UseMaxSpreadSlowAvForOpen)); } } }

        private bool _UseMaxSpreadSlowAvForClose;
        [Display(Name = "Use Max Av Spread Slow For Close")]
        public bool UseMaxSpreadSlowAvForClose { get { return _UseMaxSpreadSlowAvForClose; } set { if (_UseMaxSpreadSlowAvForClose != value) { _UseMaxSpreadSlowAvForClose = value; OnPropertyChanged(nameof(UseMaxSpreadSlowAvForClose)); } } }

        /// <summary>
        /// An integer number of points with no initializer, so it is 0 until set.
        /// </summary>
        private int _MaxSpreadFastPt;
        [Display(Name = "Max Spread Fast(pt)")]
        public int MaxSpreadFastPt { get { return _MaxSpreadFastPt; } set { if (_MaxSpreadFastPt != value) { _MaxSpreadFastPt = value; OnPropertyChanged(nameof(MaxSpreadFastPt)); } } }
        public bool MaxSpreadFastPtVisibility() { return UseMaxSpreadFast; }

        private int _MaxSpreadFastAvPt;
        [Display(Name = "Max Av Spread Fast(pt)")]
        public int MaxSpreadFastAvPt { get { return _MaxSpreadFastAvPt; } set { if (_MaxSpreadFastAvPt != value) { _MaxSpreadFastAvPt = value; OnPropertyChanged(nameof(MaxSpreadFastAvPt)); } } }
        public bool MaxSpreadFastAvPtVisibility() { return UseMaxSpreadFastAv; }

        private int _MaxSpreadSlowPt;
        [Display(Name = "Max Spread Slow(pt)")]
        public int MaxSpreadSlowPt { get { return _MaxSpreadSlowPt; } set { if (_MaxSpreadSlowPt != value) { _MaxSpreadSlowPt = value; OnPropertyChanged(nameof(MaxSpreadSlowPt)); } } }
        /// <summary>
        /// True when either the open or the close switch is on, because both switches share
        /// MaxSpreadSlowPt.
        /// </summary>
        public bool MaxSpreadSlowPtVisibility() { return UseMaxSpreadSlowForOpen || UseMaxSpreadSlowForClose; }

        private int _MaxSpreadSlowAvPt;
        [Display(Name = "Max Av Spread Slow(pt)")]
        public int MaxSpreadSlowAvPt { get { return _MaxSpreadSlowAvPt; } set { if (_MaxSpreadSlowAvPt != value) { _MaxSpreadSlowAvPt = value; OnPropertyChanged(nameof(MaxSpreadSlowAvPt)); } } }
        /// <summary>
        /// Same rule as MaxSpreadSlowPtVisibility, applied to the averaged slow limit.
        /// </summary>
        public bool MaxSpreadSlowAvPtVisibility() { return UseMaxSpreadSlowAvForOpen || UseMaxSpreadSlowAvForClose; }

        private int _MinOpenGapPt;
        [Display(Name = "Min Open Gap(pt)")]
        public int MinOpenGapPt { get { return _MinOpenGapPt; } set { if (_MinOpenGapPt != value) { _MinOpenGapPt = value; OnPropertyChanged(nameof(MinOpenGapPt)); } } }

        /// <summary>
        /// Not set in the constructor, so a new model starts at the enum's zero value. StopLossMode
        /// behaves the same way.
        /// </summary>
        private OneLegMultiTakeProfitMode _TakeProfitMode;
        public OneLegMultiTakeProfitMode TakeProfitMode { get { return _TakeProfitMode; } set { if (_TakeProfitMode != value) { _TakeProfitMode = value; OnPropertyChanged(nameof(TakeProfitMode)); } } }

        private int _TakeProfitPt;
        [Display(Name = "TakeProfit(pt)")]
        public int TakeProfitPt { get { return _TakeProfitPt; } set { if (_TakeProfitPt != value) { _TakeProfitPt = value; OnPropertyChanged(nameof(TakeProfitPt)); } } }

        private OneLegMultiStopLossMode _StopLossMode;
        public OneLegMultiStopLossMode StopLossMode { get { return _StopLossMode; } set { if (_StopLossMode != value) { _StopLossMode = value; OnPropertyChanged(nameof(StopLossMode)); } } }

        private int _StopLossPt;
        [Display(Name = "StopLoss(pt)")]
        public int StopLossPt { get { return _StopLossPt; } set { if (_StopLossPt != value) { _StopLossPt = value; OnPropertyChanged(nameof(StopLossPt)); } } }

        /// <summary>
        /// UseCloseGap governs the visibility of both MinCloseGapPt and CloseGapStartDelayMs, and
        /// both of those values default to 0.
        /// </summary>
        private bool _UseCloseGap;
        public bool UseCloseGap { get { return _UseCloseGap; } set { if (_UseCloseGap != value) { _UseCloseGap = value; OnPropertyChanged(nameof(UseCloseGap)); } } }

        private int _MinCloseGapPt;
        [Display(Name = "Min Close Gap(pt)")]
        public int MinCloseGapPt { get { return _MinCloseGapPt; } set { if (_MinCloseGapPt != value) { _MinCloseGapPt = value; OnPropertyChanged(nameof(MinCloseGapPt)); } } }
        public bool MinCloseGapPtVisibility() { return UseCloseGap; }

        private int _CloseGapStartDelayMs;
        public int CloseGapStartDelayMs { get { return _CloseGapStartDelayMs; } set { if (_CloseGapStartDelayMs != value) { _CloseGapStartDelayMs = value; OnPropertyChanged(nameof(CloseGapStartDelayMs)); } } }
        public bool CloseGapStartDelayMsVisibility() { return UseCloseGap; }

        /// <summary>
        /// UseTrailingStop defaults to false, while TrailingStartPt and TrailingStopPt are preset
        /// to 15 by the constructor. The values are therefore already filled in when the switch is
        /// turned on.
        /// </summary>
        private bool _UseTrailingStop;
        public bool UseTrailingStop { get { return _UseTrailingStop; } set { if (_UseTrailingStop != value) { _UseTrailingStop = value; OnPropertyChanged(nameof(UseTrailingStop)); } } }

        private int _TrailingStartPt;
        public int TrailingStartPt { get { return _TrailingStartPt; } set { if (_TrailingStartPt != value) { _TrailingStartPt = value; OnPropertyChanged(nameof(TrailingStartPt)); } } }
        public bool TrailingStartPtVisibility() { return UseTrailingStop; }

        private int _TrailingStopPt;
        public int TrailingStopPt { get { return _TrailingStopPt; } set { if (_TrailingStopPt != value) { _TrailingStopPt = value; OnPropertyChanged(nameof(TrailingStopPt)); } } }
        public bool TrailingStopPtVisibility() { return UseTrailingStop; }
    }
}
