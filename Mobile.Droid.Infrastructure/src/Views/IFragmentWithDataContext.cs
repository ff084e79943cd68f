/*
 * Fragment exposing its data context as an untyped object.
 */
namespace Mobile.Droid.Infrastructure.Views
{
  public interface IFragmentWithDataContext
  {
    object DataContext { get; }
  }
}
