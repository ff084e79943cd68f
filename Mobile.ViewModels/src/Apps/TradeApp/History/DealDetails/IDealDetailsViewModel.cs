/*
 * Navigatable deal details page with a loading flag and eight card view models, one for each
 * create method on IDealDetailsCardViewModelsFactory. It also supplies a title and an analytic id,
 * raises property changes and can be disposed.
 */
using System;
using System.ComponentModel;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.DealDetails.Info;
using Mobile.ViewModels.DealDetails.Price;
using Mobile.ViewModels.DealDetails.ResultsAndFee;
using Mobile.ViewModels.DealDetails.Symbol;
using Mobile.ViewModels.DealDetails.Time;
using Mobile.ViewModels.DealDetails.Volume;
using JetBrains.Annotations;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Total;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails
{
    public interface IDealDetailsViewModel : INavigatableViewModel, INotifyPropertyChanged, ITitleProvider, IAnalyticIdProvider, IDisposable
	{
        /// <summary>
        /// None of the card properties is annotated NotNull, so consumers should allow for null.
        /// </summary>
        bool IsLoading { get; }

        IDealDetailsSymbolCardViewModel SymbolCardViewModel { get; }
        IDealDetailsVolumeCardViewModel VolumeCardViewModel { get; }
        IDealDetailsPriceCardViewModel PriceCardViewModel { get; }
        IDealDetailsInfoCardViewModel InfoCardViewModel { get; }
        IDealDetailsTimeCardViewModel TimeCardViewModel { get; }
        IDealDetailsResultsAndFeeCardViewModel ResultsAndFeeCardViewModel { get; }

        /// <summary>
        /// These two cards use types from the Apps History namespaces; the six above come from
        /// Mobile.ViewModels.DealDetails.
        /// </summary>
        IDealDetailsTotalCardViewModel TotalCardViewModel { get; }
        IDealDetailsClosingDealMapCardViewModel ClosingDealCardViewModel { get; }
	}
}
