/*
 * Caches the predefined size items for the current symbol and marks each item disabled when the
 * account lacks the margin to trade it. The item array is built lazily in CalculateValue and
 * dropped on any symbol update or change. The margin check runs over the cached items whenever
 * items are built, the margin service becomes ready or the account's calculated info updates. The
 * value is invalidated only if some item's flag actually flipped. Dispose cancels pending checks
 * and removes all four subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Binding.Lifetime;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Context;
using Mobile.Domain.Exchangers;
using Mobile.Domain.Symbols.Exchangers.Defer;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Controls.SizeControl.StakeControl;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Controls.SizeControl.PredefinedSizes
{
    public sealed class PredefinedSizesSource : ValueSourcePerDependency<IEnumerable<SizeControlItem>>, IPredefinedSizesSource
    {
        private readonly IAccountCalculatedInfoProvider _accountCalculatedInfoProvider;
        private readonly IDepositDeferExchangerFactory _depositDeferExchangerFactory;
        private readonly IMarginEnoughService _marginEnoughService;
        private readonly IPredefinedSizesFactory _predefinedSizesFactory;
        private readonly IPrivateCancellationToken _privateCancellationToken;
        private readonly ISymbolContext _symbolContext;
        /// <summary>
        /// Null until first built and again after Reset; the margin check mutates these same
        /// instances.
        /// </summary>
        private SizeControlItem[] _sizeControlItems;

        public PredefinedSizesSource(ISymbolContext symbolContext,
            IPredefinedSizesFactory predefinedSizesFactory,
            IMarginEnoughService marginEnoughService,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IDepositDeferExchangerFactory depositDeferExchangerFactory,
            IAccountCalculatedInfoProvider accountCalculatedInfoProvider) : base(ThreadKind.Current)
        {
            _symbolContext = symbolContext;
            _predefinedSizesFactory = predefinedSizesFactory;
            _marginEnoughService = marginEnoughService;
            _accountCalculatedInfoProvider = accountCalculatedInfoProvider;
            _depositDeferExchangerFactory = depositDeferExchangerFactory;
            _privateCancellationToken = privateCancellationTokenFactory.Create();

            // Both a value change and an update of the current symbol throw away the cached items,
            // since the list depends on the symbol's constraints.
            _symbolContext.Updated += Reset;
            _symbolContext.ValueChanged += Reset;

            // Either event re-runs the margin check over the cached items; a call that arrives
            // before any items exist returns at once.
            _marginEnoughService.Ready += TryCalculateSizeControlItemsIsDisabledPropertyAsync;
            _accountCalculatedInfoProvider.Updated += TryCalculateSizeControlItemsIsDisabledPropertyAsync;
        }

        protected override IEnumerable<SizeControlItem> CalculateValue()
        {
            if (_sizeControlItems != null)
            {
                return _sizeControlItems;
            }

            _sizeControlItems = _predefinedSizesFactory.Create(_symbolContext.Value).ToArray();

            // Started without awaiting: the items are returned with their current flags, and a
            // later Invalidate publishes any changes.
            TryCalculateSizeControlItemsIsDisabledPropertyAsync();

            return _sizeControlItems;
        }

        private void Reset()
        {
            _sizeControlItems = null;
            Invalidate();
        }

        private async void TryCalculateSizeControlItemsIsDisabledPropertyAsync()
        {
            if (_sizeControlItems == null)
            {
                return;
            }

            // Not ready yet: the Ready event will start the check again.
            if (_marginEnoughService.IsReady == false)
            {
                return;
            }

            try
            {
                // One exchanger to the deposit asset serves all items and is disposed only after
                // every check has finished.
                using (var deferExchanger = _depositDeferExchangerFactory.CreateExchangerToDepositAssetFrom(_symbolContext.Value.QuoteAsset))
                {
                    var sizeSourceUpdateTasks =
                        _sizeControlItems.Select(i => CreateSizeControlUpdateTask(i, deferExchanger)).ToArray();

                    var hasUpdatedItems = await Task.WhenAll(sizeSourceUpdateTasks);
                    // Example: with three items where only the largest fails the margin check,
                    // that item's flag flips to true, one result is true, and the value is
                    // invalidated once.
                    if (hasUpdatedItems.Any(hasUpdatedItem => hasUpdatedItem))
                    {
                        Invalidate();
                    }
                }
            }
            catch (OperationCanceledException)
            {
                // ignore
            }
        }

        private async Task<bool> CreateSizeControlUpdateTask(SizeControlItem controlItem, IDeferExchanger deferExchanger)
        {
            var isUnableToTrade = !await _marginEnoughService.IsEnoughAsync(_symbolContext.Value, controlItem.Size,
                deferExchanger, _privateCancellationToken.PublicToken);
            // True only when the flag flips, so repeated checks with the same outcome cause no
            // invalidation.
            var isUpdated = controlItem.IsDisabled != isUnableToTrade;
            controlItem.SetIsDisabled(isUnableToTrade);

            return isUpdated;
        }

        public override void Dispose()
        {
            // Cancelled first, so pending margin checks receive a cancelled token; an
            // OperationCanceledException from them is swallowed in the update method.
            _privateCancellationToken.Cancel();

            _symbolContext.Updated -= Reset;
            _symbolContext.ValueChanged -= Reset;

            _marginEnoughService.Ready -= TryCalculateSizeControlItemsIsDisabledPropertyAsync;
            _accountCalculatedInfoProvider.Updated -= TryCalculateSizeControlItemsIsDisabledPropertyAsync;
            base.Dispose();
        }
    }
}
