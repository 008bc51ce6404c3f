/*
 * Holds the settings for an averaging period as a bindable object whose setters raise
 * PropertyChanged only when the stored value actually changes. PeriodType selects which of the
 * tick period and the millisecond period is in use, and the two Visibility methods report that
 * choice so a form can show only the relevant field. From copies another instance through the
 * setters, so only differing values notify listeners.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public class AveragerModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Starts as Both, so both period fields report themselves visible until a single period
        /// type is chosen.
        /// </summary>
        private AveragerPeriodTypes _PeriodType = Braritro.Private7.Cloud.Abstractions.Models.AveragerPeriodTypes.Both;

        /// <summary>
        /// The default period is 100 ticks or 30000 ms (30 seconds).
        /// </summary>
        private int _PeriodInTicks = 100;

        private int _PeriodMs = 30000;

        private bool _WaitingToBeFilled = false;

        public AveragerPeriodTypes PeriodType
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
                    OnPropertyChanged("PeriodType");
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
                    OnPropertyChanged("PeriodInTicks");
                }
            }
        }

        public bool PeriodInTicksVisibility()
        {
            // Time gives false; Ticks and Both give true. Unlike the auto-shifter model, no enable
            // flag gates this result.
            return PeriodType != AveragerPeriodTypes.Time;
        }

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
                    OnPropertyChanged("PeriodMs");
                }
            }
        }

        public bool PeriodMsVisibility()
        {
            // Ticks hides the millisecond period, while Time or Both show it.
            return PeriodType != AveragerPeriodTypes.Ticks;
        }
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
                    OnPropertyChanged("WaitingToBeFilled");
                }
            }
        }

        public event PropertyChangedEventHandler? PropertyChanged;

        public void From(AveragerModel other)
        {
            // PeriodType is copied first, so listeners reacting to it still see the old period
            // values until the next lines run.
            PeriodType = other.PeriodType;
            PeriodInTicks = other.PeriodInTicks;
            PeriodMs = other.PeriodMs;
            WaitingToBeFilled = other.WaitingToBeFilled;
        }

        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }        

        protected virtual void OnPropertyChanged<TProperty>(System.Linq.Expressions.Expression<Func<TProperty>> projection)

        {
            // Only a lambda whose body is a member access, such as () => PeriodInTicks, passes
            // this cast; anything else throws InvalidCastException.
            var member = (System.Linq.Expressions.MemberExpression)projection.Body;
            var handler = PropertyChanged;

            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(member.Member.Name));
            }
        }
    }
}
