/*
 * View with a typed DataContext that picks a BindMode in Prebind and adds its bindings to a
 * binding set.
 */
using Core.Binding.BindingContext;

namespace Mobile.Droid.Infrastructure.Views
{
  public interface IBindable<TViewModel> : IMvxBindingContextOwner
  {
    TViewModel DataContext { get; set; }
    
    BindMode Prebind(TViewModel viewModel);
    
    void CreateBindings(IBindingSet bindingSet);
  }
}
