/*
 * Creates a binding set, typed by view model, for a view that owns a binding context.
 */
using Core.Binding.BindingContext;

namespace Mobile.Droid.Infrastructure.Views
{
  public interface IBindingSetFactory
  {
    IBindingSet Create<TView, TViewModel>(TView view)
      where TView : class, IMvxBindingContextOwner;
  }
}
