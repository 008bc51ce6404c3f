/*
 * Same shape as MomentumModel without a price mode: a period type, tick and millisecond periods
 * and a flag. It notifies through its own INotifyPropertyChanged implementation, and only when a
 * value changes.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using System.Linq.Expressions;

namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public class PriceChannelModel : INotifyPropertyChanged
    {
        public PriceChannelPeriodTypes PeriodType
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
        /// Shown for Ticks and Both, hidden only for Time.
        /// </summary>
        public bool PeriodInTicksVisibility() => PeriodType != PriceChannelPeriodTypes.Time;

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
        /// <summary>
        /// Shown for Time and Both, hidden only for Ticks, so with Both the two periods are visible
        /// at once.
        /// </summary>
        public bool PeriodMsVisibility() => PeriodType != PriceChannelPeriodTypes.Ticks;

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
        /// Copies the four settings through the setters; a null argument throws
        /// NullReferenceException.
        /// </summary>
        public void From(PriceChannelModel other)
        {
            PeriodType = other.PeriodType;
            PeriodInTicks = other.PeriodInTicks;
            PeriodMs = other.PeriodMs;
            WaitingToBeFilled = other.WaitingToBeFilled;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = "") => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        /// <summary>
        /// Raises the member name of a lambda body; a body that is not a member access makes the
        /// cast throw InvalidCastException.
        /// </summary>
        protected virtual void OnPropertyChanged<TProperty>(Expression<Func<TProperty>> projection)
        {
            var expression = (MemberExpression)projection.Body;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(expression.Member.Name));
        }

        private bool _WaitingToBeFilled;
        /// <summary>
        /// Defaults match MomentumModel: Both, 100 ticks and 30000 ms.
        /// </summary>
        private PriceChannelPeriodTypes _PeriodType = PriceChannelPeriodTypes.Both;
        private int _PeriodInTicks = 100;
        private int _PeriodMs = 30000;
    }
}
