/*
 * Abstract serializable base for data objects that report property changes to subscribers.
 * Subscribing and unsubscribing swap the handler list without locks, and subclasses raise the
 * event through OnPropertyChanged, which takes the caller's member name. Handlers are not
 * serialized, so a deserialized object starts with none, and each instance gets its own version
 * record on construction.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;

namespace BraveRex.Data
{
    [Serializable]
    public abstract class BaseData : INotifyPropertyChanged
    {
        protected const string m_IgnoreInHash = "IgnoreElementOnHashCalculation";

        /// <summary>
        /// Left out of serialization, so after deserialization it is null until someone subscribes
        /// again.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged = null;

        public static uint CurrentVersion { [MethodImpl(MethodImplOptions.NoInlining)] get { return 2; } }

        public ClassVersion<DataCell> _BaseDataVersion;

        /// <summary>True while a designer, not the running program, hosts the data.</summary>
        protected static bool IsInDesignMode
        {
            // Builds a fresh DependencyObject on every read just to query design mode.
            get { return DesignerProperties.GetIsInDesignMode(new System.Windows.DependencyObject()); }
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                // Retry loop: combine with the list read, then store only if the field still holds
                // that list; otherwise another thread changed it, and the loop retries with the
                // value CompareExchange returned.
                PropertyChangedEventHandler action = _propertyChanged;
                PropertyChangedEventHandler compareTo;
                bool hasResult;
                do
                {
                    compareTo = action;
                    PropertyChangedEventHandler eventToComplete = (PropertyChangedEventHandler)Delegate.Combine(compareTo, value);
                    action = Interlocked.CompareExchange(ref _propertyChanged, eventToComplete, compareTo);
                    hasResult = action != compareTo;
                }
                while (hasResult);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                PropertyChangedEventHandler action = _propertyChanged;
                PropertyChangedEventHandler compareTo;
                bool hasResult;
                do
                {
                    compareTo = action;
                    // Removing a handler that is not subscribed leaves the list unchanged, and the
                    // swap still succeeds.
                    PropertyChangedEventHandler eventToComplete = (PropertyChangedEventHandler)Delegate.Remove(compareTo, value);
                    action = Interlocked.CompareExchange(ref _propertyChanged, eventToComplete, compareTo);
                    hasResult = action != compareTo;
                }
                while (hasResult);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Reading into a local first means a concurrent last unsubscribe cannot null the field
            // between the check and the call.
            PropertyChangedEventHandler handler = this._propertyChanged;
            bool noHandler = handler == null;
            if (noHandler)
            {
                return;
            }
            handler(this, new PropertyChangedEventArgs(propertyName));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected BaseData()
        {
            this._BaseDataVersion = new ClassVersion<DataCell>();
        }
    }
}
