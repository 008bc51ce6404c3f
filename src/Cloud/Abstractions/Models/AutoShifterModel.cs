/*
 * Holds the settings for automatic and manual price shifting as a bindable object that raises
 * PropertyChanged only when a setter receives a value different from the stored one. The methods
 * ending in Visibility are not stored state: each one computes, from UseAutoShift and PeriodType,
 * whether its matching field is relevant. With auto shift off, none of those fields is relevant.
 * PeriodType then decides which of the tick period and the millisecond period applies. From copies
 * another instance field by field through the public setters, so listeners are notified once for
 * each value that actually differs.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public class AutoShifterModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Starts as Both, which is neither Time nor Ticks, so once UseAutoShift is on both
        /// PeriodInTicksVisibility and PeriodMsVisibility return true.
        /// </summary>
        private AutoShifterPeriodTypes _PeriodType = Braritro.Private7.Cloud.Abstractions.Models.AutoShifterPeriodTypes.Both;

        private AutoShifterPriceModes _PriceMode = Braritro.Private7.Cloud.Abstractions.Models.AutoShifterPriceModes.Median;

        private int _PeriodInTicks = 100;

        /// <summary>
        /// The default of 30000 ms is 30 seconds.
        /// </summary>
        private int _PeriodMs = 30000;

        /// <summary>
        /// Both manual shifts start at zero, so a fresh model applies no manual offset until one is
        /// set.
        /// </summary>
        private double _ManualShiftBidPt = 0;

		private double _ManualShiftAskPt = 0;

        private bool _UseAutoShift = false;

        private bool _WaitingToBeFilled = false;

        [Display(Name = "Manual Shift Bid(pt)")]
        [DisplayFormat(DataFormatString = "#.##")]
        public double ManualShiftBidPt
        {
            get
            {
                return _ManualShiftBidPt;
            }

            set
            {
                // Doubles are compared with !=, so assigning the current value raises nothing,
                // while assigning NaN raises the event every time because NaN never equals itself.
                if (_ManualShiftBidPt != value)
                {
                    _ManualShiftBidPt = value;
                    OnPropertyChanged("ManualShiftBidPt");
                }
            }
        }

        [Display(Name = "Manual Shift Ask(pt)")]
        [DisplayFormat(DataFormatString = "#.##")]
        public double ManualShiftAskPt
        {
            get
            {
                return _ManualShiftAskPt;
            }

            set
            {
                if (_ManualShiftAskPt != value)
                {
                    _ManualShiftAskPt = value;
                    OnPropertyChanged("ManualShiftAskPt");
                }
            }
        }

        [Display(Name = "Use Auto Shift")]
        public bool UseAutoShift
        {
            get
            {
                return _UseAutoShift;
            }

            set
            {
                if (_UseAutoShift != value)
                {
                    _UseAutoShift = value;
                    OnPropertyChanged("UseAutoShift");
                }
            }
        }

        public AutoShifterPeriodTypes PeriodType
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

        /// <summary>
        /// Depends only on UseAutoShift; a listener re-evaluating visibility has to react to the
        /// UseAutoShift notification, because PeriodType's own event does not change this result.
        /// </summary>
        public bool PeriodTypeVisibility()
        {
            return UseAutoShift;
        }

        public AutoShifterPriceModes PriceMode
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

        public bool PriceModeVisibility()
        {
            return UseAutoShift;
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
            // With UseAutoShift true, PeriodType Time gives false, while Ticks or Both give true;
            // with UseAutoShift false the result is always false.
            return UseAutoShift && PeriodType != AutoShifterPeriodTypes.Time;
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
            // Mirrors PeriodInTicksVisibility: Ticks hides the millisecond period, and Time or
            // Both show it while auto shift is on.
            return UseAutoShift && PeriodType != AutoShifterPeriodTypes.Ticks;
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

        public bool WaitingToBeFilledVisibility()
        {
            return UseAutoShift;
        }

        /// <summary>
        /// Stays null until something subscribes, which is why both raise helpers check for null
        /// before invoking.
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;

        public void From(AutoShifterModel other)
        {
            // Each assignment fires its own event as soon as it runs, so a listener triggered here
            // sees the new UseAutoShift alongside the old PeriodType and the other not-yet-copied
            // fields; a null argument throws before anything is copied.
            UseAutoShift = other.UseAutoShift;
            PeriodType = other.PeriodType;
            PriceMode = other.PriceMode;
            PeriodInTicks = other.PeriodInTicks;
            PeriodMs = other.PeriodMs;
            WaitingToBeFilled = other.WaitingToBeFilled;
            ManualShiftAskPt = other.ManualShiftAskPt;
            ManualShiftBidPt = other.ManualShiftBidPt;
        }

        /// <summary>
        /// The setters pass their names as string literals, so renaming a property means updating
        /// its literal too, or listeners will receive the old name.
        /// </summary>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnPropertyChanged<TProperty>(System.Linq.Expressions.Expression<Func<TProperty>> projection)
        {
            // The cast requires the lambda body to be a plain member access such as () =>
            // PeriodMs; any other body throws InvalidCastException.
            var member = (System.Linq.Expressions.MemberExpression)projection.Body;
            // Copies the delegate to a local so a subscriber removed on another thread between the
            // check and the call cannot cause a null invocation.
            var handler = PropertyChanged;

            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(member.Member.Name));
            }
        }
    }
}
