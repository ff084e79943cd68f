/*
 * Presents one closed deal as a row in the trade history. It copies fixed values off the deal,
 * wraps the two times, the size and the symbol status in thread-safe value sources, and offers a
 * command that opens the deal's details page. The account id is captured at construction, and the
 * command is ignored once a different account is active. Dispose releases the command and the four
 * value sources, which this view model owns.
 */
using System;
using Core.Binding.Core;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Deals;
using Mobile.Domain.Symbols.SymbolStatus;
using Mobile.Domain.Symbols.SymbolStatus.Factories;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.ValueSources;
using Mobile.ViewModels.ValueSources.Threading;
using DealSide = Mobile.Domain.Traders.TradeSide;

namespace Mobile.ViewModels.Apps.TradeApp.History
{
  public class DealViewModel : ViewModel, IDealViewModel
  {
    private readonly INavigationService _navigationService;
    private readonly long _traderAccountId;
    private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

    public DealViewModel(IClosingLightDeal closingLightDeal,
                         ISymbolStatusValueSourceFactory symbolStatusValueSourceFactory,
                         IUserDateTimeFormattedValueSourceFactory userDateTimeFormattedValueSourceFactory,
                         IFormattedSizeValueSourceViewModelFactory formattedSizeValueSourceViewModelFactory,
                         INavigationCommandFactory navigationCommandFactory,
                         ITradingAccountInfoRepository tradingAccountInfoRepository,
                         INavigationService navigationService)
    {
      _tradingAccountInfoRepository = tradingAccountInfoRepository;
      _navigationService = navigationService;
      ClosingLightDeal = closingLightDeal;
      var symbol = ClosingLightDeal.Symbol;
      SymbolName = symbol.Name;
      // Shows the opposite of the closing deal's own trade side.
      Side = ClosingLightDeal.TradeSide.Invert();
      FormattedSize = formattedSizeValueSourceViewModelFactory.Create(symbol, ClosingLightDeal.ClosedSize);
      NetPL = ClosingLightDeal.NetProfit;
      // The opening time comes from the position, and the closing time comes from this deal's
      // execution.
      OpeningTime = userDateTimeFormattedValueSourceFactory.CreateViewModel(ClosingLightDeal.PositionOpenTime);
      ClosingTime = userDateTimeFormattedValueSourceFactory.CreateViewModel(ClosingLightDeal.ExecutionTimeUtc);
      DealId = ClosingLightDeal.Id;
      SymbolStatus = symbolStatusValueSourceFactory.CreateValueSource(symbol).ToThreadSafeViewModel();
      // Captured once so that ShowDealDetails can tell whether the account has changed since this
      // row was built.
      _traderAccountId = tradingAccountInfoRepository.TradingAccountInfo.Id;
      ShowDealDetailsCommand = navigationCommandFactory.Create(ShowDealDetails);
    }

    public IMobileCommand ShowDealDetailsCommand { get; }
    public string SymbolName { get; }
    public DealSide Side { get; }
    public decimal NetPL { get; }
    public long DealId { get; }
    public IThreadSafeValueSourceViewModel<string> OpeningTime { get; }
    public IThreadSafeValueSourceViewModel<string> ClosingTime { get; }
    public IThreadSafeValueSourceViewModel<ISymbolStatus> SymbolStatus { get; }
    public IThreadSafeValueSourceViewModel<string> FormattedSize { get; }

    public IClosingLightDeal ClosingLightDeal { get; }

    private void ShowDealDetails()
    {
      // Navigation happens only while the account repository is ready and still holds the account
      // this row was built for; in any other case the tap does nothing.
      if (_tradingAccountInfoRepository.IsReady && _tradingAccountInfoRepository.TradingAccountInfo.Id == _traderAccountId)
      {
        var parameters = new DealDetailsViewModelParameters {DealId = DealId};
        _navigationService.Push(typeof(DealDetailsViewModel), parameters);
      }
    }

    public void Dispose()
    {
      ((IDisposable)ShowDealDetailsCommand).Dispose();
      FormattedSize.Dispose();
      OpeningTime.Dispose();
      ClosingTime.Dispose();
      SymbolStatus.Dispose();
    }
  }
}
