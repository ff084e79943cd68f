/*
 * Gives the fragment currently on top, whose DataContext can be read.
 */
using Mobile.Droid.Infrastructure.Views;

namespace Mobile.Droid.Infrastructure.Navigation
{
  public interface ITopFragmentUIThreadService
  {
    IFragmentWithDataContext TopFragment { get; }
  }
}
