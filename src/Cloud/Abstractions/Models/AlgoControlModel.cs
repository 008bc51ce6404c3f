/*
 * Settings object for running an algorithm: display switches, trace saving, and optional start and
 * stop bounds for backtesting. Every setter raises OnPropertyChanged only when the value actually
 * changes. Each parameterless method ending in Visibility derives a flag from UseBacktest and the
 * matching Use...Time or UseSaveTrace switch. GetStartTime and GetStopTime merge a date and a time
 * of day into one value, or return null when that bound is switched off.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Braritro.Private7.Cloud.Abstractions.Models;

public class AlgoControlModel : BaseModel
{
	/// <summary>
	/// UseSaveTrace starts true, so SaveTraceVisibility reports true for a fresh instance until a
	/// caller clears it.
	/// </summary>
	public AlgoControlModel()
	{
		UseSaveTrace = true;
	}

	private bool _ViewChart;
	[Display(Name = "View Chart")]
	public bool ViewChart
	{
		get { return this._ViewChart; }
		set
		{
			if (this._ViewChart != value)
			{
				this._ViewChart = value;
				OnPropertyChanged("ViewChart");
			}
		}
	}

	private bool _ViewOrders;
	[Display(Name = "View Orders")]
	public bool ViewOrders
	{
		get { return this._ViewOrders; }
		set
		{
			if (this._ViewOrders != value)
			{
				this._ViewOrders = value;
				OnPropertyChanged("ViewOrders");
			}
		}
	}

	private bool _ViewDebug;
	[Display(Name = "View Debug")]
	public bool ViewDebug
	{
		get { return this._ViewDebug; }
		set
		{
			if (this._ViewDebug != value)
			{
				this._ViewDebug = value;
				OnPropertyChanged("ViewDebug");
			}
		}
	}

	private bool _SaveTrace;
	[Display(Name = "Save Trace to File")]
	public bool SaveTrace
	{
		get { return this._SaveTrace; }
		set
		{
			if (this._SaveTrace != value)
			{
				this._SaveTrace = value;
				OnPropertyChanged("SaveTrace");
			}
		}
	}
	public bool SaveTraceVisibility()
	{
		return UseSaveTrace;
	}

	private bool _UseSaveTrace;
	/// <summary>
	/// Browsable(false) keeps this flag out of property grids, while the properties with a Display
	/// name show under their labels.
	/// </summary>
	[Browsable(false)]
	public bool UseSaveTrace
	{
		get
		{
			return this._UseSaveTrace;
		}
		set
		{
			if (this._UseSaveTrace != value)
			{
				this._UseSaveTrace = value;
				OnPropertyChanged("UseSaveTrace");
			}
		}
	}

	private bool _UseBacktest;
	[Browsable(false)]
	public bool UseBacktest
	{
		get
		{
			return this._UseBacktest;
		}
		set
		{
			if (this._UseBacktest != value)
			{
				this._UseBacktest = value;
				OnPropertyChanged("UseBacktest");
			}
		}
	}

	private bool _UseStartTime;
	public bool UseStartTime
	{
		get
		{
			return this._UseStartTime;
		}
		set
		{
			if (this._UseStartTime != value)
			{
				this._UseStartTime = value;
				OnPropertyChanged("UseStartTime");
			}
		}
	}

	public bool UseStartTimeVisibility()
	{
		return UseBacktest;
	}

	/// <summary>
	/// Defaults to the moment of construction; GetStartTime uses only its date part.
	/// </summary>
	private DateTime _StartDate = DateTime.UtcNow;

	public DateTime StartDate
	{
		get
		{
			return this._StartDate;
		}
		set
		{
			if (this._StartDate != value)
			{
				this._StartDate = value;
				OnPropertyChanged("StartDate");
			}
		}
	}
	/// <summary>
	/// Needs both the backtest switch and UseStartTime; UseStartTimeVisibility itself needs only
	/// UseBacktest.
	/// </summary>
	public bool StartDateVisibility()
	{
		return UseBacktest && UseStartTime;
	}

	private TimeSpan _StartTime = new TimeSpan(0, 0, 0);
	public TimeSpan StartTime
	{
		get
		{
			return this._StartTime;
		}
		set
		{
			if (this._StartTime != value)
			{
				this._StartTime = value;
				OnPropertyChanged("StartTime");
			}
		}
	}
	public bool StartTimeVisibility()
	{
		return UseBacktest && UseStartTime;
	}


	private bool _UseStopTime;

	public bool UseStopTime
	{
		get
		{
			return this._UseStopTime;
		}
		set
		{
			if (this._UseStopTime != value)
			{
				this._UseStopTime = value;
				OnPropertyChanged("UseStopTime");
			}
		}
	}

	public bool UseStopTimeVisibility()
	{
		return UseBacktest;
	}


	private DateTime _StopDate = DateTime.UtcNow;
	public DateTime StopDate
	{
		get
		{
			return this._StopDate;
		}
		set
		{
			if (this._StopDate != value)
			{
				this._StopDate = value;
				OnPropertyChanged("StopDate");
			}
		}
	}
	public bool StopDateVisibility()
	{
		return UseBacktest && UseStopTime;
	}

	/// <summary>
	/// The default of 23:59:59 makes an enabled stop bound cover all of StopDate's day.
	/// </summary>
	private TimeSpan _StopTime = new TimeSpan(23, 59, 59);
	public TimeSpan StopTime
	{
		get
		{
			return this._StopTime;
		}
		set
		{
			if (this._StopTime != value)
			{
				this._StopTime = value;
				OnPropertyChanged("StopTime");
			}
		}
	}
	public bool StopTimeVisibility()
	{
		return UseBacktest && UseStopTime;
	}

	/// <summary>
	/// Drops StartDate's time of day and adds StartTime, so a StartDate at 15:42 with StartTime
	/// 09:30 yields 09:30 on that day. The result depends only on UseStartTime, not on UseBacktest.
	/// </summary>
	public DateTime? GetStartTime()
	{
		if (UseStartTime == false)
			return null;
		return StartDate.Date.Add(StartTime);
	}
	/// <summary>
	/// Works like GetStartTime, gated only by UseStopTime.
	/// </summary>
	public DateTime? GetStopTime()
	{
		if (UseStopTime == false)
			return null;
		return StopDate.Date.Add(StopTime);
	}
}
