/*
 * Formats a configuration for logs as its view-model type names joined by "->". A null
 * configuration or a null stack gives null.
 */
using System.Linq;
using Core.Tools.Extensions;

namespace Mobile.ViewModels.Services.Navigation
{
    public static class BackStackConfigurationExtensions
    {
        public static string ToLogString(this IBackStackConfiguration self)
        {
            return self?.BackStack
                ?.Select(i => i?.ViewModelType?.Name)
                ?.JoinToString("->");
        }
    }
}
