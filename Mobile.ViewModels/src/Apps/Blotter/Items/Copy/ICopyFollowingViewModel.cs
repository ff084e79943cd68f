/*
 * Blotter item for copy following that wraps an investment content view model, with a chart
 * visibility flag, a details caption and a details command.
 */
using System;
using Core.Binding.Core;

namespace Mobile.ViewModels.Apps.Blotter.Items.Copy
{
    public interface ICopyFollowingViewModel : IBlotterItemViewModel, IDisposable
    {
        string Title { get; }
        bool IsChartVisible { get; }
        ICopyInvestmentContentViewModel ContentViewModel { get; }
        string ShowDetailsText { get; }
        IMobileCommand ShowDetailsCommand { get; }
    }
}
