using System.Collections.Generic;
using Android.Content;

namespace Mobile.Droid.miriNex.Infrastructure.DeepLinks
{
    /// <summary>The extras of a launch intent as text parameters, as a notification's data payload carries them.</summary>
    public static class IntentParameterTranslator
    {
        public static IDictionary<string, string> Translate(Intent intent)
        {
            var parameters = new Dictionary<string, string>();
            var extras = intent?.Extras;
            if (extras == null)
            {
                return parameters;
            }

            foreach (var key in extras.KeySet())
            {
                var value = extras.Get(key)?.ToString();
                if (value != null)
                {
                    parameters[key] = value;
                }
            }

            return parameters;
        }
    }
}
