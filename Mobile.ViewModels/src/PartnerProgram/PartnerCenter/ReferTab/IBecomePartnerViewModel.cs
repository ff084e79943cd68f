/*
 * A bindable, disposable offer to become a partner. It exposes visibility, whether an IB request
 * was sent, a description, and the request command.
 */
using System;
using System.ComponentModel;
using Core.Binding.Core;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab
{
    public interface IBecomePartnerViewModel: IDisposable, INotifyPropertyChanged
    {
        bool IsVisible { get; }

        bool IsIBRequestSent { get; }

        string Description { get; }

        IMobileCommand RequestCommand { get; }
    }
}
