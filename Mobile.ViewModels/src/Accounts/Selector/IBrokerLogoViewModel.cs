/*
 * Broker logo for an account, made of an image wrapper, the broker title's first letter with an
 * ARGB colour, and a visibility flag; bindable and disposable.
 */
namespace Mobile.ViewModels.Accounts.Selector
{
    using System;
    using System.ComponentModel;
    using Core.Tools.System;
    using Domain.Broker;

    public interface IBrokerLogoViewModel : INotifyPropertyChanged, IDisposable
    {
        IBrokerLogo PlatformImageWrapper { get; }
        string FirstLetterOfBrokerTitle { get; }
        Argb Argb { get; }
        bool IsVisible { get; }
    }
}
