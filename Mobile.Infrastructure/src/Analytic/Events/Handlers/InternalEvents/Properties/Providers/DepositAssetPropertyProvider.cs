/*
 * Adds an "asset" property naming the current deposit asset, using "unknown" while the deposit
 * asset provider is not ready.
 */
using Core.Container.Attributes;
using Mobile.Domain.Assets.DepositAsset;

namespace Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers
{
    [Export(InstanceKind.SingleInstancePerProcess, typeof(IDepositAssetPropertyProvider))]
    public class DepositAssetPropertyProvider : IDepositAssetPropertyProvider
    {
        private readonly IDepositAssetProvider _depositAssetProvider;

        public DepositAssetPropertyProvider(IDepositAssetProvider depositAssetProvider)
        {
            _depositAssetProvider = depositAssetProvider;
        }

        public void AddPropertiesTo(IInternalAnalyticEvent internalAnalyticEvent)
        {
            internalAnalyticEvent.AddProperty("asset", DepositAssetDisplayName());
        }

        private string DepositAssetDisplayName()
        {
            // DepositAsset is read only after IsReady is true. Once ready, its DisplayName is
            // passed on as is, since AddProperty substitutes nothing for null.
            if (!_depositAssetProvider.IsReady)
            {
                return "unknown";
            }

            return _depositAssetProvider.DepositAsset.DisplayName;
        }
    }
}
