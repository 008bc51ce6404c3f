/*
 * Holds the settings SessionController reads when it is constructed: an initial balance in points,
 * an emergency-close flag, and whether and how far drawdown is limited. Setters notify through
 * this class's own INotifyPropertyChanged implementation, and only on change. From copies all four
 * settings.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public class SessionControllerModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Stored as an int here; SessionController keeps it as a double.
        /// </summary>
        public int InitialBalancePt
        {
            get
            {
                return _InitialBalancePt;
            }
            set
            {
                if (_InitialBalancePt != value)
                {
                    _InitialBalancePt = value;
                    OnPropertyChanged(nameof(InitialBalancePt));
                }
            }
        }

        public bool UseEmergencyClose
        {
            get
            {
                return _UseEmergencyClose;
            }
            set
            {
                if (_UseEmergencyClose != value)
                {
                    _UseEmergencyClose = value;
                    OnPropertyChanged(nameof(UseEmergencyClose));
                }
            }
        }

        public bool UseMaximumDrawdown
        {
            get
            {
                return _UseMaximumDrawdown;
            }
            set
            {
                if (_UseMaximumDrawdown != value)
                {
                    _UseMaximumDrawdown = value;
                    OnPropertyChanged(nameof(UseMaximumDrawdown));
                }
            }
        }

        /// <summary>
        /// A whole percent, default 10. SessionController uses it only when UseMaximumDrawdown is
        /// true and otherwise substitutes 100.
        /// </summary>
        [Display(Name = "MaximumDrawdown(%)")]
        public int MaximumDrawdownPercent
        {
            get
            {
                return _MaximumDrawdownPercent;
            }
            set
            {
                if (_MaximumDrawdownPercent != value)
                {
                    _MaximumDrawdownPercent = value;
                    OnPropertyChanged(nameof(MaximumDrawdownPercent));
                }
            }
        }

        /// <summary>
        /// Shown only when UseMaximumDrawdown is true.
        /// </summary>
        public bool MaximumDrawdownPercentVisibility() => UseMaximumDrawdown;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = "") => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        /// <summary>
        /// The cast throws InvalidCastException when the lambda body is not a member access.
        /// </summary>
        protected virtual void OnPropertyChanged<TProperty>(Expression<System.Func<TProperty>> projection)
        {
            var expression = (MemberExpression)projection.Body;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(expression.Member.Name));
        }

        /// <summary>
        /// Copies through the setters; a null source throws NullReferenceException.
        /// </summary>
        public void From(SessionControllerModel source)
        {
            InitialBalancePt = source.InitialBalancePt;
            UseEmergencyClose = source.UseEmergencyClose;
            UseMaximumDrawdown = source.UseMaximumDrawdown;
            MaximumDrawdownPercent = source.MaximumDrawdownPercent;
        }

        /// <summary>
        /// Defaults: a balance of 10000, emergency close and the drawdown limit on, and 10%, which
        /// gives SessionController a starting threshold of 9000.
        /// </summary>
        private int _InitialBalancePt = 10000;
        private bool _UseEmergencyClose = true;
        private bool _UseMaximumDrawdown = true;
        private int _MaximumDrawdownPercent = 10;
    }
}
