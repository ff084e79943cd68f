/*
 * Asks the factory for a close-screen service and initializes it with the view model before
 * returning it, so callers of this method get a service that is already initialized.
 */
using JetBrains.Annotations;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Navigation.CloseScreen;

namespace Mobile.ViewModels.Services.Navigation
{
    public static class CloseScreenServiceContainerBuilderExtensions
    {
        [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
        public static ICloseScreenService CreateAndInitializeCloseScreenService(this ICloseScreenServiceFactory closeScreenServiceFactory,
            INavigatableViewModel navigatableViewModel)
        {
            var service = closeScreenServiceFactory.Create();
            service.Initialize(navigatableViewModel);
            return service;
        }
    }
}
