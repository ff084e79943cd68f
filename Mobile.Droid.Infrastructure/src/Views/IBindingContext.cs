/*
 * Flag controlling whether data context changes raise a notification.
 */
namespace Mobile.Droid.Infrastructure.Views
{
  public interface IBindingContext
  {
    bool RaiseOnDataContextChange { get; set; }
  }
}
