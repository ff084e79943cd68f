/*
 * Produces notification ids by asking the random number service for a value from 0 to int.MaxValue
 * - 1 inclusive, so ids are not negative. Separate calls may return the same id.
 */
using Core.Tools.Random;

namespace Mobile.Droid.Infrastructure.Services
{
  public class NotificationIdGenerator : INotificationIdGenerator
  {
    private readonly IRandomNumbersService _randomNumbersService;

    public NotificationIdGenerator(IRandomNumbersService randomNumbersService)
    {
      _randomNumbersService = randomNumbersService;
    }

    public int GenerateNotificationId()
    {
      return _randomNumbersService.GetNumberInclusive(0, int.MaxValue -1);
    }
  }
}
