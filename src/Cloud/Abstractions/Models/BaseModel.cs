/*
 * Gives derived models one place to raise PropertyChanged, either by an explicit or
 * caller-supplied property name or by a member-access lambda. Both paths build a
 * PropertyChangedEventArgs carrying only that name and invoke any subscribers synchronously.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public class BaseModel :INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler? PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnPropertyChanged<TProperty>(System.Linq.Expressions.Expression<Func<TProperty>> projection)
        {
            // The body must be a MemberExpression such as () => Name; other lambda bodies throw
            // InvalidCastException.
            var member = (System.Linq.Expressions.MemberExpression)projection.Body;
            OnPropertyChangedExplicit(member.Member.Name);
        }

        private void OnPropertyChangedExplicit(string propertyName)
        {
            // A local copy of the delegate keeps the null check and the call consistent if
            // subscribers change concurrently.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
