using System;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.Domain.CId.ThirdPartyAuthentication;
using Mobile.Domain.Connection;
using Mobile.Droid.Infrastructure.Navigation;
using Core.Tools.Threading.Asserts;

namespace Mobile.Droid.Infrastructure.ThirdPartyAuthentication.Google
{
  public class GoogleTokenProvider : IGoogleTokenProvider
  {
    private readonly IGoogleTokenReceiverFactory _googleTokenReceiverFactory;
    private readonly IUIThreadDispatcher _uiThreadDispatcher;

    public GoogleTokenProvider(IGoogleTokenReceiverFactory googleTokenReceiverFactory, IUIThreadDispatcher uiThreadDispatcher)
    {
      _googleTokenReceiverFactory = googleTokenReceiverFactory;
      _uiThreadDispatcher = uiThreadDispatcher;
    }

    /// <summary>
    /// The receiver is created and awaited on the UI thread, and the returned task completes with
    /// its result. The receiver is disposed only after that result has been set. A cancelled or
    /// failed receiver ends in a failed result, as the callers expect no exception.
    /// </summary>
    public Task<RequestExternalTokenResult> RequestToken()
    {
      var tcs = new TaskCompletionSource<RequestExternalTokenResult>();
      // The dispatch itself is not awaited. Callers wait on tcs.Task instead.
      _uiThreadDispatcher.ExecuteAsync(async () =>
      {
        // Fails if the dispatcher did not run this on the UI thread.
        ThreadAssert.IsUI();

        try
        {
          using (var googleTokenReceiver = _googleTokenReceiverFactory.Create())
          {
            var result = await googleTokenReceiver.Task;
            tcs.SetResult(result);
          }
        }
        catch (OperationCanceledException)
        {
          tcs.TrySetResult(RequestExternalTokenResult.Failure(new RequestCanceledError()));
        }
        catch (Exception)
        {
          tcs.TrySetResult(RequestExternalTokenResult.Failure(new UnknownError()));
        }
      }, DispatcherPriority.Normal, PublicCancellationToken.None);

      return tcs.Task;
    }
  }
}
