/*
 * Base class of view models that implements INotifyPropertyChanged. A property setter passes its
 * backing field to SetPropertyValue, which stores the value and raises PropertyChanged under the
 * caller's member name only when the value differs under the type's default equality.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Com.Torsatra.ServiceManager.UIComponents.WPF
{
    /// <summary>
    /// Base of the view models: raises PropertyChanged when a property really changes.
    /// </summary>
    public abstract class BaseViewModel : INotifyPropertyChanged
    {
        private bool isReadOnly;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsReadOnly
        {
            get { return isReadOnly; }
            set { SetPropertyValue(ref isReadOnly, value); }
        }

        protected bool SetPropertyValue<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // An equal value returns false and raises nothing; for example, setting IsReadOnly to
            // true twice raises a single event.
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }

            field = value;
            RaisePropertyChanged(propertyName);
            return true;
        }

        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected void OnPropertyChanged(string propertyName)
        {
            RaisePropertyChanged(propertyName);
        }
    }
}
