/*
 * Decides whether the account can afford a trade of a given size on a symbol by predicting free
 * margin after opening it. Expected equity is current equity minus the trade's spread cost,
 * converted into the deposit asset through the supplied exchanger. Expected total margin replaces
 * this symbol's current margin with its margin after adding the buy or sell margin from the
 * repository. Both values go into the margin calculation service, and the trade counts as
 * affordable when the resulting free margin is above zero.
 */
using Mobile.Domain.Promises;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Exchangers.Defer;
using Mobile.Domain.Trade;
using Mobile.Domain.Trade.Calculations;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading.Positions;
using System;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Controls.SizeControl
{
  [Export(typeof(IMarginEnoughService))]
  public sealed class MarginEnoughService : ReadyStatusWrapper, IMarginEnoughService
  {
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(MarginEnoughService));
    private readonly IAccountCalculatedInfoProvider _accountCalculatedInfoProvider;
    private readonly IExpectedMarginRepository _expectedMarginRepository;
    private readonly IMarginCalculationService _marginCalculationService;
    private readonly IMarginCalculationStrategyProvider _marginCalculationStrategyProvider;
    private readonly IMarginMonitor _marginMonitor;

    /// <summary>
    /// The repository is also handed to the ready-status base.
    /// </summary>
    public MarginEnoughService(IAccountCalculatedInfoProvider accountCalculatedInfoProvider,
                               IExpectedMarginRepository expectedMarginRepository,
                               IMarginMonitor marginMonitor,
                               IMarginCalculationService marginCalculationService,
                               IMarginCalculationStrategyProvider marginCalculationStrategyProvider) :
      base(expectedMarginRepository)
    {
      _accountCalculatedInfoProvider = accountCalculatedInfoProvider;
      _expectedMarginRepository = expectedMarginRepository;
      _marginMonitor = marginMonitor;
      _marginCalculationService = marginCalculationService;
      _marginCalculationStrategyProvider = marginCalculationStrategyProvider;
    }

    public async Task<bool> IsEnoughAsync(ISymbol symbolModel,
                                          Size size,
                                          IDeferExchanger deferExchanger,
                                          IPublicCancellationToken publicCancellationToken)
    {
      // With no free margin left, no size can pass, so no prediction is made.
      if(_accountCalculatedInfoProvider.FreeMargin <= 0m)
      {
        return false;
      }

      var expectedEquity = await GetExpectedEquityAsync(symbolModel, size, deferExchanger, publicCancellationToken);
      var expectedTotalMargin = await GetExpectedTotalMarginAsync(symbolModel, size);
      // A missing expected margin yields true, so a failed repository lookup does not block the
      // size.
      if(expectedTotalMargin == null)
      {
        return true;
      }

      // Free margin uses the predicted equity and the smaller of the buy and sell totals; a result
      // of exactly zero counts as not enough.
      var expectedFreeMargin = _marginCalculationService.CalculateFreeMargin(expectedEquity, expectedTotalMargin.Value);
      return expectedFreeMargin > 0;
    }

    private async Task<decimal> GetExpectedEquityAsync(ISymbol symbolModel,
                                                       Size size,
                                                       IDeferExchanger deferExchanger,
                                                       IPublicCancellationToken publicCancellationToken)
    {
      var bid = symbolModel.Bid;
      var ask = symbolModel.Ask;
      // Without both a bid and an ask value the spread cost is unknown, so current equity is used
      // unchanged.
      if(ask?.Value == null || bid?.Value == null)
      {
        return _accountCalculatedInfoProvider.Equity;
      }

      // Abs keeps the spread non-negative even if the quote is crossed, so for a positive size the
      // cost lowers equity.
      var spread = Math.Abs(ask.Value.Value - bid.Value.Value);
      var expectedLossInQuoteAsset = CalculateDeltaEquityInQuoteAsset(symbolModel, spread, size);
      var expectedLossInDepositAsset = await ExchangeToDepositAssetAsync(expectedLossInQuoteAsset,
                                                                         deferExchanger,
                                                                         publicCancellationToken);
      // A failed conversion, already logged, falls back to current equity rather than failing the
      // check.
      if(expectedLossInDepositAsset == null)
      {
        return _accountCalculatedInfoProvider.Equity;
      }

      return _accountCalculatedInfoProvider.Equity - expectedLossInDepositAsset.Value;
    }

    private static async Task<decimal?> ExchangeToDepositAssetAsync(decimal amount,
                                                                    IDeferExchanger deferExchanger,
                                                                    IPublicCancellationToken publicCancellationToken)
    {
      // Converts the amount into the deposit asset; a null result means conversion failed and is
      // passed on to the caller.
      var expectedLossInDepositAsset = await deferExchanger.ExchangeAsync(amount, publicCancellationToken);
      if(expectedLossInDepositAsset == null)
      {
        _logger.Warn("Failed to exchange to deposit");
      }

      return expectedLossInDepositAsset;
    }

    private static decimal CalculateDeltaEquityInQuoteAsset(
      ISymbol symbolModel,
      decimal spread,
      Size size)
    {
      // Stake sizes are per pip, so the spread is first turned into pips: stake 10, spread 0.0002
      // and pip size 0.0001 give 10 × 2 = 20. Other kinds multiply by volume: spread 0.0002 ×
      // 10000 units gives 2.
      return size.Kind == DomainSizeKind.Stake
               ? size.Stake * (spread / symbolModel.DigitsInfo.PipSize)
               : spread * size.Volume;
    }

    private async Task<decimal?> GetExpectedTotalMarginAsync(ISymbol symbolModel,
                                                             Size size)
    {
      var expectedMargins = await GetExpectedMarginsAsync(symbolModel, size);
      if(expectedMargins == null)
      {
        return null;
      }

      var currentBuyMargin = _marginMonitor.GetMargin(symbolModel.Name, TradeSide.Buy);
      var currentSellMargin = _marginMonitor.GetMargin(symbolModel.Name, TradeSide.Sell);
      // The strategy combines the per-side margins into one figure for this symbol; the current
      // total is the part of MarginUsed that this symbol already holds.
      var currentTotalMargin = _marginCalculationStrategyProvider.Strategy.Calculate(currentBuyMargin, currentSellMargin);

      var totalMarginBuy = _marginCalculationStrategyProvider.Strategy.Calculate(currentBuyMargin + expectedMargins.Value.BuyMargin, currentSellMargin);
      var totalMarginSell = _marginCalculationStrategyProvider.Strategy.Calculate(currentBuyMargin, currentSellMargin + expectedMargins.Value.SellMargin);

      // Swaps this symbol's current total for its new total in the account-wide figure. Example:
      // MarginUsed is 500, current buy is 100 and sell is 60, and the strategy takes the larger
      // side, so the current total is 100. Adding 50 buy gives 500 − 100 + 150 = 550. Adding 50
      // sell gives 500 − 100 + 110 = 510.
      var expectedTotalMarginBuy = _accountCalculatedInfoProvider.MarginUsed - currentTotalMargin + totalMarginBuy;
      var expectedTotalMarginSell = _accountCalculatedInfoProvider.MarginUsed - currentTotalMargin + totalMarginSell;

      // The cheaper direction is used, so the size passes if either a buy or a sell would fit; in
      // the example that is 510.
      var expectedTotalMargin = Math.Min(expectedTotalMarginBuy, expectedTotalMarginSell);
      return expectedTotalMargin;
    }

    private async Task<ExpectedMargin?> GetExpectedMarginsAsync(ISymbol symbolModel,
                                                                Size size)
    {
      var getExpectedMarginResult = await _expectedMarginRepository.GetExpectedMarginAsync(symbolModel, size);
      // An unsuccessful lookup becomes null, which makes IsEnoughAsync return true.
      return getExpectedMarginResult.Succeed ? getExpectedMarginResult.ExpectedMargin : default(ExpectedMargin?);
    }
  }
}
