/*
 * A disposable, change-notifying rank entry with a name, a commission held as text and a selection
 * flag.
 */
using System;
using System.ComponentModel;

using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab
{
    public interface ITraderRankViewModel : IViewModel, INotifyPropertyChanged, IDisposable
    {
        bool IsSelected { get; }

        string Name { get; }

        string Commission { get; }
    }
}
