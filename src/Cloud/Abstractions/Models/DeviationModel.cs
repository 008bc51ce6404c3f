/*
 * Holds the settings for a deviation calculation: a price mode plus a tick or time period. It is a
 * bindable object whose setters raise PropertyChanged only when the stored value actually changes.
 * The two Visibility methods derive from PeriodType which period field applies, and From copies
 * another instance through the setters so only differing values notify listeners.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public class DeviationModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Defaults to BidAskFromMid. The visibility methods here ignore PriceMode, so changing it
        /// never alters which fields are shown.
        /// </summary>
        private DeviationPriceModes _PriceMode = Braritro.Private7.Cloud.Abstractions.Models.DeviationPriceModes.BidAskFromMid;

        /// <summary>
        /// Starts as Both, so both period fields report themselves visible by default.
        /// </summary>
        private DeviationPeriodTypes _PeriodType = Braritro.Private7.Cloud.Abstractions.Models.DeviationPeriodTypes.Both;

        /// <summary>
        /// The default period is 100 ticks or 30000 ms (30 seconds).
        /// </summary>
        private int _PeriodInTicks = 100;

        private int _PeriodMs = 30000;

        private bool _WaitingToBeFilled = false;

        public DeviationPriceModes PriceMode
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
                    OnPropertyChanged("PriceMode");
                }
            }
        }

        public DeviationPeriodTypes PeriodType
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
            // Time gives false; Ticks and Both give true.
            return PeriodType != DeviationPeriodTypes.Time;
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
            // Ticks gives false; Time and Both give true.
            return PeriodType != DeviationPeriodTypes.Ticks;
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

        public void From(DeviationModel other)
        {
            // Copies in the order the fields are declared, and each setter notifies immediately,
            // so listeners can observe a mix of new and old values partway through; a null
            // argument throws at the first line.
            PriceMode = other.PriceMode;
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
            // A lambda whose body is not a member access, such as one calling a method, throws
            // InvalidCastException here.
            var member = (System.Linq.Expressions.MemberExpression)projection.Body;
            var handler = PropertyChanged;

            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(member.Member.Name));
            }
        }
    }
}
