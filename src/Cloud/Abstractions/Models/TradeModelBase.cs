/*
 * Holds the settings and runtime state of one trading strategy as properties whose setters call
 * OnPropertyChanged only when the new value differs from the stored one. Some setters also
 * recompute dependent values. Setting Point runs CreateDigits, which derives Digits and
 * PriceFormat for FormatPrice. Setting TabMode or Started runs UpdateGroupControlEditable, and the
 * execution-control flag and three limits rebuild ExecutionControlString. Properties marked
 * XmlIgnore are skipped by XmlSerializer, so after loading they hold only constructor defaults or
 * values computed from other properties. Open and Close are created in the constructor, while
 * every property of an Algo...Model type starts null.
 */
using System;
using System.Globalization;
using System.IO;
using System.Xml.Serialization;

namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public class TradeModelBase : BaseModel
    {
        /// <summary>
        /// Every default goes through its property setter, so values that differ from the field
        /// defaults raise notifications and run any dependent recomputation right here.
        /// </summary>
        public TradeModelBase()
        {
            // Point must be assigned before anything calls FormatPrice: moving it off decimal's
            // zero default makes its setter run CreateDigits, giving Digits 5 and PriceFormat
            // "F5".
            Point = 0.00001M;
            // Only Open and Close get instances here; the Algo...Model properties are never set in
            // the constructor, so reading a member of any of them before assignment throws
            // NullReferenceException.
            Open = new OpenOrderSettingsModelBase();
            Close = new CloseOrderSettingsModel();
            Magic = 5;
            SleepMs = 1;
            Slippage = 10;
            // If Standard equals the field's current value the setter does nothing, and
            // GroupControlEditable and TradeControlEditable keep their initial true.
            TabMode = TabModes.Standard;
            // Each of these three setters rebuilds ExecutionControlString; ExecutionControlEnabled
            // is still false, so every rebuild gives "Execution control: OFF".
            ExecutionThresholdMs = 3000;
            MaxExecutionsCountAboveThreshold = 3;
            MaxConsecutiveExecutionsCountAboveThreshold = 3;
            ExecutionControlExternalProvider = "Unknown";
            ExecutionControlExternalSymbol = "EURUSD";
            ExecutionControlExternalLot = 0.01;
            ExecutionControlExternalPeriod = 30;
            // Builds the summary once more so that it is set whether or not the setters above
            // changed anything; with execution control off it reads "Execution control: OFF".
            BuildExecutionControlString();
        }

        /// <summary>
        /// Null until GenerateGuid runs or a value is assigned, for example by deserialization.
        /// </summary>
        private string
            _Guid;

        public string Guid
        {
            get
            {
                return _Guid;
            }
            set
            {
                if (_Guid != value)
                {
                    _Guid = value;
                    OnPropertyChanged("Guid");
                }
            }
        }

        /// <summary>
        /// Joins two new GUIDs in "N" format, 32 hex digits each with no hyphens, into one
        /// 64-character string, and stores it through the Guid setter so the change is notified.
        /// </summary>
        public void GenerateGuid()
        {
            Guid = System.Guid.NewGuid().ToString("N") + System.Guid.NewGuid().ToString("N");
        }

        /// <summary>
        /// Starts as "OneLeg"; the setter accepts any string, including null, without checking it.
        /// </summary>
        private string
            _Algo = "OneLeg";

        public string Algo
        {
            get
            {
                return _Algo;
            }
            set
            {
                if (_Algo != value)
                {
                    _Algo = value;
                    OnPropertyChanged("Algo");
                }
            }
        }

        private TabModes
            _TabMode;

        public TabModes TabMode
        {
            get
            {
                return _TabMode;
            }
            set
            {
                if (_TabMode != value)
                {
                    _TabMode = value;
                    OnPropertyChanged("TabMode");
                    // Runs after the notification, because both editable flags depend on whether
                    // TabModeHelper.IsAnalysis reports the new mode as an analysis mode.
                    UpdateGroupControlEditable();
                }
            }
        }

        private string
            _TracePath;

        public string TracePath
        {
            get
            {
                return _TracePath;
            }
            set
            {
                if (_TracePath != value)
                {
                    _TracePath = value;
                    OnPropertyChanged("TracePath");
                }
            }
        }

        private string _LastLog;

        /// <summary>
        /// XmlIgnore keeps the last log text out of serialized settings, so a loaded object starts
        /// with LastLog null.
        /// </summary>
        [XmlIgnore]
        public string LastLog
        {
            get
            {
                return _LastLog;
            }
            set
            {
                if (_LastLog != value)
                {
                    _LastLog = value;
                    OnPropertyChanged("LastLog");
                }
            }
        }

        private string
            _Title;

        public string Title
        {
            get
            {
                return _Title;
            }
            set
            {
                if (_Title != value)
                {
                    _Title = value;
                    OnPropertyChanged("Title");
                }
            }
        }

        /// <summary>
        /// Turns Title into a string usable in a path. Title must not be null, because Trim would
        /// throw. Path.GetInvalidFileNameChars returns a different set on each operating system, so the
        /// result can differ between platforms.
        /// </summary>
        public string StrategyTitleToPath()
        {
            // Trimming first drops outer whitespace; the final Trim then removes spaces left by
            // replaced characters at either end, so "/Run 1/" becomes "Run 1", because '/' is an
            // invalid file-name character.
            string result = _Title.Trim();
            foreach (var c in Path.GetInvalidFileNameChars())
            {
                result = result.Replace(c, ' ');
            }
            return result.Trim();
        }
        
        private string
        _SchedulerGuid;

        public string SchedulerGuid
        {
            get
            {
                return _SchedulerGuid;
            }
            set
            {
                if (_SchedulerGuid != value)
                {
                    _SchedulerGuid = value;
                    OnPropertyChanged("SchedulerGuid");
                }
            }
        }

        private bool _SchedulerAutoStart;
        public bool SchedulerAutoStart
        {
            get
            {
                return _SchedulerAutoStart;
            }
            set
            {
                if (_SchedulerAutoStart != value)
                {
                    _SchedulerAutoStart = value;
                    OnPropertyChanged("SchedulerAutoStart");
                }
            }
        }

        private bool _IsInEditMode;

        /// <summary>
        /// Edit mode is runtime state only; XmlIgnore means a loaded object always starts with it
        /// false.
        /// </summary>
        [XmlIgnore]
        public bool IsInEditMode
        {
            get
            {
                return _IsInEditMode;
            }
            set
            {
                if (_IsInEditMode != value)
                {
                    _IsInEditMode = value;
                    OnPropertyChanged("IsInEditMode");
                }
            }
        }

        private int
            _RemotePort = 40128;

        public int RemotePort
        {
            get
            {
                return _RemotePort;
            }
            set
            {
                if (_RemotePort != value)
                {
                    _RemotePort = value;
                    OnPropertyChanged("RemotePort");
                }
            }
        }

        private decimal
            _Point;

        public decimal Point
        {
            get
            {
                return _Point;
            }
            set
            {
                // Decimal equality compares numeric value, not scale, so assigning 0.000010M while
                // Point is 0.00001M changes nothing and Digits is not recomputed.
                if (_Point != value)
                {
                    _Point = value;
                    OnPropertyChanged("Point");
                    // Runs after Point's own notification, so Digits and PriceFormat notify after
                    // Point does.
                    CreateDigits();
                }
            }
        }

        private int
            _Digits;

        /// <summary>
        /// Not serialized because it is derived from Point: the constructor and the Point setter
        /// both rebuild it through CreateDigits.
        /// </summary>
        [XmlIgnore]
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

        private string
            _PriceFormat;

        /// <summary>
        /// Derived together with Digits in CreateDigits; FormatPrice reads it, and it is never null
        /// after construction unless something assigns null through this setter.
        /// </summary>
        [XmlIgnore]
        public string PriceFormat
        {
            get
            {
                return _PriceFormat;
            }
            set
            {
                if (_PriceFormat != value)
                {
                    _PriceFormat = value;
                    OnPropertyChanged("PriceFormat");
                }
            }
        }

        /// <summary>
        /// Takes the number of decimal places from the scale of Point's decimal representation and
        /// stores it in Digits, with PriceFormat "F" plus that number, or an empty string when the
        /// scale is 0.
        /// </summary>
        public void CreateDigits()
        {
            // Fallback value used if anything in the try block throws; the empty catch then leaves
            // it in place.
            int digits = 2;
            try
            {
                // Dividing by a one written with 28 decimal places is the known way to strip
                // trailing zeros, so 0.00010M gives scale 4, not 5; GetBits returns four ints, the
                // last holding the scale in bits 16 to 23.
                int[] a = decimal.GetBits(this.Point / 1.0000000000000000000000000000M);
                // The mask and shift bring bits 16 to 31 down, and & 0xFF keeps only the scale and
                // drops the sign bit, so 0.00001M and -0.00001M both give 5.
                digits = (Int32)((a[3] & 0xFFFF0000) >> 16) & 0xFF;
            }
            catch
            {
            }
            Digits = digits;
            // Example: Point 1M has scale 0, so PriceFormat becomes empty and FormatPrice falls
            // back to plain ToString.
            if (digits > 0)
            {
                PriceFormat = "F" + digits.ToString();
            }
            else
            {
                PriceFormat = "";
            }
        }

        /// <summary>
        /// Formats with the invariant culture so the decimal separator is always '.', e.g. 1.1M
        /// with PriceFormat "F5" gives "1.10000".
        /// </summary>
        public string FormatPrice(decimal price)
        {
            // Throws NullReferenceException if PriceFormat was set to null through its public
            // setter; after construction CreateDigits has always set it to a non-null string.
            if (PriceFormat.Length > 0)
            {
                return price.ToString(PriceFormat, CultureInfo.InvariantCulture);
            }
            else
            {
                // Without a format string the decimal keeps its own scale, so 2.50M prints as
                // "2.50".
                return price.ToString(CultureInfo.InvariantCulture);
            }
        }

        private int
            _Magic;

        public int Magic
        {
            get
            {
                return _Magic;
            }
            set
            {
                if (_Magic != value)
                {
                    _Magic = value;
                    OnPropertyChanged("Magic");
                }
            }
        }

        private int
           _Slippage;

        public int Slippage
        {
            get
            {
                return _Slippage;
            }
            set
            {
                if (_Slippage != value)
                {
                    _Slippage = value;
                    OnPropertyChanged("Slippage");
                }
            }
        }

        /// <summary>
        /// The four gap values are XmlIgnore and the constructor does not set them, so they start
        /// at zero in every new or loaded object.
        /// </summary>
        private decimal
            _GapBuy;

        [XmlIgnore]
        public decimal GapBuy
        {
            get
            {
                return _GapBuy;
            }
            set
            {
                if (_GapBuy != value)
                {
                    _GapBuy = value;
                    OnPropertyChanged("GapBuy");
                }
            }
        }

        private decimal
            _GapSell;

        [XmlIgnore]
        public decimal GapSell
        {
            get
            {
                return _GapSell;
            }
            set
            {
                if (_GapSell != value)
                {
                    _GapSell = value;
                    OnPropertyChanged("GapSell");
                }
            }
        }

        private decimal
            _GapBuy2;

        [XmlIgnore]
        public decimal GapBuy2
        {
            get
            {
                return _GapBuy2;
            }
            set
            {
                if (_GapBuy2 != value)
                {
                    _GapBuy2 = value;
                    OnPropertyChanged("GapBuy2");
                }
            }
        }

        private decimal
            _GapSell2;

        [XmlIgnore]
        public decimal GapSell2
        {
            get
            {
                return _GapSell2;
            }
            set
            {
                if (_GapSell2 != value)
                {
                    _GapSell2 = value;
                    OnPropertyChanged("GapSell2");
                }
            }
        }

        private bool
            _Started;

        /// <summary>
        /// XmlIgnore, so a loaded strategy always starts with Started false.
        /// </summary>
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
                    OnPropertyChanged("Started");
                    // Started decides whether group controls stay editable, so the flags are
                    // recomputed after each change.
                    UpdateGroupControlEditable();
                }
            }
        }

        /// <summary>
        /// Group controls are editable only when the strategy is not started and
        /// TabModeHelper.IsAnalysis(TabMode) is false; trade controls depend on the mode alone.
        /// Example: Started true in a non-analysis mode gives GroupControlEditable false and
        /// TradeControlEditable true.
        /// </summary>
        public void UpdateGroupControlEditable()
        {
            GroupControlEditable = !Started && !TabModeHelper.IsAnalysis(TabMode);
            TradeControlEditable = !TabModeHelper.IsAnalysis(TabMode);
        }

        /// <summary>
        /// Both editable flags start true; in this class only UpdateGroupControlEditable changes
        /// them, whenever TabMode or Started changes.
        /// </summary>
        private bool
            _GroupControlEditable = true;

        public bool GroupControlEditable
        {
            get
            {
                return _GroupControlEditable;
            }
            set
            {
                if (_GroupControlEditable != value)
                {
                    _GroupControlEditable = value;
                    OnPropertyChanged("GroupControlEditable");
                }
            }
        }

        private bool
            _TradeControlEditable = true;

        public bool TradeControlEditable
        {
            get
            {
                return _TradeControlEditable;
            }
            set
            {
                if (_TradeControlEditable != value)
                {
                    _TradeControlEditable = value;
                    OnPropertyChanged("TradeControlEditable");
                }
            }
        }

        private bool
            _FeederOk;

        /// <summary>
        /// Feed status is runtime-only like the other XmlIgnore members, so it starts false after
        /// loading.
        /// </summary>
        [XmlIgnore]
        public bool FeederOk
        {
            get
            {
                return _FeederOk;
            }
            set
            {
                if (_FeederOk != value)
                {
                    _FeederOk = value;
                    OnPropertyChanged("FeederOk");
                }
            }
        }

        /// <summary>
        /// Neither open permission is set in the constructor, so both start false.
        /// </summary>
        private bool
            _AllowOpenLong;

        public bool AllowOpenLong
        {
            get
            {
                return _AllowOpenLong;
            }
            set
            {
                if (_AllowOpenLong != value)
                {
                    _AllowOpenLong = value;
                    OnPropertyChanged("AllowOpenLong");
                }
            }
        }

        private bool
            _AllowOpenShort;

        public bool AllowOpenShort
        {
            get
            {
                return _AllowOpenShort;
            }
            set
            {
                if (_AllowOpenShort != value)
                {
                    _AllowOpenShort = value;
                    OnPropertyChanged("AllowOpenShort");
                }
            }
        }
 
		private bool
            _ExecutionControlEnabled;

        public bool ExecutionControlEnabled
        {
            get
            {
                return _ExecutionControlEnabled;
            }
            set
            {
                if (_ExecutionControlEnabled != value)
                {
                    _ExecutionControlEnabled = value;
                    OnPropertyChanged("ExecutionControlEnabled");
                    // Rebuilds the summary so that its ON/OFF part and the presence of the limits
                    // follow this flag.
                    BuildExecutionControlString();
                }
            }
        }

        private int 
            _ExecutionThresholdMs;

        public int ExecutionThresholdMs
        {
            get
            {
                return _ExecutionThresholdMs;
            }
            set
            {
                if (_ExecutionThresholdMs != value)
                {
                    _ExecutionThresholdMs = value;
                    OnPropertyChanged("ExecutionThresholdMs");
                    // Keeps the limits shown in ExecutionControlString in step with this value.
                    BuildExecutionControlString();
                }
            }
        }

        private int
            _MaxExecutionsCountAboveThreshold;

        public int MaxExecutionsCountAboveThreshold
        {
            get
            {
                return _MaxExecutionsCountAboveThreshold;
            }
            set
            {
                if (_MaxExecutionsCountAboveThreshold != value)
                {
                    _MaxExecutionsCountAboveThreshold = value;
                    OnPropertyChanged("MaxExecutionsCountAboveThreshold");
                    BuildExecutionControlString();
                }
            }
        }

        private int
            _MaxConsecutiveExecutionsCountAboveThreshold;

        public int MaxConsecutiveExecutionsCountAboveThreshold
        {
            get
            {
                return _MaxConsecutiveExecutionsCountAboveThreshold;
            }
            set
            {
                if (_MaxConsecutiveExecutionsCountAboveThreshold != value)
                {
                    _MaxConsecutiveExecutionsCountAboveThreshold = value;
                    OnPropertyChanged("MaxConsecutiveExecutionsCountAboveThreshold");
                    BuildExecutionControlString();
                }
            }
        }
        
        private string
            _ExecutionControlString;

        /// <summary>
        /// Has a public setter, but BuildExecutionControlString overwrites it whenever the enabled
        /// flag or any of the three limits changes.
        /// </summary>
        public string ExecutionControlString
        {
            get
            {
                return _ExecutionControlString;
            }
            set
            {
                if (_ExecutionControlString != value)
                {
                    _ExecutionControlString = value;
                    OnPropertyChanged("ExecutionControlString");
                }
            }
        }

        /// <summary>
        /// Example: enabled with 3000 ms, 3 and 3 gives "Execution control: ON 3000 ms 3/3"; when
        /// disabled the limits are left out and the text ends at "OFF".
        /// </summary>
        private void BuildExecutionControlString()
        {
            string s = "Execution control: ";
            s += ExecutionControlEnabled ? "ON" : "OFF";
            if (ExecutionControlEnabled)
            {
                s += " " + ExecutionThresholdMs.ToString() + " ms " + MaxExecutionsCountAboveThreshold.ToString() + "/" + MaxConsecutiveExecutionsCountAboveThreshold.ToString();
            }
            ExecutionControlString = s;
        }

        private bool 
            _ExecutionControlExternal;

        /// <summary>
        /// The ExecutionControlExternal settings do not call BuildExecutionControlString, so none
        /// of them ever appear in the summary.
        /// </summary>
        public bool ExecutionControlExternal
        {
            get
            {
                return _ExecutionControlExternal;
            }
            set
            {
                if (_ExecutionControlExternal != value)
                {
                    _ExecutionControlExternal = value;
                    OnPropertyChanged("ExecutionControlExternal");
                }
            }
        }

        private string _ExecutionControlExternalProvider;
        public string ExecutionControlExternalProvider
        {
            get { return _ExecutionControlExternalProvider; }
            set
            {
                if (_ExecutionControlExternalProvider != value)
                {
                    _ExecutionControlExternalProvider = value;
                    OnPropertyChanged("ExecutionControlExternalProvider");
                }
            }
        }

        private string _ExecutionControlExternalSymbol;
        public string ExecutionControlExternalSymbol
        {
            get { return _ExecutionControlExternalSymbol; }
            set
            {
                if (_ExecutionControlExternalSymbol != value)
                {
                    _ExecutionControlExternalSymbol = value;
                    OnPropertyChanged("ExecutionControlExternalSymbol");
                }
            }
        }

        private double _ExecutionControlExternalLot;
        public double ExecutionControlExternalLot
        {
            get { return _ExecutionControlExternalLot; }
            set
            {
                if (_ExecutionControlExternalLot != value)
                {
                    _ExecutionControlExternalLot = value;
                    OnPropertyChanged("ExecutionControlExternalLot");
                }
            }
        }

        private int _ExecutionControlExternalPeriod;
        public int ExecutionControlExternalPeriod
        {
            get
            {
                return _ExecutionControlExternalPeriod;
            }
            set
            {
                if (_ExecutionControlExternalPeriod != value)
                {
                    _ExecutionControlExternalPeriod = value;
                    OnPropertyChanged("ExecutionControlExternalPeriod");
                }
            }
        }

        private bool
            _Log;

        public bool Log
        {
            get
            {
                return _Log;
            }
            set
            {
                if (_Log != value)
                {
                    _Log = value;
                    OnPropertyChanged("Log");
                }
            }
        }

        private bool
            _AllowEMail;

        public bool AllowEMail
        {
            get
            {
                return _AllowEMail;
            }
            set
            {
                if (_AllowEMail != value)
                {
                    _AllowEMail = value;
                    OnPropertyChanged("AllowEMail");
                }
            }
        }

        private bool
            _AllowView;

        public bool AllowView
        {
            get
            {
                return _AllowView;
            }
            set
            {
                if (_AllowView != value)
                {
                    _AllowView = value;
                    OnPropertyChanged("AllowView");
                }
            }
        }

        private bool
            _SaveTicks;

        public bool SaveTicks
        {
            get
            {
                return _SaveTicks;
            }
            set
            {
                if (_SaveTicks != value)
                {
                    _SaveTicks = value;
                    OnPropertyChanged("SaveTicks");
                }
            }
        }

        private int
            _SleepMs;

        /// <summary>
        /// The constructor sets this to 1, so a new object never starts with zero here.
        /// </summary>
        public int SleepMs
        {
            get
            {
                return _SleepMs;
            }
            set
            {
                if (_SleepMs != value)
                {
                    _SleepMs = value;
                    OnPropertyChanged("SleepMs");
                }
            }
        }

        /// <summary>
        /// Created in the constructor, so it is non-null unless something later assigns null.
        /// </summary>
        private OpenOrderSettingsModelBase
            open;

        public OpenOrderSettingsModelBase Open
        {
            get
            {
                return open;
            }
            set
            {
                if (open != value)
                {
                    open = value;
                    OnPropertyChanged("Open");
                }
            }
        }

        /// <summary>
        /// Like Open, created in the constructor and non-null unless later replaced with null.
        /// </summary>
        private CloseOrderSettingsModel
            close;

        public CloseOrderSettingsModel Close
        {
            get
            {
                return close;
            }
            set
            {
                if (close != value)
                {
                    close = value;
                    OnPropertyChanged("Close");
                }
            }
        }

        /// <summary>
        /// This and the following Algo...Model fields have no initializer and are not set in the
        /// constructor, so each is null until assigned.
        /// </summary>
        private AlgoLatencyModel
            _AlgoLatency;

        public AlgoLatencyModel AlgoLatency
        {
            get
            {
                return _AlgoLatency;
            }
            set
            {
                if (_AlgoLatency != value)
                {
                    _AlgoLatency = value;
                    OnPropertyChanged("AlgoLatency");
                }
            }
        }

        private AlgoLatencyLinuxModel
            _AlgoLatencyLinux;

        public AlgoLatencyLinuxModel AlgoLatencyLinux
        {
            get
            {
                return _AlgoLatencyLinux;
            }
            set
            {
                if (_AlgoLatencyLinux != value)
                {
                    _AlgoLatencyLinux = value;
                    OnPropertyChanged("AlgoLatencyLinux");
                }
            }
        }
        
        private AlgoLatencyLinux2LegModel
            _AlgoLatencyLinux2Leg;

        public AlgoLatencyLinux2LegModel AlgoLatencyLinux2Leg
        {
            get
            {
                return _AlgoLatencyLinux2Leg;
            }
            set
            {
                if (_AlgoLatencyLinux2Leg != value)
                {
                    _AlgoLatencyLinux2Leg = value;
                    OnPropertyChanged("AlgoLatencyLinux2Leg");
                }
            }
        }

        private AlgoOneLegMultiModel
            _AlgoOneLegMulti;

        public AlgoOneLegMultiModel AlgoOneLegMulti
        {
            get
            {
                return _AlgoOneLegMulti;
            }
            set
            {
                if (_AlgoOneLegMulti != value)
                {
                    _AlgoOneLegMulti = value;
                    OnPropertyChanged("AlgoOneLegMulti");
                }
            }
        }

        private AlgoOneLegHiddenModel
            _AlgoOneLegHidden;

        public AlgoOneLegHiddenModel AlgoOneLegHidden
        {
            get
            {
                return _AlgoOneLegHidden;
            }
            set
            {
                if (_AlgoOneLegHidden != value)
                {
                    _AlgoOneLegHidden = value;
                    OnPropertyChanged("AlgoOneLegHidden");
                }
            }
        }

        private AlgoControlModel
            _AlgoControl;

        public AlgoControlModel AlgoControl
        {
            get
            {
                return _AlgoControl;
            }
            set
            {
                if (_AlgoControl != value)
                {
                    _AlgoControl = value;
                    OnPropertyChanged("AlgoControl");
                }
            }
        }

        private AlgoTwoLegStandardModel
            _AlgoTwoLegStandard;

        public AlgoTwoLegStandardModel AlgoTwoLegStandard
        {
            get
            {
                return _AlgoTwoLegStandard;
            }
            set
            {
                if (_AlgoTwoLegStandard != value)
                {
                    _AlgoTwoLegStandard = value;
                    OnPropertyChanged("AlgoTwoLegStandard");
                }
            }
        }

        private AlgoTwoLegFlowriderModel
            _AlgoTwoLegFlowrider;

        public AlgoTwoLegFlowriderModel AlgoTwoLegFlowrider
        {
            get
            {
                return _AlgoTwoLegFlowrider;
            }
            set
            {
                if (_AlgoTwoLegFlowrider != value)
                {
                    _AlgoTwoLegFlowrider = value;
                    OnPropertyChanged("AlgoTwoLegFlowrider");
                }
            }
        }

        private AlgoTwoLegMarketLeaderModel
            _AlgoTwoLegMarketLeader;

        public AlgoTwoLegMarketLeaderModel AlgoTwoLegMarketLeader
        {
            get
            {
                return _AlgoTwoLegMarketLeader;
            }
            set
            {
                if (_AlgoTwoLegMarketLeader != value)
                {
                    _AlgoTwoLegMarketLeader = value;
                    OnPropertyChanged("AlgoTwoLegMarketLeader");
                }
            }
        }
        
        private AlgoThreeLegModel
            _AlgoThreeLeg;

        public AlgoThreeLegModel AlgoThreeLeg
        {
            get
            {
                return _AlgoThreeLeg;
            }
            set
            {
                if (_AlgoThreeLeg != value)
                {
                    _AlgoThreeLeg = value;
                    OnPropertyChanged("AlgoThreeLeg");
                }
            }
        }
    }
}
