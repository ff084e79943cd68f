/*
 * Creates a new BindingBehavior for a view, passing on the view action scheduler and binding set
 * factory it received. The new behavior subscribes to the view's binding context at once and may
 * bind before Create returns.
 */
using Core.Binding.BindingContext;

namespace Mobile.Droid.Infrastructure.Views
{
  public class BindingBehaviorFactory : IBindingBehaviorFactory
  {
    private readonly IBindingSetFactory _bindingSetFactory;
    private readonly IViewActionScheduler _viewActionScheduler;

    public BindingBehaviorFactory(IViewActionScheduler viewActionScheduler, IBindingSetFactory bindingSetFactory)
    {
      _viewActionScheduler = viewActionScheduler;
      _bindingSetFactory = bindingSetFactory;
    }

    public IBindingBehavior Create<TView, TViewModel>(TView view) where TView : class, IBindable<TViewModel>
    {
      return new BindingBehavior<TView, TViewModel>(_viewActionScheduler, _bindingSetFactory, view);
    }
  }
}
