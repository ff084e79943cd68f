/*
 * Navigatable product picker that receives SponsorProductsViewModelParameter and lists products in
 * a UI-thread collection with no null items.
 */
using JetBrains.Annotations;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.Invite.InviteLink
{
    public interface 
        ISponsorProductsViewModel : INavigatableViewModelWithParameter<SponsorProductsViewModelParameter>
    {
        [NotNull, ItemNotNull] IUIThreadCollection<ISponsorProductViewModel> Products { get; }
    }
}
