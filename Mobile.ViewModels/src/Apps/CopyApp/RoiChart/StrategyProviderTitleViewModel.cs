/*
 * Shows a strategy provider's name and a demo or live flag. While Details is null both flags are
 * false; otherwise exactly one of them is true.
 */
using Core.Container.Attributes;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.ViewModels.Base;


namespace Mobile.ViewModels.Apps.CopyApp.RoiChart
{
    [Export(InstanceKind.Transient, "Copy", typeof(IStrategyProviderTitleViewModel))]
    public class StrategyProviderTitleViewModel : ViewModel, IStrategyProviderTitleViewModel
    {
        private readonly IStrategyProvider _strategyProvider;


        public StrategyProviderTitleViewModel(IStrategyProvider strategyProvider)
        {
            _strategyProvider = strategyProvider;
        }


        #region IStrategyProviderTitleViewModel Members

        /// <summary>
        /// Null Details counts as neither demo nor live, so the view can show no badge until
        /// details arrive.
        /// </summary>
        public bool IsDemo => _strategyProvider.Details != null && !_strategyProvider.Details.IsLive;

        public bool IsLive => _strategyProvider.Details != null && _strategyProvider.Details.IsLive;

        public string Title => _strategyProvider.Name;

        #endregion
    }
}
