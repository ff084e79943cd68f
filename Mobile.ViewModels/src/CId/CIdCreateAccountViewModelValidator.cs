/*
 * Holds the validation rules for the sign-up page. Each rule returns a localized message for an
 * invalid field, or null when the field passes. The email must be a plain address and the password
 * at least five characters.
 */
using System.Text.RegularExpressions;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.CId
{
    [Export(InstanceKind.Transient, typeof(ICIdCreateAccountViewModelValidator))]
    public class CIdCreateAccountViewModelValidator : MobileValidatorBase<CIdCreateAccountViewModel>, ICIdCreateAccountViewModelValidator
    {
        private static readonly Regex _emailRegex = new Regex("^[a-z0-9,!#\\$%&'\\*\\+/=\\?\\^_`\\{\\|}~-]+(\\.[a-z0-9,!#\\$%&'\\*\\+/=\\?\\^_`\\{\\|}~-]+)*@[a-z0-9-]+(\\.[a-z0-9-]+)*\\.([a-z]{2,})$", RegexOptions.IgnoreCase);

        public CIdCreateAccountViewModelValidator()
        {
            AddRule(nameof(CIdCreateAccountViewModel.EmailOrMiriNexId), ValidateEmail);
            AddRule(nameof(CIdCreateAccountViewModel.Password), ValidatePassword);
        }

        private static string ValidatePassword(CIdCreateAccountViewModel viewModel)
        {
            var p = viewModel.Password;

            // Length counts characters of any kind, so "abcde" passes and "abcd" fails.
            if (p.IsNullOrEmpty() || p.Length < 5)
            {
                return MobileStrings.PELLARO_PleaseEnterAtLeast5LatinCharactersOrNumbers;
            }

            return null;
        }

        private static string ValidateEmail(CIdCreateAccountViewModel viewModel)
        {
            // Null and empty input get the same message as a malformed address.
            if (viewModel.EmailOrMiriNexId.IsNullOrEmpty())
            {
                return MobileStrings.PleaseEnterValidEmail;
            }

            if (!_emailRegex.IsMatch(viewModel.EmailOrMiriNexId))
            {
                return MobileStrings.PleaseEnterValidEmail;
            }

            return null;
        }
    }
}
