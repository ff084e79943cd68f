/*
 * Device form factors the services tell apart: phone or tablet.
 */
namespace Mobile.Droid.Infrastructure.Services
{
  public enum DeviceType
  {
    Phone,
    Tablet
  }
}
