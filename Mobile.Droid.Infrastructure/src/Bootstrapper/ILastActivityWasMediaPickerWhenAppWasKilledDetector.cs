/*
 * Exposes one flag that the startup handler reads to decide whether to report an error.
 */
namespace Mobile.Droid.Infrastructure.Bootstrapper
{
  public interface ILastActivityWasMediaPickerWhenAppWasKilledDetector
  {
    bool Value { get; }
  }
}
