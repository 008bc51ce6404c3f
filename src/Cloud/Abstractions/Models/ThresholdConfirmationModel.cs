/*
 * Holds the settings for a threshold confirmation: an on/off switch, a wait period in milliseconds
 * and a threshold value. Setters call OnPropertyChanged only on a real change. PeriodMs and
 * Threshold are shown only while Enabled is true.
 */
using System.ComponentModel.DataAnnotations;

namespace Braritro.Private7.Cloud.Abstractions.Models;

public class ThresholdConfirmationModel : BaseModel
{
    private bool _Enabled;

    public bool Enabled
    {
        get => _Enabled;

        set
        {
            if (_Enabled != value)
            {
                _Enabled = value;

                OnPropertyChanged(nameof(Enabled));
            }
        }
    }

    /// <summary>
    /// A new model waits 300 ms unless PeriodMs is set, for example through the three-argument
    /// ThresholdConfirmationProcessor constructor.
    /// </summary>
    private int _PeriodMs = 300;

    [Display(Name = "Period(ms)")]
    public int PeriodMs
    {
        get => _PeriodMs;

        set
        {
            if (_PeriodMs != value)
            {
                _PeriodMs = value;

                OnPropertyChanged(nameof(PeriodMs));
            }
        }
    }

    public bool PeriodMsVisibility() => Enabled;

    private double _Threshold;

    /// <summary>
    /// F2 shows the threshold with two decimals, so 1.234 displays as 1.23.
    /// </summary>
    [DisplayFormat(DataFormatString = "F2")]
    public double Threshold
    {
        get => _Threshold;

        set
        {
            if (_Threshold != value)
            {
                _Threshold = value;

                OnPropertyChanged(nameof(Threshold));
            }
        }
    }

    public bool ThresholdVisibility() => Enabled;
}
