/*
 * Turns a shared content URI into navigation to the Automate app for an algorithm file.
 * TryParseAsync reads the file, checks that it is an algo file, asks the algo file service for its
 * algorithm id, waits for the Automate app to become enabled, and then builds the back stack. The
 * first tuple item tells whether the URI was claimed as an algo file. The second item is the back
 * stack, or null when navigation cannot go ahead.
 */
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Automate;
using Mobile.Domain.Chat.Attachments;
using Mobile.Domain.Services.App;
using Mobile.Domain.Services.Files;
using Mobile.Infrastructure.Automate;
using Mobile.ViewModels.Apps.Automate;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Droid.Infrastructure.Automate
{
  public class DroidAlgoFileUriParser : IAlgoFileUriParser
  {
    private readonly IAlgoFileService _algoFileService;

    private readonly IAutomateAppEnabilityProvider _automateAppEnabilityProvider;

    private readonly IMultiAppBackStackService _multiAppBackStackService;

    private readonly ISharedAttachmentReader _sharedAttachmentReader;

    public DroidAlgoFileUriParser(ISharedAttachmentReader sharedAttachmentReader, IMultiAppBackStackService multiAppBackStackService, IAlgoFileService algoFileService, IAutomateAppEnabilityProvider automateAppEnabilityProvider)
    {
      _sharedAttachmentReader = sharedAttachmentReader;
      _multiAppBackStackService = multiAppBackStackService;
      _algoFileService = algoFileService;
      _automateAppEnabilityProvider = automateAppEnabilityProvider;
    }

    public async Task<(bool, IBackStackConfiguration)> TryParseAsync(string attachmentUri, IPublicCancellationToken cancellationToken)
    {
      if (!attachmentUri.StartsWith("content://"))
      {
        return (false, null);
      }

      var file = _sharedAttachmentReader.GetFile(attachmentUri);

      if (file == null)
      {
        return (false, null);
      }

      if (!_algoFileService.CheckIfAlgoFile(file))
      {
        return (false, null);
      }

      var algorithmId = await _algoFileService.RequestAlgorithmId(file, cancellationToken);

      // From this point the file counts as claimed, so a missing id returns true with a null back
      // stack.
      if (!algorithmId.HasValue)
      {
        return (true, null);
      }

      await _automateAppEnabilityProvider.TryWaitForBecomeEnabled(cancellationToken);

      if (!_automateAppEnabilityProvider.IsEnabled)
      {
        return (true, null);
      }

      var backStackConfiguration = await CreateBackStackConfiguration(algorithmId.Value);

      return (true, backStackConfiguration);
    }

    private async Task<IBackStackConfiguration> CreateBackStackConfiguration(long algorithmId)
    {
      var parameters = new AutomateAppViewModelParameters(algorithmId);

      // The caller's token is not passed on, so back stack creation runs without cancellation.
      return await _multiAppBackStackService.GetBackStack(AppKind.Automate, parameters, PublicCancellationToken.None);
    }
  }
}
