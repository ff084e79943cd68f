/*
 * Shows the entry and closing prices of a copy deal, formatted with the symbol's digits. Every
 * other price field of the shared price card contract is fixed as empty or hidden.
 */
using System;
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Tools.Cancellation;
using Mobile.Domain.Copy.StrategyProviders.History;
using Mobile.Domain.Extensions;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.DealDetails.Price;

namespace Mobile.ViewModels.Apps.CopyApp.DealsHistory.DealDetails.Cards.Price;

public sealed class CopyDealDetailsPriceCardViewModel : ViewModel, IDealDetailsPriceCardViewModel
{
    public CopyDealDetailsPriceCardViewModel(
        ICopyDeal deal,
        IMobileRelayCommandFactory mobileRelayCommandFactory)
    {
        // Both prices depend on ClosePositionDetail. Without it, EntryPrice falls back through ??
        // and ClosingPrice through the ternary to a dash, even though ExecutionPrice sits on the
        // deal itself.
        EntryPrice = deal.ClosePositionDetail?.EntryPrice.ToQuote(deal.Symbol.DigitsInfo).GetFormattedPrice() ?? "–";
        ClosingPrice = deal.ClosePositionDetail is null ? "–" : deal.ExecutionPrice.ToQuote(deal.Symbol.DigitsInfo).GetFormattedPrice();
        // The command has an empty action and a can-execute that always returns false, so tapping
        // the entry price never does anything.
        EntryPriceClickCommand = mobileRelayCommandFactory.Create(() => { }, () => false, true);
    }

    public string EntryPrice { get; }

    public string EntryPriceSource => string.Empty;

    public string OppositeEntryPrice => string.Empty;

    public string OpeningPrice => string.Empty;

    public string ClosingPrice { get; }

    public string ClosingPriceSource => string.Empty;

    public string OppositeClosingPrice => string.Empty;

    public string SpotPrice => string.Empty;

    public bool IsSpotPriceVisible => false;

    public bool IsOpeningPriceVisible => false;

    public bool IsClosingPriceVisible => true;

    public bool IsEntryPriceVisible => true;

    public IMobileCommand EntryPriceClickCommand { get; }

    public Task Initialize(IPublicCancellationToken token)
    {
        return Task.CompletedTask;
    }

    /// <summary>
    /// The cast assumes the factory's command implements IDisposable, and it throws
    /// InvalidCastException otherwise.
    /// </summary>
    public void Dispose()
    {
        ((IDisposable)EntryPriceClickCommand).Dispose();
    }
}
