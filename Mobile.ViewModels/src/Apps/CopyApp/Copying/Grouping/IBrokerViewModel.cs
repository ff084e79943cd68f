/*
 * Top grouping level of the copying list: one broker whose expandable children are parent account
 * view models. It also carries names, a plant status title and an info tooltip command.
 */
using Core.Binding.Core;
using Mobile.ViewModels.Instrumentation.Collections;
using System;
using System.ComponentModel;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.Grouping
{
    public interface IBrokerViewModel : IExpandableGroup<IExpandableParentAccountViewModel>, INotifyPropertyChanged, IDisposable
    {
        string Name { get; }
        string BrokerName { get; }
        string PlantStatusTitle { get; }

        IMobileCommand InfoTooltipCommand { get; }
    }
}
