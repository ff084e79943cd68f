/*
 * A set of bindings that is applied with a single Apply call.
 */
namespace Mobile.Droid.Infrastructure.Views
{
  public interface IBindingSet
  {
    void Apply();
  }
}
