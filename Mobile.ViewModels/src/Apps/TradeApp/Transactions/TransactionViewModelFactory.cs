/*
 * Builds transaction row view models, handing each one the formatter and value source factory this
 * factory was built with. Every Create call returns a new view model that the caller owns and must
 * dispose, because each row holds a disposable date view model.
 */
using Mobile.Domain.Trade;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.Transactions
{
    public sealed class TransactionViewModelFactory : ITransactionViewModelFactory
    {
        private readonly IMoneyFormatter _moneyFormatter;
        private readonly IThreadSafeValueSourceViewModelFactory _threadSafeValueSourceViewModelFactory;

        public TransactionViewModelFactory(IMoneyFormatter moneyFormatter,
            IThreadSafeValueSourceViewModelFactory threadSafeValueSourceViewModelFactory)
        {
            _moneyFormatter = moneyFormatter;
            _threadSafeValueSourceViewModelFactory = threadSafeValueSourceViewModelFactory;
        }

        public ITransactionViewModel Create(ITransaction parameter)
        {
            return new TransactionViewModel(parameter, _moneyFormatter, _threadSafeValueSourceViewModelFactory);
        }
    }
}
