/*
 * Disposable binding behavior whose bindings can be invalidated on demand.
 */
using System;

namespace Mobile.Droid.Infrastructure.Views
{
  public interface IBindingBehavior : IDisposable
  {
    void InvalidateBindings();
  }
}
