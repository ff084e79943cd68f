using System.Text.RegularExpressions;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Validation
{
    [Export(InstanceKind.PerResolve,typeof(IEmailValidator))]
    public class EmailValidator : IEmailValidator
    {
        /// <summary>
        /// The match ignores case, so uppercase and lowercase letters pass. The last domain label needs
        /// two or more letters.
        /// </summary>
        private static readonly Regex _emailRegex = new Regex(
            @"^[a-z0-9,!#\$%&'\*\+/=\?\^_`\{\|}~-]+(\.[a-z0-9,!#\$%&'\*\+/=\?\^_`\{\|}~-]+)*@[a-z0-9-]+(\.[a-z0-9-]+)*\.([a-z]{2,})$",
            RegexOptions.IgnoreCase);

        /// <summary>
        /// Returns null when valid, otherwise the localized prompt. Empty input counts as invalid.
        /// </summary>
        public string TryToGetErrorMessage(string email)
        {
            if (email.IsNullOrEmpty() || !_emailRegex.IsMatch(email))
            {
                return MobileStrings.PleaseEnterValidEmail;
            }
            return null;
        }
    }
}
