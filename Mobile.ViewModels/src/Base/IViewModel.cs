using System.ComponentModel;

namespace Mobile.ViewModels.Base
{
    /// <summary>
    /// Contract for viewmodels. Viewmodel is a central abstraction of the business logic and data for the application
    /// </summary>
    public interface IViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Raises event, that indicates change of viewmodel represented abstraction
        /// </summary>
        /// <param name="propertyName">Name of changed viewmodel property</param>
        void RaisePropertyChanged(string propertyName);
    }
}
