/*
 * A toolbar item that marks or unmarks the current strategy provider as a favorite. Its Kind is a
 * calculated field read from the provider's IsFavorite flag. That field is refreshed when the flag
 * changes and after a toggle completes. The command can run only while the favorites service is
 * ready, and each readiness change re-raises CanExecuteChanged. Dispose removes both event
 * handlers and cancels the private token.
 */
using System.Threading.Tasks;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Instrumentation.Threading;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Extensions;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems
{
    [Export(InstanceKind.Instance, ContainerInstance.Copy, typeof(IStrategyProvidersAddToFavoritesToolbarItemViewModel))]
    public class StrategyProvidersAddToFavoritesToolbarItemViewModel : ViewModel, IStrategyProvidersAddToFavoritesToolbarItemViewModel
    {
        private readonly IPrivateCancellationToken _cancellationToken;
        private readonly IFavoriteStrategyProvidersService _favoriteStrategyProvidersService;
        private readonly IStrategyProviderContext _strategyProviderContext;
        private readonly ICalculatedField<TabToolbarItemKind> _tabToolbarItemKindField;

        public StrategyProvidersAddToFavoritesToolbarItemViewModel(
            IStrategyProviderContext strategyProviderContext,
            IFavoriteStrategyProvidersService favoriteStrategyProvidersService,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory)
        {
            _strategyProviderContext = strategyProviderContext;
            _favoriteStrategyProvidersService = favoriteStrategyProvidersService;
            // One token per instance: its public token is passed to each toggle request, and
            // Dispose cancels it.
            _cancellationToken = privateCancellationTokenFactory.Create();
            _tabToolbarItemKindField = CalculatedFields.CreateCalculatedField(
                this, nameof(Kind), GetToolbarItemKind);
            _strategyProviderContext.StrategyProvider.IsFavoriteChanged += _tabToolbarItemKindField.Refresh;
            // CanExecute mirrors the service's IsReady, and
            // OnFavoriteStrategyProvidersServiceReadyChanged tells the command to re-query it.
            Command = asyncMobileRelayCommandFactory.Create(ToggleFavorite, () => _favoriteStrategyProvidersService.IsReady);
            _favoriteStrategyProvidersService.IsReadyChanged += OnFavoriteStrategyProvidersServiceReadyChanged;
        }

        public TabToolbarItemKind Kind => _tabToolbarItemKindField.Value;
        public bool IsVisible => true;
        public IMobileCommand Command { get; }
        public string? Title => null;

        private void OnFavoriteStrategyProvidersServiceReadyChanged()
        {
            Command?.RaiseCanExecuteChanged();
        }

        private async Task ToggleFavorite()
        {
            // Readiness is checked again at execution time, so a toggle started after the service
            // stopped being ready does nothing.
            if (!_favoriteStrategyProvidersService.IsReady)
            {
                return;
            }

            // Cancellation is absorbed by HandleCancellation, so the token is checked after the
            // await to skip the refresh once Dispose has cancelled it.
            await _favoriteStrategyProvidersService.ToggleIsFavorite(
                    _strategyProviderContext.StrategyProvider, _cancellationToken.PublicToken)
                .HandleCancellation();
            if (_cancellationToken.IsCanceled)
            {
                return;
            }

            // The explicit refresh after a completed toggle is in addition to the refresh that
            // IsFavoriteChanged triggers whenever it is raised.
            _tabToolbarItemKindField.Refresh();
        }

        /// <summary>
        /// The kind shows the available action: a provider that is already a favorite yields
        /// UnmarkFavorite, and any other yields MarkFavorite.
        /// </summary>
        private TabToolbarItemKind GetToolbarItemKind()
        {
            return _strategyProviderContext.StrategyProvider.IsFavorite
                ? TabToolbarItemKind.UnmarkFavorite
                : TabToolbarItemKind.MarkFavorite;
        }

        public void Dispose()
        {
            _strategyProviderContext.StrategyProvider.IsFavoriteChanged -= _tabToolbarItemKindField.Refresh;
            _cancellationToken.Cancel();
            _favoriteStrategyProvidersService.IsReadyChanged -= OnFavoriteStrategyProvidersServiceReadyChanged;
            Command?.Dispose();
        }
    }
}
