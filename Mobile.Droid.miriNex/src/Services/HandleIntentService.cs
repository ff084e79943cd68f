/*
 * Turns incoming Android intents into app actions. HandleIntent reads notification extras, closes
 * the originating notification when required and asks the resolved deep-link extractor for a
 * launch URI. HandleIntentActionSend pulls the shared stream out of a send intent.
 */
using Android.Content;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.Application;
using Mobile.Droid.miriNex.Infrastructure.DeepLinks;
using Mobile.Infrastructure.DeepLinks;

namespace Mobile.Droid.miriNex.Services;

public class HandleIntentResult
{
    public string LaunchUri { get; set; }
}

public static class HandleIntentService
{
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(HandleIntentService));

    public static HandleIntentResult HandleIntent(Intent intent)
    {
        _logger.Info("HandleIntent");

        // Extras are translated before the notification is closed, and the extractor then works on
        // the translated extras rather than on the intent itself.
        var rawNotificationExtras = IntentParameterTranslator.Translate(intent);
        CloseNotificationService.CloseNotificationIfNeeded(intent);

        var launchUri = RootResolver.Instance.Resolve<INotificationDeepLinkExtractor>().Extract(rawNotificationExtras);
        _logger.Info($"launchUri: {launchUri}");

        return new HandleIntentResult
        {
            LaunchUri = launchUri
        };
    }

    public static string HandleIntentActionSend(Intent intent)
    {
        // Null intents and any action other than send return null, as do send intents that lack
        // extras or a stream extra.
        if (intent?.Action != Intent.ActionSend)
        {
            return null;
        }

        var extras = intent.Extras;

        if (extras == null)
        {
            return null;
        }

        if (!extras.ContainsKey(Intent.ExtraStream))
        {
            return null;
        }

#pragma warning disable CS0618 // Type or member is obsolete
        return extras.GetParcelable(Intent.ExtraStream)?.ToString();
#pragma warning restore CS0618 // Type or member is obsolete
    }
}
