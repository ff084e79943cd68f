/*
 * Creates a new CloseScreenService on each call, each with its own target and closed flag, all
 * sharing the one injected navigation service.
 */
using Core.Container.Attributes;

namespace Mobile.ViewModels.Services.Navigation.CloseScreen
{
    [Export(typeof(ICloseScreenServiceFactory))]
    public sealed class CloseScreenServiceFactory : ICloseScreenServiceFactory
    {
        private readonly INavigationService _navigationService;

        public CloseScreenServiceFactory(INavigationService navigationService)
        {
            _navigationService = navigationService;
        }
        
        public ICloseScreenService Create()
        {
            return new CloseScreenService(_navigationService);
        }
    }
}
