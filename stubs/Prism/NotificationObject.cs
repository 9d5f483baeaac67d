// Stand-in for Prism 4's NotificationObject (Microsoft.Practices.Prism), which no package
// registry reachable here serves: only the members this program calls.
using System.ComponentModel;

namespace Microsoft.Practices.Prism.ViewModel
{
    /// <summary>
    /// Base class of the view models: raises PropertyChanged for a property name.
    /// </summary>
    public abstract class NotificationObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
