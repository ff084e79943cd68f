/*
 * Creates a binding behavior for a bindable view and its view model type.
 */
namespace Mobile.Droid.Infrastructure.Views
{
  public interface IBindingBehaviorFactory
  {
    IBindingBehavior Create<TView, TViewModel>(TView view)
      where TView : class, IBindable<TViewModel>;
  }
}
