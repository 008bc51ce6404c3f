/*
 * Holds four optional spread limits: maximum, maximum average, minimum and minimum average. Each
 * limit is a bool switch paired with an integer point value. Every setter calls OnPropertyChanged
 * only when the stored value actually differs, so assigning an equal value sends no notification.
 * Each Visibility method returns its switch, so the paired point value matters only while that
 * switch is on. From copies all eight values from another instance through these setters.
 */
using System.ComponentModel.DataAnnotations;

namespace Braritro.Private7.Cloud.Abstractions.Models;

public class SpreadControlModel : BaseModel
{
    private bool _UseMaxSpread;

    public bool UseMaxSpread
    {
        get => _UseMaxSpread;

        set
        {
            // The equality guard keeps repeated assignments, such as those made by From, from
            // calling OnPropertyChanged for values that did not change.
            if (_UseMaxSpread != value)
            {
                _UseMaxSpread = value;

                OnPropertyChanged(nameof(UseMaxSpread));
            }
        }
    }

    private int _MaxSpreadPt;

    public int MaxSpreadPt
    {
        get => _MaxSpreadPt;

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
    /// The point value is shown only while its switch is on, and the two are tied by nothing else.
    /// MaxSpreadPt keeps its number when UseMaxSpread is turned off.
    /// </summary>
    public bool MaxSpreadPtVisibility() { return (UseMaxSpread); }

    private bool _UseMaxSpreadAv;

    public bool UseMaxSpreadAv
    {
        get => _UseMaxSpreadAv;

        set
        {
            if (_UseMaxSpreadAv != value)
            {
                _UseMaxSpreadAv = value;

                OnPropertyChanged(nameof(UseMaxSpreadAv));
            }
        }
    }

    private int _MaxSpreadAvPt;

    public int MaxSpreadAvPt
    {
        get => _MaxSpreadAvPt;

        set
        {
            if (_MaxSpreadAvPt != value)
            {
                _MaxSpreadAvPt = value;

                OnPropertyChanged(nameof(MaxSpreadAvPt));
            }
        }
    }

    public bool MaxSpreadAvPtVisibility() { return (UseMaxSpreadAv); }

    private bool _UseMinSpread;

    public bool UseMinSpread
    {
        get => _UseMinSpread;

        set
        {
            if (_UseMinSpread != value)
            {
                _UseMinSpread = value;

                OnPropertyChanged(nameof(UseMinSpread));
            }
        }
    }

    private int _MinSpreadPt;

    public int MinSpreadPt
    {
        get => _MinSpreadPt;

        set
        {
            if (_MinSpreadPt != value)
            {
                _MinSpreadPt = value;

                OnPropertyChanged(nameof(MinSpreadPt));
            }
        }
    }

    public bool MinSpreadPtVisibility() { return (UseMinSpread); }

    private bool _UseMinSpreadAv;

    public bool UseMinSpreadAv
    {
        get => _UseMinSpreadAv;

        set
        {
            if (_UseMinSpreadAv != value)
            {
                _UseMinSpreadAv = value;

                OnPropertyChanged(nameof(UseMinSpreadAv));
            }
        }
    }

    private int _MinSpreadAvPt;

    public int MinSpreadAvPt
    {
        get => _MinSpreadAvPt;

        set
        {
            if (_MinSpreadAvPt != value)
            {
                _MinSpreadAvPt = value;

                OnPropertyChanged(nameof(MinSpreadAvPt));
            }
        }
    }

    public bool MinSpreadAvPtVisibility() { return (UseMinSpreadAv); }

    /// <summary>
    /// Each value goes through its property setter, so only properties that differ from source
    /// raise a change notification. A switch is assigned before its point value, so a listener
    /// reacting to the switch still sees the old point value. A null source throws
    /// NullReferenceException on the first read.
    /// </summary>
    public void From(SpreadControlModel source)
    {
        UseMaxSpread = source.UseMaxSpread;

        MaxSpreadPt = source.MaxSpreadPt;

        UseMaxSpreadAv = source.UseMaxSpreadAv;

        MaxSpreadAvPt = source.MaxSpreadAvPt;

        UseMinSpread = source.UseMinSpread;

        MinSpreadPt = source.MinSpreadPt;

        UseMinSpreadAv = source.UseMinSpreadAv;

        MinSpreadAvPt = source.MinSpreadAvPt;
    }
}
