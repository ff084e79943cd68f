/*
 * Base class for order cards. It stores the title passed by the derived card and builds the
 * account, environment, symbol and quantity texts from the order item. Each derived card supplies
 * its own MainMessageText.
 */
using Mobile.Domain.Account;
using Mobile.Domain.Analytic;
using Mobile.Domain.Blotter.Events.Trade;
using Mobile.Domain.CId.Account;
using Mobile.ViewModels.Apps.Blotter.ValueSources;

namespace Mobile.ViewModels.Apps.Blotter.Items.Trade
{
    /// <summary>
    /// What the filled and rejected order cards share: account, symbol and quantity texts.
    /// </summary>
    public abstract class OrderItemViewModelBase : BlotterItemViewModelBase
    {
        protected OrderItemViewModelBase(OrderBlotterItem item, string title, IBlotterTimeValueSourceFactory blotterTimeValueSourceFactory,
            IBlotterSizeFormatter blotterSizeFormatter, IAnalyticService analyticService)
            : base(item, blotterTimeValueSourceFactory, analyticService)
        {
            Title = title;
            // The null-conditional call leaves AccountText null when the item has no trader
            // account.
            AccountText = item.TraderAccount?.GetAccountText();
            EnvironmentType = item.TraderAccount.GetEnvironmentTypeOrDefault();
            SymbolName = item.SymbolName;
            // The size is formatted once here as a quantity string.
            QuantityValueText = blotterSizeFormatter.FormatAsQuantityString(item.Size);
        }

        public string Title { get; }
        public string AccountText { get; }
        public abstract string MainMessageText { get; }
        public EnvironmentType EnvironmentType { get; }
        public string SymbolName { get; }
        public string QuantityValueText { get; }
    }
}
