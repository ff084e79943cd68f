/*
 * Keeps the lists of deposit currencies offered when creating demo and live accounts, filled from
 * two GUI settings sections by RefreshCurrencies. When crypto in the watchlist is allowed, the
 * configured names are copied as they are. Otherwise each name is looked up in the asset
 * repository, unknown names and crypto assets are dropped, and the asset names of the rest are
 * kept. The lists start empty and keep their last contents whenever a refresh returns early.
 * Readiness comes from the base wrapper, which is given the asset repository.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.GuiSettings.Model;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Extensions;
using Mobile.Domain.GuiSettings;
using Mobile.Domain.Promises;
using Mobile.Domain.Repositories.Assets;
using Mobile.Domain.Symbols;

namespace Mobile.Domain.Account
{
    [Export(typeof(ICreateAccountAllowedCurrenciesRepository), InstanceKind.SingleForAll)]
    public class CreateAccountAllowedCurrenciesRepository : ReadyStatusWrapper, ICreateAccountAllowedCurrenciesRepository
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(CreateAccountAllowedCurrenciesRepository));
        private readonly IAssetRepository _assetRepository;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICreateAccountGuiSettings<DemoDepositCurrenciesSettingsSection> _demoDepositCurrenciesSettings;
        private readonly ICreateAccountGuiSettings<LiveDepositCurrenciesSettingsSection> _liveDepositCurrenciesSettings;

        /// <summary>
        /// Both lists start empty, so readers see an empty list, not null, before the first refresh
        /// that succeeds.
        /// </summary>
        public List<string> DemoAllowedDepositCurrencies { get; private set; } = new List<string>();
        public List<string> LiveAllowedDepositCurrencies { get; private set; } = new List<string>();

        public CreateAccountAllowedCurrenciesRepository(ICreateAccountGuiSettings<LiveDepositCurrenciesSettingsSection> liveDepositCurrenciesSettings,
            ICreateAccountGuiSettings<DemoDepositCurrenciesSettingsSection> demoDepositCurrenciesSettings,
            IBuildConfiguration buildConfiguration,
            IAssetRepository assetRepository) : base(assetRepository)
        {
            _liveDepositCurrenciesSettings = liveDepositCurrenciesSettings;
            _demoDepositCurrenciesSettings = demoDepositCurrenciesSettings;
            _buildConfiguration = buildConfiguration;
            _assetRepository = assetRepository;
        }

        /// <summary>
        /// Does nothing unless both settings sections are ready, so an early call leaves the
        /// previous lists untouched.
        /// </summary>
        public async Task RefreshCurrencies()
        {
            if (!_demoDepositCurrenciesSettings.IsReady || !_liveDepositCurrenciesSettings.IsReady)
            {
                return;
            }

            // Fast path: the configured names are taken without lookup. Each list is replaced with
            // a new instance only when its section supplies a non-null list.
            if (!_buildConfiguration.IsCryptoInWatchlistDisabled)
            {
                if (_demoDepositCurrenciesSettings.Section.AllowedDepositCurrencies != null)
                {
                    DemoAllowedDepositCurrencies = _demoDepositCurrenciesSettings.Section.AllowedDepositCurrencies.ToList();
                }

                if (!_liveDepositCurrenciesSettings.IsReady)
                {
                    _logger.Error("LiveDepositCurrenciesSettings is not ready, why are we here? Crypto in watchlist is Enabled. CTXM-13692");
                }

                if (_liveDepositCurrenciesSettings.Section.AllowedDepositCurrencies != null)
                {
                    LiveAllowedDepositCurrencies = _liveDepositCurrenciesSettings.Section.AllowedDepositCurrencies.ToList();
                }

                return;
            }

            // The lookups below need the asset repository loaded, so this waits for it first.
            await _assetRepository.ReadyAsync();

            if (_demoDepositCurrenciesSettings.Section.AllowedDepositCurrencies != null)
            {
                var allAssets = new ConcurrentBag<IAsset>();
                // All names are looked up concurrently, and a ConcurrentBag collects the results
                // because the continuations may run in parallel. The bag does not keep order, so
                // the final list need not follow the settings order.
                await Task.WhenAll(_demoDepositCurrenciesSettings.Section.AllowedDepositCurrencies.Select(async (currency) =>
                {
                    var promiseResult = await _assetRepository.GetAssetByNameAsync(currency);
                    if (promiseResult.Asset != null)
                    {
                        // Names that resolve to no asset, and names that resolve to a crypto
                        // asset, are both left out of the bag.
                        if (_buildConfiguration.IsCryptoInWatchlistDisabled && promiseResult.Asset.AssetType == Symbols.AssetType.Crypto)
                        {
                            return;
                        }

                        allAssets.Add(promiseResult.Asset);
                    }
                }));
                // Here the existing list instance is cleared and refilled instead of replaced. For
                // example, settings [EUR, BTC, XYZ], where EUR resolves, BTC is crypto and XYZ is
                // unknown, yield [EUR].
                DemoAllowedDepositCurrencies.Clear();
                DemoAllowedDepositCurrencies.AddRange(allAssets.Select(x => x.Name));
            }

            if (!_liveDepositCurrenciesSettings.IsReady)
            {
                _logger.Error("LiveDepositCurrenciesSettings is not ready, why are we here? Crypto in watchlist is Disabled. CTXM-13692");
            }

            // Live currencies go through the same lookup and filtering as the demo ones, into
            // their own bag.
            if (_liveDepositCurrenciesSettings.Section.AllowedDepositCurrencies != null)
            {
                var allAssets = new ConcurrentBag<IAsset>();
                await Task.WhenAll(_liveDepositCurrenciesSettings.Section.AllowedDepositCurrencies.Select(async (currency) =>
                {
                    var promiseResult = await _assetRepository.GetAssetByNameAsync(currency);
                    if (promiseResult.Asset != null)
                    {
                        if (_buildConfiguration.IsCryptoInWatchlistDisabled && promiseResult.Asset.AssetType == Symbols.AssetType.Crypto)
                        {
                            return;
                        }

                        allAssets.Add(promiseResult.Asset);
                    }
                }));
                LiveAllowedDepositCurrencies.Clear();
                LiveAllowedDepositCurrencies.AddRange(allAssets.Select(x => x.Name));
            }
        }
    }
}
