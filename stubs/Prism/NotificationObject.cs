// Stand-in for Prism 4's Microsoft.Practices.Prism.ViewModel.NotificationObject (outside code that no
// registry serves): only the members the tree calls.
using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Microsoft.Practices.Prism.ViewModel
{
    /// <summary>Base for view models that announce property changes.</summary>
    public abstract class NotificationObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>Raises the change of the property the expression reads, e.g. () => Name.</summary>
        protected void RaisePropertyChanged<T>(Expression<Func<T>> propertyExpression)
        {
            var member = propertyExpression.Body as MemberExpression;
            if (member == null)
            {
                throw new ArgumentException("The expression must read a property or field.", nameof(propertyExpression));
            }
            RaisePropertyChanged(member.Member.Name);
        }
    }
}
