using System.ComponentModel;

namespace EC7.Common
{
    /// <summary>
    /// Klasa bazowa używana dla klas obsługiwanych przez widoki xaml - jest powiadamiającą klasą wzgledem propertisów i bazowym Settingsem
    /// </summary>
    public class NotifyObject : INotifyPropertyChanged
    {
        /// <summary>
        /// The field is null while there are no subscribers.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        public void NotifyPropertyChanged(string info)
        {
            // Without this check, raising the event with no subscribers would throw
            // NullReferenceException.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(info));
        }

        /// <summary>
        /// ustawienia dla funkcji walidujących dane wejściowe
        /// </summary>
        protected Settings S;


        /// <summary>
        /// The base does nothing, so an override does not need to call it.
        /// </summary>
        public virtual void SetDefaultValues()
        {
        }


    }
}
