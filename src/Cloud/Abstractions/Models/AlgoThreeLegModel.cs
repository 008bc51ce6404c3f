/*
 * Holds the settings of a three-leg execution: the traded Volume, slot count and pacing, and two
 * hedge legs. Each hedge leg has a side, a volume mode, a minimum volume, a volume step and a
 * point-cost mode. The rest are integer point thresholds and lock durations in milliseconds. Every
 * property setter stores the value and calls OnPropertyChanged with the property name only when
 * the new value differs, so assigning an equal value raises nothing. Point_ and PointInv_ are
 * derived from Digits through a private cache that is refreshed on read, not on write. Started,
 * Point_ and PointInv_ carry XmlIgnore, so XML serialization skips them and a deserialized
 * instance starts with Started false.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Braritro.Private7.Cloud.Abstractions.Models
{
    // Exécution à 3 legs
    public class AlgoThreeLegModel : BaseModel
    {
        /// <summary>
        /// Holds the Digits value that _point_ and _pointInv_ were last computed for. Starting at
        /// -1 makes it differ from the 5 the constructor assigns, so the first read of Point_ or
        /// PointInv_ computes both values instead of returning zeros.
        /// </summary>
        private int _digits_ = -1;
        private double _point_;
        private double _pointInv_;

        /// <summary>
        /// Field initializers run before this body, so these assignments set the final defaults.
        /// Digits (0 to 5), SlotsCount (0 to 1) and WaitBeforeNewSlotEntryMs (0 to 1000) change
        /// here and so raise notifications during construction. Volume and Hedge2Side already hold
        /// 0.01 and Short from their initializers, so those setters raise nothing.
        /// </summary>
        public AlgoThreeLegModel()
        {
            Digits = 5;
            Volume = 0.01;
            SlotsCount = 1;
            WaitBeforeNewSlotEntryMs = 1000;
            Hedge1Side = AlgoThreeLegSide.Long;
            Hedge2Side = AlgoThreeLegSide.Short;
        }

        /// <summary>
        /// Compares the cached digits with _Digits and recomputes only on a mismatch. Digits 5
        /// gives _point_ = 10^-5 = 0.00001 and _pointInv_ = 1 / 0.00001, about 100000; Digits 2
        /// gives 0.01 and about 100. It runs from the getters, so changing Digits leaves the cache
        /// stale until Point_ or PointInv_ is next read.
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
        /// Size of one point in price units, 10 to the power of minus Digits, brought up to date by
        /// CalculateInternalPoint before it is returned.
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
        /// Reciprocal of Point_: multiplying a price difference by it gives a point count, e.g.
        /// 0.00020 × 100000 = 20 with Digits 5. It uses the same read-time refresh as Point_.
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
        /// Run-time flag rather than a setting: XML serialization skips it and Browsable(false)
        /// hides it from property browsers. DigitsEnabled and SlotsCountEnabled return its
        /// negation.
        /// </summary>
        private bool _Started;
        [XmlIgnore]
        [Browsable(false)]
        public bool Started
        {
            get => _Started;
            set
            {
                // Exact-equality guard used by every setter in this class: the notification fires
                // only when the stored value actually changes.
                if (_Started != value)
                {
                    _Started = value;
                    OnPropertyChanged("Started");
                }
            }
        }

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
        /// True while Started is false and false once it is true; it reads Started at each call
        /// rather than keeping a snapshot.
        /// </summary>
        public bool DigitsEnabled() { return !Started; }

        /// <summary>
        /// One slot by default from the constructor. Like Started it is hidden from property
        /// browsers, and SlotsCountEnabled below mirrors DigitsEnabled.
        /// </summary>
        private int _SlotsCount;
        [Display(Name = "Slots Count")]
        [Browsable(false)]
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
        public bool SlotsCountEnabled() { return !Started; }


        /// <summary>
        /// Pause in milliseconds, 1000 (one second) by default. Unlike Digits and SlotsCount, it
        /// has no Enabled method tied to Started.
        /// </summary>
        private int _WaitBeforeNewSlotEntryMs;
        [Display(Name = "Wait Before New Slot Entry(ms)")]
        [Browsable(false)]
        public int WaitBeforeNewSlotEntryMs
        {
            get => _WaitBeforeNewSlotEntryMs;
            set
            {
                if (_WaitBeforeNewSlotEntryMs != value)
                {
                    _WaitBeforeNewSlotEntryMs = value;
                    OnPropertyChanged("WaitBeforeNewSlotEntryMs");
                }
            }
        }


        /// <summary>
        /// Backing field of Volume, used under this name. The initializer and the constructor both
        /// give 0.01, and DisplayFormat F5 shows it with five decimals, e.g. 0.01 as 0.01000.
        /// </summary>
        private double _SlowVolume = 0.01;
        [DisplayFormat(DataFormatString = "F5")]
        public double Volume
        {
            get => _SlowVolume;
            set
            {
                if (_SlowVolume != value)
                {
                    _SlowVolume = value;
                    OnPropertyChanged("Volume");
                }
            }
        }

        /// <summary>
        /// Without an initializer this starts at the enum's zero value; of the three point-cost
        /// modes, only Hedge2PointCostMode gets an explicit default.
        /// </summary>
        private AlgoThreeLegPointCostMode _SlowPointCostMode;
        public AlgoThreeLegPointCostMode SlowPointCostMode
        {
            get => _SlowPointCostMode;
            set
            {
                if (_SlowPointCostMode != value)
                {
                    _SlowPointCostMode = value;
                    OnPropertyChanged("SlowPointCostMode");
                }
            }
        }

        /// <summary>
        /// No initializer here; the constructor sets Long, the opposite of Hedge2Side's Short.
        /// </summary>
        private AlgoThreeLegSide _Hedge1Side;
        public AlgoThreeLegSide Hedge1Side
        {
            get => _Hedge1Side;
            set
            {
                if (_Hedge1Side != value)
                {
                    _Hedge1Side = value;
                    OnPropertyChanged("Hedge1Side");
                }
            }
        }

        /// <summary>
        /// Both hedge legs start in DivideByHedging2 volume mode, which only their field
        /// initializers set.
        /// </summary>
        private AlgoThreeLegVolumeMode _Hedge1VolumeMode = AlgoThreeLegVolumeMode.DivideByHedging2;
        public AlgoThreeLegVolumeMode Hedge1VolumeMode
        {
            get => _Hedge1VolumeMode;
            set
            {
                if (_Hedge1VolumeMode != value)
                {
                    _Hedge1VolumeMode = value;
                    OnPropertyChanged("Hedge1VolumeMode");
                }
            }
        }

        /// <summary>
        /// Hedge1MinVolume and Hedge1VolumeStep both default to 0.01 and display with five
        /// decimals. The setters take any double, including zero or negative values, with no range
        /// check.
        /// </summary>
        private double _Hedge1MinVolume = 0.01;
        [DisplayFormat(DataFormatString = "F5")]
        public double Hedge1MinVolume
        {
            get => _Hedge1MinVolume;
            set
            {
                if (_Hedge1MinVolume != value)
                {
                    _Hedge1MinVolume = value;
                    OnPropertyChanged("Hedge1MinVolume");
                }
            }
        }

        private double _Hedge1VolumeStep = 0.01;
        [DisplayFormat(DataFormatString = "F5")]
        public double Hedge1VolumeStep
        {
            get => _Hedge1VolumeStep;
            set
            {
                if (_Hedge1VolumeStep != value)
                {
                    _Hedge1VolumeStep = value;
                    OnPropertyChanged("Hedge1VolumeStep");
                }
            }
        }

        private AlgoThreeLegPointCostMode _Hedge1PointCostMode;
        public AlgoThreeLegPointCostMode Hedge1PointCostMode
        {
            get => _Hedge1PointCostMode;
            set
            {
                if (_Hedge1PointCostMode != value)
                {
                    _Hedge1PointCostMode = value;
                    OnPropertyChanged("Hedge1PointCostMode");
                }
            }
        }

        private AlgoThreeLegSide _Hedge2Side = AlgoThreeLegSide.Short;
        public AlgoThreeLegSide Hedge2Side
        {
            get => _Hedge2Side;
            set
            {
                if (_Hedge2Side != value)
                {
                    _Hedge2Side = value;
                    OnPropertyChanged("Hedge2Side");
                }
            }
        }

        private AlgoThreeLegVolumeMode _Hedge2VolumeMode = AlgoThreeLegVolumeMode.DivideByHedging2;
        public AlgoThreeLegVolumeMode Hedge2VolumeMode
        {
            get => _Hedge2VolumeMode;
            set
            {
                if (_Hedge2VolumeMode != value)
                {
                    _Hedge2VolumeMode = value;
                    OnPropertyChanged("Hedge2VolumeMode");
                }
            }
        }

        /// <summary>
        /// Same 0.01 defaults as the Hedge1 pair, but these two carry no DisplayFormat attribute,
        /// so displays that honor that attribute use default formatting here.
        /// </summary>
        private double _Hedge2MinVolume = 0.01;
        public double Hedge2MinVolume
        {
            get => _Hedge2MinVolume;
            set
            {
                if (_Hedge2MinVolume != value)
                {
                    _Hedge2MinVolume = value;
                    OnPropertyChanged("Hedge2MinVolume");
                }
            }
        }

        private double _Hedge2VolumeStep = 0.01;
        public double Hedge2VolumeStep
        {
            get => _Hedge2VolumeStep;
            set
            {
                if (_Hedge2VolumeStep != value)
                {
                    _Hedge2VolumeStep = value;
                    OnPropertyChanged("Hedge2VolumeStep");
                }
            }
        }

        /// <summary>
        /// The only point-cost mode with an explicit default, MultiplyBySlow; SlowPointCostMode and
        /// Hedge1PointCostMode rely on the enum's zero value.
        /// </summary>
        private AlgoThreeLegPointCostMode _Hedge2PointCostMode = AlgoThreeLegPointCostMode.MultiplyBySlow;
        public AlgoThreeLegPointCostMode Hedge2PointCostMode
        {
            get => _Hedge2PointCostMode;
            set
            {
                if (_Hedge2PointCostMode != value)
                {
                    _Hedge2PointCostMode = value;
                    OnPropertyChanged("Hedge2PointCostMode");
                }
            }
        }

        /// <summary>
        /// The display names mark these integer settings as points. LatencyOpenGapPt is the only
        /// one left at 0; the others start at 5, except ExitTakeProfitPt at 10.
        /// </summary>
        private int _LatencyOpenGapPt;
        [Display(Name = "LatencyOpenGap(pt)")]
        public int LatencyOpenGapPt
        {
            get => _LatencyOpenGapPt;
            set
            {
                if (_LatencyOpenGapPt != value)
                {
                    _LatencyOpenGapPt = value;
                    OnPropertyChanged("LatencyOpenGapPt");
                }
            }
        }

        private int _EntryTakeProfitPt = 5;
        [Display(Name = "EntryTakeProfit(pt)")]
        public int EntryTakeProfitPt
        {
            get => _EntryTakeProfitPt;
            set
            {
                if (_EntryTakeProfitPt != value)
                {
                    _EntryTakeProfitPt = value;
                    OnPropertyChanged("EntryTakeProfitPt");
                }
            }
        }

        private int _EntryStopLossPt = 5;
        [Display(Name = "EntryStopLoss(pt)")]
        public int EntryStopLossPt
        {
            get => _EntryStopLossPt;
            set
            {
                if (_EntryStopLossPt != value)
                {
                    _EntryStopLossPt = value;
                    OnPropertyChanged("EntryStopLossPt");
                }
            }
        }

        /// <summary>
        /// 30000 ms is 30 seconds; MaxLockDurationMs below defaults to 600000 ms, ten minutes. The
        /// setters do not check that the minimum stays below the maximum.
        /// </summary>
        private int _MinLockDurationMs = 30000;
        [Display(Name = "Min Lock Duration(ms)")]
        public int MinLockDurationMs
        {
            get => _MinLockDurationMs;
            set
            {
                if (_MinLockDurationMs != value)
                {
                    _MinLockDurationMs = value;
                    OnPropertyChanged("MinLockDurationMs");
                }
            }
        }

        private int _LatencyCloseGapPt = 5;
        [Display(Name = "LatencyCloseGap(pt)")]
        public int LatencyCloseGapPt
        {
            get => _LatencyCloseGapPt;
            set
            {
                if (_LatencyCloseGapPt != value)
                {
                    _LatencyCloseGapPt = value;
                    OnPropertyChanged("LatencyCloseGapPt");
                }
            }
        }

        private int _LatencyCloseTakeProfitPt = 5;
        [Display(Name = "LatencyCloseTakeProfit(pt)")]
        public int LatencyCloseTakeProfitPt
        {
            get => _LatencyCloseTakeProfitPt;
            set
            {
                if (_LatencyCloseTakeProfitPt != value)
                {
                    _LatencyCloseTakeProfitPt = value;
                    OnPropertyChanged("LatencyCloseTakeProfitPt");
                }
            }
        }

        private int _LatencyCloseStopLossPt = 5;
        [Display(Name = "LatencyCloseStopLoss(pt)")]
        public int LatencyCloseStopLossPt
        {
            get => _LatencyCloseStopLossPt;
            set
            {
                if (_LatencyCloseStopLossPt != value)
                {
                    _LatencyCloseStopLossPt = value;
                    OnPropertyChanged("LatencyCloseStopLossPt");
                }
            }
        }

        private int _ExitTakeProfitPt = 10;
        [Display(Name = "ExitTakeProfit(pt)")]
        public int ExitTakeProfitPt
        {
            get => _ExitTakeProfitPt;
            set
            {
                if (_ExitTakeProfitPt != value)
                {
                    _ExitTakeProfitPt = value;
                    OnPropertyChanged("ExitTakeProfitPt");
                }
            }
        }

        /// <summary>
        /// An int holds up to about 2147 million milliseconds, roughly 24.8 days, which bounds any
        /// duration stored here.
        /// </summary>
        private int _MaxLockDurationMs = 600000;
        [Display(Name = "Max Lock Duration(ms)")]
        public int MaxLockDurationMs
        {
            get => _MaxLockDurationMs;
            set
            {
                if (_MaxLockDurationMs != value)
                {
                    _MaxLockDurationMs = value;
                    OnPropertyChanged("MaxLockDurationMs");
                }
            }
        }
    }

}
