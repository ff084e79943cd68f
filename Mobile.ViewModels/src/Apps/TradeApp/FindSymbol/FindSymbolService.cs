/*
 * Opens the find-symbol screen and returns the user's choice as a task. A new tree view model is
 * given a TaskCompletionSource through its parameters and is pushed onto navigation. The returned
 * task finishes when that view model completes the source, and the result may be null.
 */
using System.Threading.Tasks;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Extensions;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Services.Navigation;
using Core.Tools.Cancellation;

namespace Mobile.ViewModels.Apps.TradeApp.FindSymbol
{
    [Export(typeof(IFindSymbolService))]
    public class FindSymbolService : IFindSymbolService
    {
        private readonly IFactory<IFindSymbolTreeViewModel> _findSymbolFactory;
        private readonly INavigationService _navigationService;

        public FindSymbolService(IFactory<IFindSymbolTreeViewModel> findSymbolFactory,
            INavigationService navigationService)
        {
            _findSymbolFactory = findSymbolFactory;
            _navigationService = navigationService;
        }

        public Task<ILightSymbol?> FindSymbolAsync()
        {
            var viewModel = _findSymbolFactory.Create();
            var tcs = new TaskCompletionSource<ILightSymbol?>();
            // InitializeAsync is not awaited, so the screen is pushed without waiting for
            // initialization to finish.
            viewModel.InitializeAsync(new FindSymbolTreeViewModelParameters { TaskCompletionSource = tcs });

            _navigationService.Push(viewModel);

            return tcs.Task.HandleCancellation();
        }
    }
}
