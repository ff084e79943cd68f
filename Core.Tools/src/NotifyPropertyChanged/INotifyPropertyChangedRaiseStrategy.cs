/*
 * Declares how a PropertyChanged handler is raised, given the handler, the sender object and the
 * event arguments, so implementations decide how the raise is carried out.
 */
using System.ComponentModel;

namespace Core.Tools.NotifyPropertyChanged
{
    public interface INotifyPropertyChangedRaiseStrategy
    {
        void Raise(PropertyChangedEventHandler handler, INotifyPropertyChanged obj, PropertyChangedEventArgs args);
    }
}
