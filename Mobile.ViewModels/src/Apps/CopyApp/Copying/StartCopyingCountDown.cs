/*
 * Counts down from 10 to 0 in one-second steps, raising Updated after each step; Dispose cancels
 * the pending delay.
 */
using System;
using System.Threading.Tasks;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Async;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying;

namespace Mobile.ViewModels.Apps.CopyApp.Copying
{
  [Export(IsSingleton = false, KnownType = typeof(IStartCopyingCountDown))]
  public sealed class StartCopyingCountDown : IStartCopyingCountDown
  {
    
    private readonly IDelayService _delayService;
    private readonly IPrivateCancellationToken _privateCancellationToken;

    public StartCopyingCountDown(IDelayService delayService,IPrivateCancellationTokenFactory privateCancellationTokenFactory)
    {
      _delayService = delayService;
      _privateCancellationToken = privateCancellationTokenFactory.Create();
    }

    public event Action Updated;

    /// <summary>
    /// Starts at 10 and reaches 0 after ten steps, at which point StartAsync's loop ends.
    /// </summary>
    public int Value { get; private set; } = 10;
    public async Task StartAsync()
    {
      while (Value > 0)
      {
        try
        {
          await _delayService.Delay((int)1.Seconds().TotalMilliseconds, _privateCancellationToken.PublicToken);
        }
        catch (OperationCanceledException)
        {
        }

        // A cancelled delay is swallowed, so the step still happens and the loop carries on until
        // Value is 0.
        Value--;
        Updated?.Raise();
      }
    }


    public void Dispose()
    {
      _privateCancellationToken.Cancel();
    }
  }
}
