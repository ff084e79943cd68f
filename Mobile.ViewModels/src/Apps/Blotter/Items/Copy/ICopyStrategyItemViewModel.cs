/*
 * Blotter item for a copy strategy that wraps its content view model, with a details caption and a
 * details navigation command.
 */
using System;
using Mobile.ViewModels.Commands.Navigation;

namespace Mobile.ViewModels.Apps.Blotter.Items.Copy
{
    public interface ICopyStrategyItemViewModel : IBlotterItemViewModel, IDisposable
    {
        string Title { get; }
        ICopyStrategyContentViewModel ContentViewModel { get; }
        string ShowDetailsText { get; }
        INavigationCommand ShowDetailsCommand { get; }
    }
}
