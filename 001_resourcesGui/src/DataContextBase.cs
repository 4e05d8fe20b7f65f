using System.ComponentModel;

namespace resourcesGui
{
    /// <summary>
    /// Base of the view models: raises PropertyChanged for the names given.
    /// </summary>
    public class DataContextBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void FirePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected void FirePropertiesChanged(params string[] propertyNames)
        {
            foreach (string propertyName in propertyNames)
            {
                FirePropertyChanged(propertyName);
            }
        }
    }
}
