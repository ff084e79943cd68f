/*
 * Whether bindings are made immediately or delayed, as chosen by Prebind.
 */
namespace Mobile.Droid.Infrastructure.Views
{
  public enum BindMode
  {
    Immediate,
    Delayed
  }
}
