/*
 * Returns the Android wording of the add-or-remove-symbols text from the shared localized strings.
 */
using Mobile.ViewModels.Localization;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.Infrastructure.Localization
{
    public class DroidSpecificStringProvider : IPlatformSpecificStringProvider
    {
        public string AddOrRemoveSymbols => MobileStrings.Droid_AddOrRemoveSymbols;
    }
}
