using System;
using System.IO;
using System.Net.Sockets;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.Application.Configuration;

namespace Mobile.Droid.Infrastructure.Services
{
  /// <summary>
  /// On a phone the network comes and goes: besides the common web errors, a broken connection (socket or
  /// stream error) while the public settings download is only logged.
  /// </summary>
  public class DroidPublicSettingsGetRequestExceptionHandler : PublicSettingsGetRequestExceptionHandlerBase
  {
    public DroidPublicSettingsGetRequestExceptionHandler(IErrorReporter errorReporter) : base(errorReporter)
    {
    }

    protected override bool CanBeSkipped(Exception exception)
    {
      return exception is SocketException || exception is IOException;
    }
  }
}
