/*
 * Holds momentum settings (price mode, period type, period lengths in ticks and in milliseconds,
 * and a flag) and implements INotifyPropertyChanged itself rather than through BaseModel. Setters
 * notify only when the value changes and pass the name with nameof. The period type decides which
 * period fields are shown: Ticks shows only the tick count, Time only the milliseconds, and Both
 * shows both.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using System.Linq.Expressions;

namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public class MomentumModel : INotifyPropertyChanged
    {
        public MomentumPriceModes PriceMode
        {
            get
            {
                return _PriceMode;
            }
            set
            {
                if (_PriceMode != value)
                {
                    _PriceMode = value;
                    OnPropertyChanged(nameof(PriceMode));
                }
            }
        }

        public MomentumPeriodTypes PeriodType
        {
            get
            {
                return _PeriodType;
            }
            set
            {
                if (_PeriodType != value)
                {
                    _PeriodType = value;
                    OnPropertyChanged(nameof(PeriodType));
                }
            }
        }

        /// <summary>
        /// Display name sets the label "Period(ticks)"; the default is 100 ticks.
        /// </summary>
        [Display(Name = "Period(ticks)")]
        public int PeriodInTicks
        {
            get
            {
                return _PeriodInTicks;
            }
            set
            {
                if (_PeriodInTicks != value)
                {
                    _PeriodInTicks = value;
                    OnPropertyChanged(nameof(PeriodInTicks));
                }
            }
        }

        /// <summary>
        /// Hidden only for Time, so the default Both shows it.
        /// </summary>
        public bool PeriodInTicksVisibility() => PeriodType != MomentumPeriodTypes.Time;

        [Display(Name = "Period(ms)")]
        public int PeriodMs
        {
            get
            {
                return _PeriodMs;
            }
            set
            {
                if (_PeriodMs != value)
                {
                    _PeriodMs = value;
                    OnPropertyChanged(nameof(PeriodMs));
                }
            }
        }

        public bool PeriodMsVisibility() => PeriodType != MomentumPeriodTypes.Ticks;

        public bool WaitingToBeFilled
        {
            get
            {
                return _WaitingToBeFilled;
            }
            set
            {
                if (_WaitingToBeFilled != value)
                {
                    _WaitingToBeFilled = value;
                    OnPropertyChanged(nameof(WaitingToBeFilled));
                }
            }
        }

        /// <summary>
        /// Copies all five settings through the setters; a null argument throws
        /// NullReferenceException.
        /// </summary>
        public void From(MomentumModel other)
        {
            PriceMode = other.PriceMode;
            PeriodType = other.PeriodType;
            PeriodInTicks = other.PeriodInTicks;
            PeriodMs = other.PeriodMs;
            WaitingToBeFilled = other.WaitingToBeFilled;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling member's name when no argument is given, but the
        /// setters here always pass one explicitly.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = "") => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        /// <summary>
        /// Takes a lambda such as () =&gt; PeriodMs and raises its member name. A body that is not
        /// a plain member access makes the cast throw InvalidCastException.
        /// </summary>
        protected virtual void OnPropertyChanged<TProperty>(Expression<Func<TProperty>> projection)
        {
            var expression = (MemberExpression)projection.Body;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(expression.Member.Name));
        }

        private MomentumPriceModes _PriceMode;
        private bool _WaitingToBeFilled;
        /// <summary>
        /// Defaults: period type Both, 100 ticks and 30000 ms, that is, 30 seconds.
        /// </summary>
        private MomentumPeriodTypes _PeriodType = MomentumPeriodTypes.Both;
        private int _PeriodInTicks = 100;
        private int _PeriodMs = 30000;
    }
}
