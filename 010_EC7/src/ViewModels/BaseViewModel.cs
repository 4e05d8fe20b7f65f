/*
 * Base for view models that raise INotifyPropertyChanged notifications through OnPropertyChanged.
 */
using System.ComponentModel;

namespace EC7.ViewModels
{
    public class BaseViewModel : INotifyPropertyChanged
    {

        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(string propertyName)
        {
            // Without subscribers the event is null, so this check skips raising it.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public BaseViewModel()
        { }

    }
}
